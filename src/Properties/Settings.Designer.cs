namespace ZalbeVex.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;
		
		public static Settings Default {
            get {
                return defaultInstance;
            }
        }

		public Settings()
		{
		}

		/// <summary>
		/// Address of the book service, ending in '/'; App.config points it at the server to use.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("http://reader-server.example/")]
		public string ServerUrl
		{
			get
			{
				return ((string)(this["ServerUrl"]));
			}
		}

		static Settings()
		{
			defaultInstance = (Settings)global::System.Configuration.SettingsBase.Synchronized(new Settings());
		}
	}
}

namespace ZalbeVex.Forms
{
    partial class frmLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btn_Close = new DevExpress.XtraEditors.SimpleButton();
            this.pnl_Content = new DevExpress.XtraEditors.PanelControl();
            this.btn_Message = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Content)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Close
            // 
            this.btn_Close.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Close.Appearance.Options.UseFont = true;
            this.btn_Close.Location = new System.Drawing.Point(5, 65);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(130, 34);
            this.btn_Close.TabIndex = 4;
            this.btn_Close.Text = "Trở về";
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            this.btn_Close.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btn_Close_KeyDown);
            // 
            // pnl_Content
            // 
            this.pnl_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Content.Location = new System.Drawing.Point(0, 0);
            this.pnl_Content.Name = "pnl_Content";
            this.pnl_Content.Size = new System.Drawing.Size(282, 118);
            this.pnl_Content.TabIndex = 5;
            // 
            // btn_Message
            // 
            this.btn_Message.Appearance.ForeColor = System.Drawing.Color.Red;
            this.btn_Message.Appearance.Options.UseForeColor = true;
            this.btn_Message.Location = new System.Drawing.Point(1, 99);
            this.btn_Message.LookAndFeel.SkinMaskColor = System.Drawing.Color.Transparent;
            this.btn_Message.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.Transparent;
            this.btn_Message.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btn_Message.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btn_Message.Name = "btn_Message";
            this.btn_Message.Size = new System.Drawing.Size(280, 19);
            this.btn_Message.TabIndex = 7;
            this.btn_Message.Click += new System.EventHandler(this.btn_Message_Click);
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 118);
            this.Controls.Add(this.btn_Message);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.pnl_Content);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(284, 150);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(284, 150);
            this.Name = "frmLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Đăng nhập";
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Content)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btn_Close;
        private DevExpress.XtraEditors.PanelControl pnl_Content;
        public DevExpress.XtraEditors.SimpleButton btn_Message;
    }
}

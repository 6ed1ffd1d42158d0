/*
 * Reads and writes named string settings stored as rows of ReaderDataSource's Settings table,
 * keyed by the enum value's name. Insert changes the row and then saves the data file, and
 * GetSettingValue reads the value back.
 */
using System;
using System.Data;

namespace ZalbeVex
{
	public class Setting
	{
		public Setting()
		{
		}

		/// <summary>
		/// Copies only the columns present in the row's table, so a missing column leaves that
		/// property null.
		/// </summary>
		public Setting(DataRow dr)
		{
			DataColumnCollection columns = dr.Table.Columns;
			if (columns.Contains("SettingName"))
			{
				this.SettingName = dr["SettingName"].ToString();
			}
			if (columns.Contains("SettingStringValue"))
			{
				this.SettingStringValue = dr["SettingStringValue"].ToString();
			}
		}

		public string SettingName
		{
			get;
			set;
		}

		public string SettingStringValue
		{
			get;
			set;
		}

		public bool IsNew
		{
			get
			{
				return string.IsNullOrEmpty(this.SettingName);
			}
		}

		public static void Insert(SettingEnum name, string value)
		{
			try
			{
				Setting setting = new Setting();
				setting.SettingName = name.ToString();
				setting.SettingStringValue = value;
				DataRow[] array = ReaderDataSource.GetTable(DataTableName.Settings).Select("SettingName='" + setting.SettingName + "'");
				// Only the first match changes. An empty value deletes that row, or adds nothing
				// when no row exists.
				if (array.Length != 0)
				{
					if (setting.SettingStringValue == string.Empty)
					{
						array[0].Delete();
					}
					else
					{
						array[0]["SettingStringValue"] = setting.SettingStringValue;
					}
				}
				else if (setting.SettingStringValue != string.Empty)
				{
					DataRow dataRow = ReaderDataSource.GetTable(DataTableName.Settings).NewRow();
					dataRow["SettingName"] = setting.SettingName;
					dataRow["SettingStringValue"] = setting.SettingStringValue;
					ReaderDataSource.GetTable(DataTableName.Settings).Rows.Add(dataRow);
				}
				// This runs even when nothing changed, and any exception is shown as a message
				// instead of being thrown.
				ReaderDataSource.SaveDataFile();
			}
			catch (Exception ex)
			{
				ValriviaMessage.ShowError(ex.Message);
			}
		}

		/// <summary>
		/// Gives the first match's value, or an empty string when nothing matches or anything
		/// throws, so missing and empty settings look the same.
		/// </summary>
		public static string GetSettingValue(SettingEnum name)
		{
			try
			{
				DataRow[] array = ReaderDataSource.GetTable(DataTableName.Settings).Select("SettingName='" + name.ToString() + "'");
				if (array.Length != 0)
				{
					return array[0]["SettingStringValue"].ToString();
				}
			}
			catch
			{
			}
			return string.Empty;
		}
	}
}

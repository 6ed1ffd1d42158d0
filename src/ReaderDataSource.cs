/*
 * Keeps the application's local data in one static DataSet of four tables, Books, BookReadings,
 * Customers and Settings, and stores it as gzip-compressed XML beside the executable. InitialData
 * builds the empty schema, and LoadDataFile rebuilds that schema and then copies in rows from the
 * file. SaveDataFile writes the whole set back, and GetTable is how other classes such as Customer
 * reach a table. All methods share the _dsData field, so InitialData or LoadDataFile must run
 * before GetTable returns anything. Load and save errors are shown through ValriviaMessage rather
 * than thrown to callers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.IO.Compression;

namespace ZalbeVex
{
    public class ReaderDataSource
    {
        /// <summary>
        /// InitialData replaces this instance, so tables that were fetched earlier are no longer
        /// part of what SaveDataFile writes.
        /// </summary>
        public static DataSet _dsData = new DataSet();

        public static string DATA_FILE
        {
            get { return Path.Combine(Application.StartupPath, "settings.prd"); }
        }

        public static void InitialData()
        {
            _dsData = new DataSet();
            DataTable tblBooks = new DataTable();
            // Table names come from DataTableName via ToString, which is also the key GetTable
            // looks up, so the enum and these names stay in step.
            tblBooks.TableName = DataTableName.Books.ToString();
            tblBooks.Columns.Add("BookID", typeof(string));
            tblBooks.Columns.Add("RecordID", typeof(int));
            tblBooks.Columns.Add("Title", typeof(string));
            tblBooks.Columns.Add("SearchTitle", typeof(string));
            tblBooks.Columns.Add("Author", typeof(string));
            tblBooks.Columns.Add("SearchAuthor", typeof(string));
            tblBooks.Columns.Add("PublishYear", typeof(string));
            tblBooks.Columns.Add("FileName", typeof(string));
            tblBooks.Columns.Add("FileSize", typeof(int));
            tblBooks.Columns.Add("ReadingEndDate", typeof(string));
            tblBooks.Columns.Add("PassKey", typeof(string));
            tblBooks.Columns.Add("PrivateKey", typeof(string));
            tblBooks.Columns.Add("PublicKey", typeof(string));
            tblBooks.Columns.Add("CustomerID", typeof(string));
            _dsData.Tables.Add(tblBooks);

            DataTable tblBookReadings = new DataTable();
            tblBookReadings.TableName = DataTableName.BookReadings.ToString();
            tblBookReadings.Columns.Add("BookID", typeof(string));
            tblBookReadings.Columns.Add("Page", typeof(int));
            _dsData.Tables.Add(tblBookReadings);

            DataTable tblCustomers = new DataTable();
            tblCustomers.TableName = DataTableName.Customers.ToString();
            tblCustomers.Columns.Add("CustomerID", typeof(string));
            tblCustomers.Columns.Add("Login", typeof(string));
            tblCustomers.Columns.Add("CustomerName", typeof(string));
            tblCustomers.Columns.Add("CustomerPhotoUrl", typeof(string));
            tblCustomers.Columns.Add("Email", typeof(string));
            tblCustomers.Columns.Add("Token", typeof(string));
            tblCustomers.Columns.Add("SortBook", typeof(string));
            tblCustomers.Columns.Add("IsActive", typeof(bool));
            _dsData.Tables.Add(tblCustomers);

            DataTable tblSettings = new DataTable();
            tblSettings.TableName = DataTableName.Settings.ToString();
            tblSettings.Columns.Add("SettingName", typeof(string));
            tblSettings.Columns.Add("SettingStringValue", typeof(string));
            _dsData.Tables.Add(tblSettings);
        }

        public static DataTable GetTable(DataTableName tbl)
        {
            // The collection's name indexer gives null when no such table exists, for example
            // before any initialisation.
            return _dsData.Tables[tbl.ToString()];
        }

        public static void LoadDataFile()
        {
            try
            {
                // Resetting first makes a load replace in-memory rows instead of appending, and
                // keeps column types from code rather than from the file.
                InitialData();

                DataSet dsTemp = new DataSet();

                FileStream fs = new FileStream(DATA_FILE, FileMode.Open);
                using (GZipStream gza = new GZipStream(fs, CompressionMode.Decompress, false))
                {
                    try
                    {
                        // ReadXml infers tables and columns from the XML alone, so values may
                        // arrive as strings of any shape.
                        dsTemp.ReadXml(gza);
                    }
                    catch (Exception exp)
                    {
                        fs.Close();
                        // Only the message survives; the outer catch then shows it.
                        throw new Exception(exp.Message);
                    }
                }
                fs.Close();

                // A file with no tables leaves the freshly built empty tables in place.
                if (dsTemp.Tables.Count == 0) return;

                // Only tables and columns in the coded schema are copied: extra ones in the file
                // are dropped, and columns the file lacks stay DBNull.
                foreach (DataTable tbl in _dsData.Tables)
                {
                    if (dsTemp.Tables.Contains(tbl.TableName))
                    {
                        foreach (DataRow drSource in dsTemp.Tables[tbl.TableName].Rows)
                        {
                            DataRow dr = tbl.NewRow();
                            foreach (DataColumn col in tbl.Columns)
                            {
                                if (dsTemp.Tables[tbl.TableName].Columns.Contains(col.ColumnName))
                                {
                                    // A bool column is true for "true" in any case or for "1", so
                                    // "True" gives true and "0" or "yes" gives false.
                                    if (col.DataType == typeof(bool))
                                        dr[col.ColumnName] = drSource[col.ColumnName].ToString().ToLower() == "true" || drSource[col.ColumnName].ToString().ToLower() == "1";
                                    else
                                        dr[col.ColumnName] = drSource[col.ColumnName];
                                }
                            }
                            tbl.Rows.Add(dr);
                        }
                    }
                }


            }
            catch (Exception exp)
            {
                // A missing or unreadable file ends here, leaving the empty schema plus any rows
                // copied before the failure.
                ValriviaMessage.ShowError(exp.Message);
            }
        }

        public static void SaveDataFile()
        {
            try
            {
                // FileMode.Create truncates an existing file, so each save rewrites everything.
                FileStream fs = new FileStream(DATA_FILE, FileMode.Create);
                using (GZipStream gza = new GZipStream(fs, CompressionMode.Compress, false))
                {
                    // WriteXml with no mode writes data without schema, which is why loading
                    // depends on InitialData for column types.
                    _dsData.WriteXml(gza);
                }
                fs.Close();
            }
            catch (Exception exp)
            {
                ValriviaMessage.ShowError(exp.Message);
            }
        }

        public static void DeleteAllData()
        {
            // Every table is emptied, including the customer login, and the empty set overwrites
            // the file.
            InitialData();
            SaveDataFile();
        }
    }
}

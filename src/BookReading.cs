/*
 * Stores the last page read for each book in the BookReadings table of ReaderDataSource, keyed by
 * BookID only, and saves the data file after every change.
 */
using System.Data;

namespace ZalbeVex
{
    public partial class BookReading
    {
        public string BookID { get; set; }

        public int Page { get; set; }
    }

    partial class BookReading
    {
        /// <summary>
        /// Khởi tạo
        /// </summary>
        public BookReading() { }

        public BookReading(DataRow dr)
        {
            DataColumnCollection cols = dr.Table.Columns;

            if (cols.Contains("BookID")) this.BookID = dr["BookID"].ToString();
            // Page is 0 when the column is missing or empty; a non-numeric value throws.
            if (cols.Contains("Page") && dr["Page"].ToString() != string.Empty) this.Page = System.Convert.ToInt32(dr["Page"].ToString()); else this.Page = 0;
        }
    }

    partial class BookReading
    {
        /// <summary>
        /// Thêm dữ liệu trang đọc
        /// </summary>
        public static void InsertReading(string bookId, int page)
        {
            // Works as an upsert: the first row for the book gets the new page, and otherwise a
            // new row is added.
            DataRow[] list = ReaderDataSource.GetTable(DataTableName.BookReadings).Select("BookID='" + bookId + "'");
            if (list.Length != 0)
                list[0]["Page"] = page;
            else
            {
                DataRow dr = ReaderDataSource.GetTable(DataTableName.BookReadings).NewRow();
                dr["BookID"] = bookId;
                dr["Page"] = page;

                ReaderDataSource.GetTable(DataTableName.BookReadings).Rows.Add(dr);
            }

            // The change is committed and written to the data file in both branches.
            ReaderDataSource.GetTable(DataTableName.BookReadings).AcceptChanges();
            ReaderDataSource.SaveDataFile();
        }

        /// <summary>
        /// Lấy dữ liệu trang đọc
        /// </summary>
        public static int GetReadingPage(string bookId)
        {
            DataRow[] list = ReaderDataSource.GetTable(DataTableName.BookReadings).Select("BookID='" + bookId + "'");
            if (list.Length != 0)
                return System.Convert.ToInt32(list[0]["Page"].ToString());

            // A book with no saved reading starts at page 1, whereas the DataRow constructor uses
            // 0 for an empty page.
            return 1;
        }

        /// <summary>
        /// Xóa theo mã sách
        /// </summary>
        public static void DeleteByBook(string bookId)
        {
            DataRow[] list = ReaderDataSource.GetTable(DataTableName.BookReadings).Select("BookID='" + bookId + "'");
            if (list.Length != 0)
            {
                // Only the first matching row is removed; when nothing matches, nothing is saved.
                list[0].Delete();

                ReaderDataSource.GetTable(DataTableName.BookReadings).AcceptChanges();
                ReaderDataSource.SaveDataFile();
            }
        }
    }
}

/*
 * Models a downloaded book and keeps its records in the Books table of ReaderDataSource. The
 * existence check, the full listing and the record id lookup filter on the logged-in customer's
 * CustomerID, while the BookID lookup and delete do not. A lookup that finds nothing returns an
 * empty Book whose IsNew is true. Each insert or delete is followed by
 * ReaderDataSource.SaveDataFile, and each book's PDF and cover image are stored in
 * Authentication.DOCUMENT_PATH under its BookID.
 */
using System.Data;
using System.IO;

namespace ZalbeVex
{
    public partial class Book
    {
        public string BookID { get; set; }

        public int RecordID { get; set; }

        public string Title { get; set; }

        public string SearchTitle { get; set; }

        public string Author { get; set; }

        public string SearchAuthor { get; set; }

        public string PublishYear { get; set; }

        public string FileName { get; set; }

        public int FileSize { get; set; }

        public string ReadingEndDate { get; set; }

        public string PassKey { get; set; }

        public string PrivateKey { get; set; }

        public string PublicKey { get; set; }

        public string CustomerID { get; set; }

        /// <summary>
        /// A book counts as new when BookID is null or empty, which is the state the lookup methods
        /// return on a miss.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return string.IsNullOrEmpty(BookID);
            }
        }

        public string PdfFileLocation
        {
            get
            {
                if (IsNew)
                    return string.Empty;
                // For BookID "B1" this gives DOCUMENT_PATH combined with "B1.pdf"; a new book gets
                // an empty string instead of a path.
                return Path.Combine(Authentication.DOCUMENT_PATH, this.BookID + ".pdf");
            }
        }

        public string ImageFileLocation
        {
            get
            {
                if (IsNew)
                    return string.Empty;
                return Path.Combine(Authentication.DOCUMENT_PATH, this.BookID + ".jpg");
            }
        }
    }

    partial class Book
    {
        /// <summary>
        /// Khởi tạo
        /// </summary>
        public Book()
        {
            this.RecordID = this.FileSize = 0;
        }

        /// <summary>
        /// Columns missing from the row's table leave their property null, so partial tables can be
        /// read; a DBNull value reads as an empty string, and RecordID and FileSize fall back to 0
        /// when missing or empty, while a non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        public Book(DataRow dr)
        {
            DataColumnCollection cols = dr.Table.Columns;

            if (cols.Contains("BookID")) this.BookID = dr["BookID"].ToString();
            if (cols.Contains("RecordID") && dr["RecordID"].ToString() != string.Empty) this.RecordID = System.Convert.ToInt32(dr["RecordID"].ToString()); else this.RecordID = 0;
            if (cols.Contains("Title")) this.Title = dr["Title"].ToString();
            if (cols.Contains("SearchTitle")) this.SearchTitle = dr["SearchTitle"].ToString();
            if (cols.Contains("Author")) this.Author = dr["Author"].ToString();
            if (cols.Contains("SearchAuthor")) this.SearchAuthor = dr["SearchAuthor"].ToString();
            if (cols.Contains("PublishYear")) this.PublishYear = dr["PublishYear"].ToString();
            if (cols.Contains("FileName")) this.FileName = dr["FileName"].ToString();
            if (cols.Contains("FileSize") && dr["FileSize"].ToString() != string.Empty) this.FileSize = System.Convert.ToInt32(dr["FileSize"].ToString()); else this.FileSize = 0;
            if (cols.Contains("ReadingEndDate")) this.ReadingEndDate = dr["ReadingEndDate"].ToString();
            if (cols.Contains("PassKey")) this.PassKey = dr["PassKey"].ToString();
            if (cols.Contains("PrivateKey")) this.PrivateKey = dr["PrivateKey"].ToString();
            if (cols.Contains("PublicKey")) this.PublicKey = dr["PublicKey"].ToString();
            if (cols.Contains("CustomerID")) this.CustomerID = dr["CustomerID"].ToString();
        }
    }

    partial class Book
    {
        /// <summary>
        /// Kiểm tra sách đã tồn tại
        /// </summary>
        public static bool CheckBookExists(int recordId)
        {
            // True only when the current customer already has a row with this RecordID; the same
            // record id under another customer does not count.
            return ReaderDataSource.GetTable(DataTableName.Books).Select("CustomerID='" + Authentication.CUSTOMER.CustomerID + "' and RecordID=" + recordId).Length != 0;
        }

        /// <summary>
        /// Thêm dữ liệu sách
        /// </summary>
        public static void Book_InsertNew(Book bookInfo)
        {
            DataRow dr = ReaderDataSource.GetTable(DataTableName.Books).NewRow();
            dr["BookID"] = bookInfo.BookID;
            dr["RecordID"] = bookInfo.RecordID;
            dr["Title"] = bookInfo.Title;
            dr["SearchTitle"] = bookInfo.SearchTitle;
            dr["Author"] = bookInfo.Author;
            dr["SearchAuthor"] = bookInfo.SearchAuthor;
            dr["PublishYear"] = bookInfo.PublishYear;
            dr["FileName"] = bookInfo.FileName;
            dr["FileSize"] = bookInfo.FileSize;
            dr["ReadingEndDate"] = bookInfo.ReadingEndDate;
            dr["PassKey"] = bookInfo.PassKey;
            dr["PrivateKey"] = bookInfo.PrivateKey;
            dr["PublicKey"] = bookInfo.PublicKey;
            // CustomerID comes from the logged-in customer, not from bookInfo, so the row belongs
            // to whoever is signed in.
            dr["CustomerID"] = Authentication.CUSTOMER.CustomerID;

            ReaderDataSource.GetTable(DataTableName.Books).Rows.Add(dr);
            ReaderDataSource.SaveDataFile();
        }

        /// <summary>
        /// Lấy toàn bộ sách
        /// </summary>
        public static DataTable Book_GetAll()
        {
            // ToTable copies the filtered rows into a new table, so edits to the result do not
            // reach the stored Books table.
            return new DataView(ReaderDataSource.GetTable(DataTableName.Books)) { RowFilter = "CustomerID='" + Authentication.CUSTOMER.CustomerID + "'" }.ToTable();
        }

        /// <summary>
        /// Lấy sách theo mã sách
        /// </summary>
        public static Book Book_GetByID(string bookId)
        {
            // Unlike the record id lookup, this filter has no CustomerID condition; with several
            // matches only the first is used.
            DataRow[] list = ReaderDataSource.GetTable(DataTableName.Books).Select("BookID='" + bookId + "'");

            if (list.Length == 0)
            {
                return new Book();
            }

            return new Book(list[0]);
        }

        /// <summary>
        /// Lấy sách theo recordId
        /// </summary>
        public static Book Book_GetByRecordID(int recordId)
        {
            DataRow[] list = ReaderDataSource.GetTable(DataTableName.Books).Select("CustomerID='" + Authentication.CUSTOMER.CustomerID + "' and RecordID=" + recordId);

            if (list.Length == 0)
            {
                return new Book();
            }

            return new Book(list[0]);
        }

        /// <summary>
        /// Xóa sách theo mã sách
        /// </summary>
        public static void Book_Delete(string bookId)
        {
            DataRow[] list = ReaderDataSource.GetTable(DataTableName.Books).Select("BookID='" + bookId + "'");
            Book book = Book_GetByID(bookId);

            // Returns when no row has this BookID, before list[0] is touched.
            if (book.IsNew)
                return;

            list[0].Delete();

            // AcceptChanges removes the deleted row from the table before it is saved.
            ReaderDataSource.GetTable(DataTableName.Books).AcceptChanges();
            ReaderDataSource.SaveDataFile();

            // The file cleanup runs after the deletion is already saved, and any IO error is
            // swallowed, so a locked file leaves the record gone but the file still on disk.
            try
            {
                if (!string.IsNullOrEmpty(book.PdfFileLocation) && File.Exists(book.PdfFileLocation))
                    File.Delete(book.PdfFileLocation);

                if (!string.IsNullOrEmpty(book.ImageFileLocation) && File.Exists(book.ImageFileLocation))
                    File.Delete(book.ImageFileLocation);
            }
            catch { }
        }
    }
}

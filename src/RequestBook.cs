/*
 * Carries one book's catalogue details, list memberships, status values, a success flag and a
 * message, and flattens an array of books into a DataTable. GetBookTable defines eight columns,
 * then adds one row per book in array order, copying only those eight fields.
 */
using System.Collections.Generic;
using System.Data;

namespace ZalbeVex
{
    public class RequestBook
    {
        public bool Success { get; set; }
        public int RowNumber { get; set; }
        public int BookID { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string AuthorMore { get; set; }
        public string DeweyCutter { get; set; }
        public string PublishYear { get; set; }
        public string Publisher { get; set; }
        public string Specialization { get; set; }
        public string Sumarize { get; set; }
        public string Subject { get; set; }
        public string Link { get; set; }
        public string Collection { get; set; }
        public string FileSize { get; set; }
        public int Pages { get; set; }
        public int Price { get; set; }
        public bool IsHaveMobile { get; set; }
        public int BookStatus { get; set; }
        public int CustomerBookStatus { get; set; }
        public int ReadingDays { get; set; }
        public bool IsSelected { get; set; }
        public string BookCover { get; set; }
        public int TotalBooks { get; set; }
        public List<RequestCollection> BookCollections { get; set; }
        public List<RequestOlogy> BookOlogies { get; set; }
        public List<RequestCurriculum> BookCurriculums { get; set; }
        public string Message { get; set; }

        public RequestBook()
        { }

        /// <summary>
        /// Values go into each row by position, so every value in the Rows.Add call must sit at the
        /// same index as its column here: a book with RowNumber 3 and BookID 17 lands in columns 0
        /// and 1.
        /// </summary>
        public static DataTable GetBookTable(RequestBook[] books)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("RowNumber", typeof(int));
            dataTable.Columns.Add("BookID", typeof(int));
            dataTable.Columns.Add("Title", typeof(string));
            dataTable.Columns.Add("Author", typeof(string));
            dataTable.Columns.Add("PublishYear", typeof(string));
            dataTable.Columns.Add("Pages", typeof(int));
            dataTable.Columns.Add("BookCover", typeof(string));
            dataTable.Columns.Add("TotalBooks", typeof(int));
            // A null array, a null element or any other failure stops the filling, but rows added
            // before it stay and the table is still returned. An empty array gives the eight
            // columns with no rows.
            try
            {
                foreach (RequestBook book in books)
                    dataTable.Rows.Add(book.RowNumber, book.BookID, book.Title, book.Author, book.PublishYear,
                        book.Pages, book.BookCover, book.TotalBooks);
            }
            catch
            { }
            return dataTable;
        }
    }
}

/*
 * Exercises the main window's bookshelf grid and its PDF viewer after a student sign-in, with
 * books recorded through Shelve so that each one's PDF and cover sit in the document folder. Each
 * test drives the window inside Ui.Run on the UI thread. It queues message-box answers and
 * file-dialog steps before the click that opens them, because those dialogs are modal and a queued
 * step answers them from the UI timer. Persisted state is checked after Run returns, by reloading
 * the data file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPdfViewer;
using Xunit;
using ZalbeVex.Forms;
using ZalbeVex.ReaderControls;

namespace ZalbeVex.Tests
{
    public class ShelfAndReadingTests : ReaderTest
    {
        /// <summary>
        /// Column indices in the shelf grid, as the column texts asserted below show: 0 title, 1
        /// author, 2 year, 3 the read button, 4 the delete button.
        /// </summary>
        private const int Read = 3, Delete = 4;

        [Fact]
        public void Shelf_lists_newest_first_numbered_filters_and_deletes_after_asking()
        {
            SignInStudent();
            string older = Shelve("20260101080000", 1002, "Cơ sở dữ liệu", "co-so-du-lieu");
            Shelve("20260102080000", 1001, "Lập trình C# căn bản", "lap-trinh-csharp-can-ban");
            // Page 2 is stored for the older book, so the final check that it reads 1 proves the
            // delete reset its reading position.
            BookReading.InsertReading(older, 2);
            Ui.Run(() =>
            {
                frmMain main = Start();
                DataGridView grid = Ui.Find<DataGridView>(Content(main));
                // Rows leaves out the filter row; the book shelved second is expected at the top.
                Assert.Equal(new[] { "Lập trình C# căn bản", "Cơ sở dữ liệu" }, Ui.Rows(grid).Select(r => r[0]));
                // The filter row has no header number, and data rows are numbered from 1.
                Assert.Equal(new object[] { null, "1", "2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.HeaderCell.Value));
                // Button columns are compared by the text on their buttons, the other columns by
                // header text.
                Assert.Equal(new[] { "Nhan đề", "Tác giả", "Năm", "ĐỌC", "✕" },
                    grid.Columns.Cast<DataGridViewColumn>().Select(c => (c as DataGridViewButtonColumn)?.Text ?? c.HeaderText));

                // A substring of the title in column 0 keeps only the matching row; clearing it
                // restores both, so delete row index 1 is the older book.
                Ui.Filter(grid, 0, "dữ liệu");
                Assert.Equal(new[] { "Cơ sở dữ liệu" }, Ui.Rows(grid).Select(r => r[0]));
                Ui.Filter(grid, 0, string.Empty);

                // Answering No leaves both rows in place.
                Ui.Answer("No");
                Ui.ClickCell(grid, Delete, 1);
                Assert.Equal(2, Ui.Rows(grid).Count);

                string question = null;
                Ui.Answer("Yes", text => question = text);
                Ui.ClickCell(grid, Delete, 1);
                Assert.Equal("Xác nhận xóa?", question);
                Assert.Equal(new[] { "Lập trình C# căn bản" }, Ui.Rows(grid).Select(r => r[0]));
            });
            // After a reload, the deleted book's record remains but is flagged new, its PDF and
            // cover are gone, and its reading page is back to 1.
            ReaderDataSource.LoadDataFile();
            Assert.True(Book.Book_GetByID(older).IsNew);
            Assert.False(File.Exists(Path.Combine(Authentication.DOCUMENT_PATH, older + ".pdf")));
            Assert.False(File.Exists(Path.Combine(Authentication.DOCUMENT_PATH, older + ".jpg")));
            Assert.Equal(1, BookReading.GetReadingPage(older));
        }

        [Fact]
        public void Book_opens_with_its_PassKey_on_the_page_last_read()
        {
            SignInStudent();
            // The last argument is the PassKey, which the viewer needs to open this PDF and show
            // its page text.
            string bookId = Shelve("20260103080000", 1003, "Nhập môn kinh tế học", "nhap-mon-kinh-te-hoc", "k3y-1003");
            Ui.Run(() =>
            {
                frmMain main = Start();
                Ui.ClickCell(Ui.Find<DataGridView>(Content(main)), Read, 0);
                PdfViewer viewer = Ui.Find<PdfViewer>(Content(main));
                Assert.Equal(1, viewer.CurrentPageNumber);
                Assert.Contains("Nhap mon kinh te hoc Trang 1", Ui.Find<TextBox>(viewer).Text);
                // Two next-page clicks go from page 1 to page 3; the second start must reopen the
                // book at that page.
                Ui.Click(viewer, "▶");
                Ui.Click(viewer, "▶");
                Assert.Contains("Trang 3", Ui.Find<TextBox>(viewer).Text);
            });
            // InitialData reloads state as a new start does, but without Clean, so the stored
            // reading page survives.
            ReaderDataSource.InitialData();
            Ui.Run(() =>
            {
                frmMain main = Start();
                // Double-clicking the title cell, not the read button, also opens the book.
                Ui.ClickCell(Ui.Find<DataGridView>(Content(main)), 0, 0, twice: true);
                Assert.Equal(3, Ui.Find<PdfViewer>(Content(main)).CurrentPageNumber);
            });
        }

        [Fact]
        public void Local_PDF_opens_in_the_viewer_and_a_file_that_is_not_one_shows_its_error()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                frmMain main = Start();
                Choose(DataFile("Files/toan-roi-rac.pdf"));
                Item(main, "bbi_OpenLocalFile").PerformClick();
                PdfViewer viewer = Ui.Find<PdfViewer>(Content(main));
                Assert.Contains("Toan roi rac Trang 1", Ui.Find<TextBox>(viewer).Text);
                Ui.Click(viewer, "▶");
                // A file opened from disk gets no BookReadings row, even after a page turn.
                Assert.Equal(0, ReaderDataSource.GetTable(DataTableName.BookReadings).Rows.Count);

                // Kept so the test can show that the next open disposes this viewer, even though
                // that open fails.
                Control first = Content(main);
                Choose(DataFile("help.html"));
                Item(main, "bbi_OpenLocalFile").PerformClick();
                Assert.True(first.IsDisposed);
                // The non-PDF file leaves an error text in _errMessage while the main window stays
                // open.
                Assert.NotEqual(string.Empty, main._errMessage);
                Assert.False(main.IsDisposed);
            });
        }

        /// <summary>Picks the file in the file dialog.</summary>
        private static void Choose(string path)
        {
            // Matches the open-file dialog by its title, types the path into its editable
            // file-name combo box and presses Open.
            Ui.When<Form>(f => f.Text == "Chọn file cần mở", f =>
            {
                Ui.Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Ui.Click(f, "Open");
            });
        }
    }
}

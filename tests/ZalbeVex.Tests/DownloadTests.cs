/*
 * Exercises uctDownloadBook, the screen behind frmMain's download bar item, and
 * frmRequestBookInfo, the details window opened from a grid row. The tests read the book grid
 * through Ui.Rows, whose cells are indexed by the column constants below. They cover filtering by
 * packet, field and text, fetching results in batches, and sessions without packets or with a
 * rejected token. They also cover downloading, where success must leave a local Book record with
 * its PDF and a failure must leave neither.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using ZalbeVex.Forms;
using ZalbeVex.ReaderControls;

namespace ZalbeVex.Tests
{
    public class DownloadTests : ReaderTest
    {
        /// <summary>
        /// These are column positions in a row as Ui.Rows returns it: Status holds the downloaded
        /// mark, and Details is the cell clicked to open a book's details.
        /// </summary>
        private const int Status = 4, Details = 5;

        /// <summary>
        /// The cast throws if the bar click leaves any other control as the main window's content.
        /// </summary>
        private static uctDownloadBook Open(frmMain main)
        {
            Item(main, "bbi_DownloadBook").PerformClick();
            return (uctDownloadBook)Content(main);
        }

        private static string[] Titles(uctDownloadBook screen)
        {
            return Ui.Rows(Ui.Find<DataGridView>(screen)).Select(r => r[0]).ToArray();
        }

        [Fact]
        public void Download_screen_searches_the_packets_by_field_and_text()
        {
            SignInStudent();
            // Shelving record 1005 locally first makes the third row of the first packet show as
            // already downloaded.
            Shelve("20260101080000", 1005, "Toán rời rạc", "toan-roi-rac");
            Ui.Run(() =>
            {
                uctDownloadBook screen = Open(Start());
                LookUpEdit packets = Ui.Field<LookUpEdit>(screen, "lue_SelectPacket");
                LookUpEdit ologies = Ui.Field<LookUpEdit>(screen, "lue_SelectOlogy");
                TextEdit search = Ui.Field<TextEdit>(screen, "txt_SearchContent");
                // On opening, the first packet and the all-fields entry are selected and the full
                // list is fetched; the label reads shown/total.
                Assert.Equal("Gói Công nghệ", packets.Text);
                Assert.Equal("Tất cả các ngành", ologies.Text);
                Assert.Equal(new[] { "Lập trình C# căn bản", "Cơ sở dữ liệu", "Toán rời rạc" }, Titles(screen));
                Assert.Equal("3/3 tài liệu", Ui.Field<LabelControl>(screen, "lbl_SearchResult").Text);
                Assert.Equal("ĐÃ TẢI VỀ", Ui.Rows(Ui.Find<DataGridView>(screen))[2][Status]);

                // Changing the field searches again at once, without the search button.
                ologies.EditValue = "TOAN";
                Assert.Equal(new[] { "Toán rời rạc" }, Titles(screen));

                // Changing the packet resets the field to all and lists that packet's books; the
                // C# book belongs to both packets.
                packets.EditValue = "P02";
                Assert.Equal("Tất cả các ngành", ologies.Text);
                Assert.Equal(new[] { "Nhập môn kinh tế học", "Kế toán tài chính", "Lập trình C# căn bản" }, Titles(screen));
                packets.EditValue = "P01";
                Assert.Equal(new[] { "Lập trình C# căn bản", "Cơ sở dữ liệu", "Toán rời rạc" }, Titles(screen));

                search.Text = "đức";
                // Return in the text box searches just as the Tìm button does.
                Ui.KeyDown(search, Keys.Return);
                Assert.Equal(new[] { "Lập trình C# căn bản" }, Titles(screen));
                search.Text = "không có";
                Ui.Click(screen, "Tìm");
                Assert.Empty(Titles(screen));
                Assert.Equal("0 tài liệu", Ui.Field<LabelControl>(screen, "lbl_SearchResult").Text);
            });
        }

        [Fact]
        public void Next_fetches_the_following_batch_into_the_same_list()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                uctDownloadBook screen = Open(Start());
                // Setting the private batch size _count to 2 by reflection splits the three books
                // into batches of two and one. Next then appends the third title to the same list,
                // and with no batch left it is disabled.
                screen.GetType().GetField("_count", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(screen, 2);
                Ui.Click(screen, "Tìm");
                SimpleButton next = Ui.Field<SimpleButton>(screen, "btn_SearchNext");
                Assert.Equal(2, Titles(screen).Length);
                Assert.Equal("2/3 tài liệu", Ui.Field<LabelControl>(screen, "lbl_SearchResult").Text);
                Assert.True(next.Enabled);
                next.PerformClick();
                Assert.Equal(new[] { "Lập trình C# căn bản", "Cơ sở dữ liệu", "Toán rời rạc" }, Titles(screen));
                Assert.False(next.Enabled);
            });
        }

        [Fact]
        public void A_customer_without_packets_is_told_so_and_a_rejected_token_shows_the_service_message()
        {
            SignInGuest();
            Ui.Run(() =>
            {
                uctDownloadBook screen = Open(Start());
                Assert.Equal("Bạn chưa có gói nào!", Ui.Field<LookUpEdit>(screen, "lue_SelectPacket").Text);
                Assert.Empty(Titles(screen));
            });
            // This saves a login whose token the service does not accept; the second Ui.Run starts
            // the main window again so that this login is the one it uses.
            Customer.SaveLogin(new RequestCustomerLogin { CustomerID = "C001", CustomerName = "Nguyễn Văn An", Token = "C001.expired" });
            Ui.Run(() =>
            {
                frmMain main = Start();
                uctDownloadBook screen = Open(main);
                Assert.Equal("Phiên đăng nhập không hợp lệ", main._errMessage);
                Assert.Null(Ui.Field<LookUpEdit>(screen, "lue_SelectPacket").EditValue);
            });
        }

        [Fact]
        public void Details_show_a_sample_and_download_saves_records_and_opens_the_book()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                frmMain main = Start();
                uctDownloadBook screen = Open(main);
                string sample = null, back = null, afterDownload = null;
                // The sample button toggles between reading the sample and going back. Download
                // runs in the background, so Ui.Until waits for _submit before the button, now
                // offering to read, is clicked to open the book.
                Ui.When<frmRequestBookInfo>(info =>
                {
                    SimpleButton demo = Ui.Field<SimpleButton>(info, "btn_ReadDemo");
                    SimpleButton download = Ui.Field<SimpleButton>(info, "btn_Download");
                    demo.PerformClick();
                    sample = demo.Text;
                    demo.PerformClick();
                    back = demo.Text;
                    download.PerformClick();
                    Ui.Until(() => info._submit);
                    afterDownload = download.Text;
                    download.PerformClick();
                });
                Ui.ClickCell(Ui.Find<DataGridView>(screen), Details, 0);
                Assert.Equal("Trở lại", sample);
                Assert.Equal("Đọc thử", back);
                Assert.Equal("Đọc sách", afterDownload);
                Assert.Equal("Tải thành công Lập trình C# căn bản", main._errMessage);
                Assert.IsType<uctPdfViewer>(Content(main));
            });
            // The download must have left a local record for 1001, a byte-for-byte copy of the
            // served PDF and a cover file.
            Book book = Book.Book_GetByRecordID(1001);
            Assert.Equal("Lập trình C# căn bản", book.Title);
            Assert.Equal(File.ReadAllBytes(DataFile("Files/lap-trinh-csharp-can-ban.pdf")), File.ReadAllBytes(book.PdfFileLocation));
            Assert.True(File.Exists(book.ImageFileLocation));
            Assert.Equal(string.Empty, book.PublicKey);
        }

        [Fact]
        public void Details_without_a_sample_warn_and_a_book_outside_the_packet_is_refused()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                frmMain main = Start();
                uctDownloadBook screen = Open(main);
                string warning = null;
                Ui.When<frmRequestBookInfo>(info =>
                {
                    Ui.Field<SimpleButton>(info, "btn_ReadDemo").PerformClick();
                    info.Close();
                });
                // The warning about a missing sample is answered with OK and its text is kept for
                // the check below.
                Ui.Answer("OK", text => warning = text);
                Ui.ClickCell(Ui.Find<DataGridView>(screen), Details, 1);
                Assert.Equal("Tài liệu không có bản đọc thử", warning);

                // Record 1003 is loaded against P01 directly, not from the grid. The service
                // refuses it and the record stays new, so nothing was saved locally.
                frmRequestBookInfo other = new frmRequestBookInfo();
                other.Show();
                other.LoadData(1003, "P01");
                Ui.Field<SimpleButton>(other, "btn_Download").PerformClick();
                Assert.Equal("Sách không có trong gói của bạn", main._errMessage);
                Assert.True(Book.Book_GetByRecordID(1003).IsNew);

                // A PDF that cannot be fetched leaves no record and no file, and the wait form closes.
                ApiHelper.BOOK_DOWNLOAD_LINK = ApiHelper.SERVER_URL + "Missing/";
                frmRequestBookInfo failing = new frmRequestBookInfo();
                failing.Show();
                failing.LoadData(1002, "P01");
                Ui.Field<SimpleButton>(failing, "btn_Download").PerformClick();
                // The failure happens in the background; waiting for 404 in the status text lets
                // its handling finish before the checks.
                Ui.Until(() => main._errMessage.Contains("404"));
                Assert.False(Ui.Field<DevExpress.XtraSplashScreen.SplashScreenManager>(failing, "splashScreenManager1").IsSplashFormVisible);
                Assert.True(Book.Book_GetByRecordID(1002).IsNew);
                // No PDF at all may be present, so this also requires that nothing was downloaded
                // earlier in this test.
                Assert.Empty(Directory.GetFiles(Authentication.DOCUMENT_PATH, "*.pdf"));
                Assert.False(failing._submit);
            });
        }
    }
}

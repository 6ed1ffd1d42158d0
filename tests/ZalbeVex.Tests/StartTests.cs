/*
 * Checks how the main window starts: asking to sign in when no customer is stored, loading the
 * gzip-compressed XML data file, restoring the skin saved there, and showing long status messages.
 * Each test reaches the window through Start inside Ui.Run. Checks made while the login dialog is
 * still modal use frmMain.me, because the local window variable is only assigned after Start
 * returns.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Xunit;
using ZalbeVex.Forms;
using ZalbeVex.ReaderControls;

namespace ZalbeVex.Tests
{
    public class StartTests : ReaderTest
    {
        [Fact]
        public void Start_signed_out_asks_to_sign_in_and_closing_unsigned_ends_the_program()
        {
            Ui.Run(() =>
            {
                bool asked = false;
                string[] links = null, overlapping = null;
                // Runs while frmLogin is modal from the main window's Load, so the status links
                // read here are those laid out before sign-in.
                Ui.When<frmLogin>(login =>
                {
                    asked = Ui.All<Button>(login).Any(b => b.Text == "Khách đăng nhập");
                    List<ToolStripItem> shown = StatusLinks(frmMain.me);
                    links = shown.Select(l => l.Text).ToArray();
                    overlapping = shown.Where(l => shown.Any(o => o != l && o.Bounds.IntersectsWith(l.Bounds))).Select(l => l.Text).ToArray();
                    login.Close();
                });
                frmMain main = Start();
                Assert.True(asked);
                // StatusLinks keeps only items placed on the bar, so this is the order of the
                // links that fit; the last one has no text. None of them may overlap.
                Assert.Equal(new[] { "Thông tin tài khoản", "Sáng", "Liên hệ", null }, links);
                Assert.Empty(overlapping);
                Assert.Equal("RALTARIA Reader - Ứng dụng đọc sách trên Windows " + frmMain.CURRENT_VERSION, main.Text);
                Assert.Equal(0, ReaderDataSource.GetTable(DataTableName.Books).Rows.Count);
                // Once the dialog closes unsigned, the main window disposes itself; Until pumps
                // messages until that happens.
                Ui.Until(() => main.IsDisposed);
            });
        }

        [Fact]
        public void Data_file_loads_flags_written_as_1_and_a_broken_file_leaves_empty_tables()
        {
            // Writes a data file in the form LoadDataFile reads, gzip over DataSet XML. The flag
            // is written as 1 and there is no Token element; the customer still loads, with an
            // empty Token.
            using (GZipStream zip = new GZipStream(File.Create(ReaderDataSource.DATA_FILE), CompressionMode.Compress))
            using (StreamWriter writer = new StreamWriter(zip))
                writer.Write("<NewDataSet><Customers><CustomerID>C9</CustomerID><CustomerName>Cũ</CustomerName><IsActive>1</IsActive></Customers></NewDataSet>");
            ReaderDataSource.LoadDataFile();
            Assert.Equal("Cũ", Authentication.CUSTOMER.CustomerName);
            Assert.Equal(string.Empty, Authentication.CUSTOMER.Token);

            SignInStudent();
            Ui.Run(() =>
            {
                Start();
                // Plain text is not gzip, so the load fails: no customer is signed in and the main
                // window records an error in _errMessage.
                File.WriteAllText(ReaderDataSource.DATA_FILE, "not a data file");
                ReaderDataSource.LoadDataFile();
                Assert.True(Authentication.IS_NOT_LOGIN);
                Assert.NotEqual(string.Empty, frmMain.me._errMessage);
            });
        }

        [Fact]
        public void Skin_choice_is_saved_and_restored_at_the_next_start()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                Start();
                // The skin chosen while the window is open has to be in the data file once Run
                // closes it.
                UserLookAndFeel.Default.SetSkinStyle("Tối");
            });
            // A new start begins with the default skin.
            byte[] saved = File.ReadAllBytes(ReaderDataSource.DATA_FILE);
            // The file's bytes are read before this reset and written back after it, so the file
            // keeps the saved skin whatever the reset writes.
            UserLookAndFeel.Default.SetSkinStyle("Sáng");
            File.WriteAllBytes(ReaderDataSource.DATA_FILE, saved);
            ReaderDataSource.InitialData();
            Ui.Run(() =>
            {
                Start();
                Assert.Equal("Tối", UserLookAndFeel.Default.ActiveSkinName);
                // UserLookAndFeel.Default is shared by every test, so it is set back to the
                // default skin here.
                UserLookAndFeel.Default.SetSkinStyle("Sáng");
            });
        }

        [Fact]
        public void Status_message_opens_in_full_and_Escape_closes_it()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                frmMain main = Start();
                Assert.IsType<uctBookShelf>(Content(main));
                // With no message yet, clicking the status item opens no frmErrorMessage.
                Item(main, "bbi_ErrorMessage").PerformClick();
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmErrorMessage);

                // Twenty repeats make a message far wider than the status bar, while the bar
                // item's caption keeps the full text.
                string text = string.Join(" ", Enumerable.Repeat("Không kết nối được máy chủ.", 20));
                ValriviaMessage.ShowError(text);
                Assert.Equal(text, Item(main, "bbi_ErrorMessage").Caption);
                // Too long for the window at its designed size, it is cut short in the room there is.
                ToolStripItem message = StatusLinks(main).Single(l => l.Text == text);
                string shown = null;
                // Queued before the click; the dialog must show the full text, and Escape on its
                // button closes it so the click returns.
                Ui.When<frmErrorMessage>(f =>
                {
                    shown = f.mme_Content.Text;
                    Ui.KeyDown(Ui.Find<SimpleButton>(f), Keys.Escape);
                });
                message.PerformClick();
                Assert.Equal(text, shown);
            });
        }
    }
}

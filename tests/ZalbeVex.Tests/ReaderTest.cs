using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ReaderServer;
using ZalbeVex.Forms;

namespace ZalbeVex.Tests
{
    /// <summary>
    /// Each test starts as a fresh install: no settings.prd and no Documents/ beside the program,
    /// and the program pointed at the book-service stand-in, run here on a free port.
    /// </summary>
    public abstract class ReaderTest : IDisposable
    {
        private static BookService _service;

        protected const string StudentEmail = "an.nguyen@student.example";

        protected ReaderTest()
        {
            Ui.Start();
            if (_service == null)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                _service = new BookService("http://localhost:" + port + "/", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
                _service.Start();
            }
            ApiHelper.SERVER_URL = ApiHelper.API_URL = _service.Url;
            ApiHelper.BOOK_DOWNLOAD_LINK = _service.Url + "Files/";
            Clean();
            ReaderDataSource.InitialData();
        }

        public void Dispose()
        {
            Clean();
        }

        private static void Clean()
        {
            if (File.Exists(ReaderDataSource.DATA_FILE)) File.Delete(ReaderDataSource.DATA_FILE);
            string documents = Path.Combine(Application.StartupPath, "Documents");
            if (Directory.Exists(documents)) Directory.Delete(documents, true);
        }

        protected static string DataFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        /// <summary>Signs in through the book service and stores the customer, as a sign-in does.</summary>
        protected static void SignIn(Dictionary<string, string> form)
        {
            form["device"] = "pc";
            form["devicenumber"] = Authentication.DEVICE_NUMBER;
            RequestCustomerLogin login = ApiHelper.Post<RequestCustomerLogin>(ApiHelper.API_URL + ApiHelper.API_CUSTOMER_LOGIN, form).Result;
            if (!login.Success) throw new InvalidOperationException(login.Message);
            Customer.SaveLogin(login);
        }

        protected static void SignInStudent()
        {
            SignIn(new Dictionary<string, string>
            {
                { "authenticationtype", "email-sso" },
                { "email", StudentEmail },
                { "type", "SV" },
                { "verify", CommonFunctions.EncodeMD5(Authentication.Verify_Email_Code + StudentEmail + "SV") },
            });
        }

        protected static void SignInGuest()
        {
            SignIn(new Dictionary<string, string> { { "authenticationtype", "login" }, { "login", "khach" }, { "password", "khach123" } });
        }

        /// <summary>Fills in the guest screen of the login dialog and signs in.</summary>
        protected static void EnterGuest(frmLogin login, string password)
        {
            Ui.Find<TextEdit>(login, t => t.Name == "txt_Login").Text = "khach";
            Ui.Find<TextEdit>(login, t => t.Name == "txt_Password").Text = password;
            Ui.Click(login, "Đăng nhập");
        }

        /// <summary>Records a book of the service as downloaded, with its PDF and cover, as a download does.</summary>
        protected static string Shelve(string bookId, int recordId, string title, string fileName, string passKey = "")
        {
            Book.Book_InsertNew(new Book { BookID = bookId, RecordID = recordId, Title = title, Author = "Tác giả " + recordId, PublishYear = "2020", FileName = fileName, PassKey = passKey });
            File.Copy(DataFile("Files/" + fileName + ".pdf"), Path.Combine(Authentication.DOCUMENT_PATH, bookId + ".pdf"));
            File.Copy(DataFile("cover.jpg"), Path.Combine(Authentication.DOCUMENT_PATH, bookId + ".jpg"));
            return bookId;
        }

        /// <summary>Starts the main window as Program.Main does; its Load runs here.</summary>
        protected static frmMain Start()
        {
            frmMain main = new frmMain();
            main.Show();
            return main;
        }

        protected static BarItem Item(frmMain main, string name)
        {
            return Ui.Field<BarItem>(main, name);
        }

        /// <summary>The status bar's links that are shown: the layout leaves out those that do not fit.</summary>
        protected static List<ToolStripItem> StatusLinks(frmMain main)
        {
            return Ui.Find<StatusStrip>(main).Items.Cast<ToolStripItem>().Where(i => i.Placement == ToolStripItemPlacement.Main).ToList();
        }

        protected static Control Content(frmMain main)
        {
            return Ui.Field<Control>(main, "pnl_Content").Controls[0];
        }
    }
}

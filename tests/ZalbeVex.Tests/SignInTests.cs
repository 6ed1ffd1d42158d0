/*
 * Drives the login dialog that the main window opens from its Load when no customer is stored,
 * through each sign-in route. Students and staff answer an account dialog tied to an authority
 * URL, and guests enter a login and password. All steps are queued in order before Start, and each
 * When waits for the next visible form that matches and then acts on it. After Run, some tests
 * reload the data file to check what the sign-in or sign-out stored.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalbeVex.Forms;
using ZalbeVex.ReaderControls;

namespace ZalbeVex.Tests
{
    public class SignInTests : ReaderTest
    {
        /// <summary>
        /// Must equal the button text exactly, line break included, since Click only strips '&amp;'
        /// before comparing.
        /// </summary>
        private const string Student = "Sinh viên\r\nHọc viên";

        /// <summary>Answers the sign-in stand-in's dialog with that account, or cancels it.</summary>
        private static void Account(string email, string authority)
        {
            // The exact-type check keeps Form subclasses such as frmLogin from matching, so only
            // the plain account dialog is taken. A null email clears the box and cancels.
            Ui.When<Form>(f => f.GetType() == typeof(Form) && f.Text == "Đăng nhập", f =>
            {
                Assert.StartsWith(authority, Ui.Find<Label>(f).Text);
                Ui.Find<TextBox>(f).Text = email ?? string.Empty;
                Ui.Click(f, email == null ? "Cancel" : "OK");
            });
        }

        [Fact]
        public void Student_signs_in_with_the_account_the_sign_in_service_gives()
        {
            Ui.Run(() =>
            {
                string success = null;
                Ui.When<frmLogin>(login => Ui.Click(login, Student));
                // For students, the label must start with the Microsoft login host followed by
                // AAD_Tenant.
                Account(StudentEmail, "https://login.microsoftonline.com/" + Authentication.AAD_Tenant);
                // The success box appears once the account dialog closes, and its text is captured
                // for the check below.
                Ui.Answer("OK", text => success = text);
                frmMain main = Start();
                Assert.Equal("Đăng nhập thành công...", success);
                Assert.Equal("Nguyễn Văn An", Item(main, "bbi_CustomerInfo").Caption);
                Assert.IsType<uctBookShelf>(Content(main));
            });
            // The reload shows the customer id was written to the data file, not just held in
            // memory.
            ReaderDataSource.LoadDataFile();
            Assert.Equal("C001", Authentication.CUSTOMER.CustomerID);
        }

        [Fact]
        public void Sign_in_failures_show_in_the_red_strip_and_its_click_warns()
        {
            Ui.Run(() =>
            {
                string warning = null;
                Ui.When<frmLogin>(login => Ui.Click(login, Student));
                // Cancelling leaves frmLogin open with ERROR in its message strip, which the next
                // step waits for before choosing the student route again.
                Account(null, "https://login.microsoftonline.com/");
                Ui.When<frmLogin>(login => login.btn_Message.Text == "ERROR", login => Ui.Click(login, Student));
                // An address the service does not know puts that address in the strip; clicking
                // the strip then shows the warning box captured below.
                Account("nobody@student.example", "https://login.microsoftonline.com/");
                Ui.When<frmLogin>(login => login.btn_Message.Text.Contains("nobody"), login => login.btn_Message.PerformClick());
                Ui.Answer("OK", text => warning = text);
                // Closing the dialog without signing in leaves no customer stored.
                Ui.When<frmLogin>(login => login.Close());
                Start();
                Assert.Equal("Tài khoản nobody@student.example không có trong thư viện", warning);
                Assert.True(Authentication.IS_NOT_LOGIN);
            });
        }

        [Fact]
        public void Staff_signs_in_through_the_staff_authority()
        {
            Ui.Run(() =>
            {
                Ui.When<frmLogin>(login => Ui.Click(login, "Cán bộ trường"));
                // Staff accounts go through TFS_Authority rather than the student tenant URL.
                Account("binh.tran@staff.example", Authentication.TFS_Authority);
                Ui.Answer("OK");
                frmMain main = Start();
                Assert.Equal("C002", Authentication.CUSTOMER.CustomerID);
                Assert.Equal("Trần Thị Bình", Item(main, "bbi_CustomerInfo").Caption);
            });
        }

        [Fact]
        public void Guest_signs_in_with_login_and_password_and_can_go_back()
        {
            Ui.Run(() =>
            {
                Ui.When<frmLogin>(login => Ui.Click(login, "Khách đăng nhập"));
                // A wrong password shows its message in the strip. The back button returns to the
                // route choice, which is detected when the student button is present again.
                Ui.When<frmLogin>(login => EnterGuest(login, "sai"));
                Ui.When<frmLogin>(login => login.btn_Message.Text == "Sai tài khoản hoặc mật khẩu", login => Ui.Click(login, "Trở về"));
                Ui.When<frmLogin>(login => Ui.All<Button>(login).Any(b => b.Text == Student), login => Ui.Click(login, "Khách đăng nhập"));
                // The second attempt with the right password is followed by the success box.
                Ui.When<frmLogin>(login => EnterGuest(login, "khach123"));
                Ui.Answer("OK");
                frmMain main = Start();
                Assert.Equal("C003", Authentication.CUSTOMER.CustomerID);
                Assert.Equal("Khách Thư Viện", Item(main, "bbi_CustomerInfo").Caption);
            });
        }

        [Fact]
        public void Sign_out_asks_first_and_Yes_removes_the_customer_and_ends_the_program()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                string question = null;
                frmMain main = Start();
                // Answering No to the sign-out question keeps the customer and the window.
                Ui.Answer("No");
                Item(main, "bbi_CustomerInfo").PerformClick();
                Assert.False(Authentication.IS_NOT_LOGIN);
                Assert.False(main.IsDisposed);

                // Yes disposes the main window, and the reload below shows the customer was
                // removed from the data file as well.
                Ui.Answer("Yes", text => question = text);
                Item(main, "bbi_CustomerInfo").PerformClick();
                Assert.Equal("Thoát đăng nhập ?", question);
                Assert.True(main.IsDisposed);
            });
            ReaderDataSource.LoadDataFile();
            Assert.True(Authentication.IS_NOT_LOGIN);
        }
    }
}

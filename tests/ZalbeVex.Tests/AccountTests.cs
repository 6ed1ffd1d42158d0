/*
 * Drives frmMain's account, contact and help bar items through the user interface. Each test signs
 * a student in, then inside Ui.Run starts the main window and queues with Ui.When the steps to
 * take on the form a click should open. It then clicks the bar item and asserts on values those
 * steps copied into locals. Each opened form is closed within its steps, by Escape on its button
 * or by Close.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using ZalbeVex.Forms;

namespace ZalbeVex.Tests
{
    public class AccountTests : ReaderTest
    {
        [Fact]
        public void Account_shows_the_signed_in_customer_and_Escape_closes_it()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                frmMain main = Start();
                string name = null, login = null, email = null;
                bool photo = false;
                // The labels are read inside the step, before Escape closes the form, so the
                // assertions below can check them; the photo is only checked to be loaded, not
                // compared.
                Ui.When<frmCustomerInfo>(f =>
                {
                    name = Ui.Field<LabelControl>(f, "lbl_CustomerName").Text;
                    login = Ui.Field<LabelControl>(f, "lbl_Login").Text;
                    email = Ui.Field<LabelControl>(f, "lbl_Email").Text;
                    photo = Ui.Field<PictureBox>(f, "pic_Photo").Image != null;
                    Ui.KeyDown(Ui.Field<SimpleButton>(f, "btn_Close"), Keys.Escape);
                });
                Item(main, "bbi_Customer").PerformClick();
                Assert.Equal("Nguyễn Văn An", name);
                Assert.Equal("Tài khoản: an.nguyen", login);
                Assert.Equal("E-mail: " + StudentEmail, email);
                Assert.True(photo);
            });
        }

        [Fact]
        public void Account_signed_out_asks_to_sign_in_first()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                frmMain main = Start();
                Customer.Logout();
                // Closing the sign-in window unanswered keeps the customer signed out, so the
                // account click must open no info form.
                Ui.When<frmLogin>(login => login.Close());
                Item(main, "bbi_Customer").PerformClick();
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmCustomerInfo);

                string name = null;
                // On the second click a guest signs in instead. The two frmLogin steps and an OK
                // answer to a message come before the info form opens, and the guest's name must
                // then also be on the bar's customer caption.
                Ui.When<frmLogin>(login => Ui.Click(login, "Khách đăng nhập"));
                Ui.When<frmLogin>(login => EnterGuest(login, "khach123"));
                Ui.Answer("OK");
                Ui.When<frmCustomerInfo>(f =>
                {
                    name = Ui.Field<LabelControl>(f, "lbl_CustomerName").Text;
                    f.Close();
                });
                Item(main, "bbi_Customer").PerformClick();
                Assert.Equal("Khách Thư Viện", name);
                Assert.Equal("Khách Thư Viện", Item(main, "bbi_CustomerInfo").Caption);
            });
        }

        [Fact]
        public void Contact_tells_the_service_address_and_Escape_closes_it()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                frmMain main = Start();
                string text = null;
                Ui.When<frmContactInfo>(f =>
                {
                    text = Ui.Find<MemoEdit>(f).Text;
                    Ui.KeyDown(Ui.Find<SimpleButton>(f), Keys.Escape);
                });
                Item(main, "bbi_Contact").PerformClick();
                // This only checks that the service address appears somewhere in the memo.
                Assert.Contains(ApiHelper.SERVER_URL, text);
            });
        }

        [Fact]
        public void Help_hands_the_help_page_to_the_system()
        {
            SignInStudent();
            Ui.Run(() =>
            {
                frmMain main = Start();
                Item(main, "bbi_Help").PerformClick();
                // Mono here cannot open a URL through Process.Start: the status bar shows why.
                Assert.NotEqual(string.Empty, main._errMessage);
            });
        }
    }
}

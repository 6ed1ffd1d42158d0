/*
 * A login panel with three sign-in routes. The student and staff buttons each show an interactive
 * Azure AD prompt using their own authority and client settings. The signed-in account's
 * displayable ID and an account type then go to a shared routine that posts them to the
 * customer-login API. The guest button hands off to the login form. All status and error text is
 * written to the shared frmLogin.me instance, so that form must exist before any button is
 * pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using ZalbeVex.Forms;



namespace ZalbeVex.ReaderControls
{
    public class uctLogin : DevExpress.XtraEditors.XtraUserControl
    {
        System.ComponentModel.IContainer components = null;

        public uctLogin()
        {
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// The method is async void, so nothing above it can catch its exceptions; the catch block
        /// here is the only error handling. PromptBehavior.Always makes the credential dialog
        /// appear on every click.
        /// </summary>
        private async void StudentLogin()
        {
            try
            {
                frmLogin.me._message = string.Empty;
                frmLogin.me.btn_Message.Text = "đang đăng nhập...";

                // The tenant is substituted into the instance format string to build the authority
                // URL. The invariant culture keeps that formatting independent of the machine's
                // locale.
                string authority = string.Format(CultureInfo.InvariantCulture, Authentication.AAD_AADInstance, Authentication.AAD_Tenant);
                AuthenticationContext authContext = new AuthenticationContext(authority, false);
                AuthenticationResult result = await authContext.AcquireTokenAsync(Authentication.AAD_TodoListResourceId, Authentication.AAD_CLIENTID, new Uri(Authentication.AAD_RedirectUri), new PlatformParameters(PromptBehavior.Always));
                string email = result.UserInfo.DisplayableId;
                frmLogin.me.btn_Message.Text = email;
                // This call is not awaited, so the method returns before the server replies.
                // Failures from the call are handled in its own catch block.
                CustomerLoginWithEmail(email, Authentication.ACCOUNTTYPE_STUDENT);
            }
            catch (Exception ex)
            {
                frmLogin.me._message = ex.Message;
                frmLogin.me.btn_Message.Text = "ERROR";
            }
        }

        /// <summary>
        /// Follows the same steps as StudentLogin, but takes its authority as a fixed string and
        /// reports the professor account type.
        /// </summary>
        private async void StaffLogin()
        {
            try
            {
                frmLogin.me._message = string.Empty;
                frmLogin.me.btn_Message.Text = "đang đăng nhập...";

                string authority = Authentication.TFS_Authority;
                AuthenticationContext authContext = new AuthenticationContext(authority, false);
                AuthenticationResult result = await authContext.AcquireTokenAsync(Authentication.TFS_TodoListResourceId, Authentication.TFS_ClientId, new Uri(Authentication.TFS_RedirectUri), new PlatformParameters(PromptBehavior.Always));
                string email = result.UserInfo.DisplayableId;
                frmLogin.me.btn_Message.Text = email;
                CustomerLoginWithEmail(email, Authentication.ACCOUNTTYPE_PROFESSOR);
            }
            catch (Exception ex)
            {
                frmLogin.me._message = ex.Message;
                frmLogin.me.btn_Message.Text = "ERROR";
            }
        }

        private async void CustomerLoginWithEmail(string email, string accountType)
        {
            try
            {
                // The verify field is an MD5 hash of the shared code, the email and the account
                // type, concatenated in that order. Changing any of them, or their order, changes
                // the hash sent with the request.
                string verify = CommonFunctions.EncodeMD5(Authentication.Verify_Email_Code + email + accountType);
                Dictionary<string, string> p = new Dictionary<string, string>();
                p.Add("authenticationtype", "email-sso");
                p.Add("device", "pc");
                p.Add("devicenumber", Authentication.DEVICE_NUMBER);
                p.Add("email", email);
                p.Add("type", accountType);
                p.Add("verify", verify);

                RequestCustomerLogin res = await ApiHelper.Post<RequestCustomerLogin>(ApiHelper.API_URL + ApiHelper.API_CUSTOMER_LOGIN, p);

                // The server's message is recorded whether or not the login succeeds. On failure
                // it is also shown on the status button.
                frmLogin.me._message = res.Message;
                if (res.Success)
                {
                    // The login is saved before the form closes.
                    Customer.SaveLogin(res);
                    ValriviaMessage.ShowSuccess("Đăng nhập thành công...");

                    frmLogin.me.CloseForm();
                }
                else
                {
                    frmLogin.me.btn_Message.Text = res.Message;
                }
            }
            catch (Exception ex)
            {
                frmLogin.me._message = ex.Message;
                frmLogin.me.btn_Message.Text = "ERROR";
            }
        }

        private void btn_LoginStudent_Click(object sender, EventArgs e)
        {
            StudentLogin();
        }

        private void btn_LoginStaff_Click(object sender, EventArgs e)
        {
            StaffLogin();
        }

        private void btn_LoginGuest_Click(object sender, EventArgs e)
        {
            frmLogin.me.LoginGuest();
        }

        /// <summary>
        /// Attached to each button's KeyDown. Only a bare Escape closes the form; Shift+Escape, for
        /// example, is ignored.
        /// </summary>
        private void TestKey(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape)
                frmLogin.me.CloseForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.btn_LoginGuest = new DevExpress.XtraEditors.SimpleButton();
            this.btn_LoginStudent = new DevExpress.XtraEditors.SimpleButton();
            this.btn_LoginStaff = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btn_LoginGuest
            // 
            this.btn_LoginGuest.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoginGuest.Appearance.Options.UseFont = true;
            this.btn_LoginGuest.Location = new System.Drawing.Point(3, 63);
            this.btn_LoginGuest.Name = "btn_LoginGuest";
            this.btn_LoginGuest.Size = new System.Drawing.Size(258, 34);
            this.btn_LoginGuest.TabIndex = 2;
            this.btn_LoginGuest.Text = "Khách đăng nhập";
            this.btn_LoginGuest.Click += new System.EventHandler(this.btn_LoginGuest_Click);
            this.btn_LoginGuest.KeyDown += TestKey;
            // 
            // btn_LoginStudent
            // 
            this.btn_LoginStudent.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoginStudent.Appearance.Options.UseFont = true;
            this.btn_LoginStudent.Location = new System.Drawing.Point(3, 3);
            this.btn_LoginStudent.Name = "btn_LoginStudent";
            this.btn_LoginStudent.Size = new System.Drawing.Size(130, 54);
            this.btn_LoginStudent.TabIndex = 0;
            this.btn_LoginStudent.Text = "Sinh viên\r\nHọc viên";
            this.btn_LoginStudent.Click += new System.EventHandler(this.btn_LoginStudent_Click);
            this.btn_LoginStudent.KeyDown += TestKey;
            // 
            // btn_LoginStaff
            // 
            this.btn_LoginStaff.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoginStaff.Appearance.Options.UseFont = true;
            this.btn_LoginStaff.Location = new System.Drawing.Point(139, 3);
            this.btn_LoginStaff.Name = "btn_LoginStaff";
            this.btn_LoginStaff.Size = new System.Drawing.Size(122, 54);
            this.btn_LoginStaff.TabIndex = 1;
            this.btn_LoginStaff.Text = "Cán bộ trường";
            this.btn_LoginStaff.Click += new System.EventHandler(this.btn_LoginStaff_Click);
            this.btn_LoginStaff.KeyDown += TestKey;
            // 
            // uctLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_LoginStaff);
            this.Controls.Add(this.btn_LoginStudent);
            this.Controls.Add(this.btn_LoginGuest);
            this.Name = "uctLogin";
            this.Size = new System.Drawing.Size(265, 102);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// These button fields are created and wired to their handlers in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btn_LoginGuest;
        private DevExpress.XtraEditors.SimpleButton btn_LoginStudent;
        private DevExpress.XtraEditors.SimpleButton btn_LoginStaff;
        #endregion
    }
}

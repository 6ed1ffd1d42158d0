/*
 * Signs a guest in by posting the typed login and password, with the device number, to the
 * customer-login endpoint, and reports through the shared frmLogin.me instance. On success it
 * saves the returned login through Customer.SaveLogin and closes the login form. A refusal shows
 * the service's message on btn_Message, and an exception stores its message and shows ERROR.
 * Escape with no modifier in any of the three controls closes the login form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalbeVex.Forms;

namespace ZalbeVex.ReaderControls
{
    /// <summary>
    /// Guest sign-in with the login and password that the book service holds.
    /// </summary>
    public class uctLoginGuest : DevExpress.XtraEditors.XtraUserControl
    {
        System.ComponentModel.IContainer components = null;

        public uctLoginGuest()
        {
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// This is async void because a click starts it. The catch keeps any failure of the
        /// request, including a null result, from leaving this method. After the await the code
        /// runs on the UI thread again, so the controls of frmLogin.me may be set there.
        /// </summary>
        private async void GuestLogin()
        {
            try
            {
                frmLogin.me._message = string.Empty;
                frmLogin.me.btn_Message.Text = "đang đăng nhập...";

                Dictionary<string, string> p = new Dictionary<string, string>();
                p.Add("authenticationtype", "login");
                p.Add("device", "pc");
                p.Add("devicenumber", Authentication.DEVICE_NUMBER);
                // The login is trimmed, but the password is sent exactly as typed, spaces
                // included.
                p.Add("login", txt_Login.Text.Trim());
                p.Add("password", txt_Password.Text);

                RequestCustomerLogin res = await ApiHelper.Post<RequestCustomerLogin>(ApiHelper.API_URL + ApiHelper.API_CUSTOMER_LOGIN, p);

                // _message keeps the full service message on both success and refusal.
                frmLogin.me._message = res.Message;
                if (res.Success)
                {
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

        private void btn_Login_Click(object sender, EventArgs e)
        {
            GuestLogin();
        }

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
            this.lbl_Login = new DevExpress.XtraEditors.LabelControl();
            this.txt_Login = new DevExpress.XtraEditors.TextEdit();
            this.lbl_Password = new DevExpress.XtraEditors.LabelControl();
            this.txt_Password = new DevExpress.XtraEditors.TextEdit();
            this.btn_Login = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lbl_Login
            // 
            this.lbl_Login.Location = new System.Drawing.Point(3, 8);
            this.lbl_Login.Name = "lbl_Login";
            this.lbl_Login.Text = "Tài khoản";
            // 
            // txt_Login
            // 
            this.txt_Login.Location = new System.Drawing.Point(75, 3);
            this.txt_Login.Name = "txt_Login";
            this.txt_Login.Size = new System.Drawing.Size(186, 24);
            this.txt_Login.TabIndex = 0;
            this.txt_Login.KeyDown += TestKey;
            // 
            // lbl_Password
            // 
            this.lbl_Password.Location = new System.Drawing.Point(3, 38);
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Text = "Mật khẩu";
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(75, 33);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            this.txt_Password.Size = new System.Drawing.Size(186, 24);
            this.txt_Password.TabIndex = 1;
            this.txt_Password.KeyDown += TestKey;
            // 
            // btn_Login
            // 
            this.btn_Login.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Login.Appearance.Options.UseFont = true;
            this.btn_Login.Location = new System.Drawing.Point(139, 63);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.Size = new System.Drawing.Size(122, 34);
            this.btn_Login.TabIndex = 2;
            this.btn_Login.Text = "Đăng nhập";
            this.btn_Login.Click += new System.EventHandler(this.btn_Login_Click);
            this.btn_Login.KeyDown += TestKey;
            // 
            // uctLoginGuest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Login);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.lbl_Password);
            this.Controls.Add(this.txt_Login);
            this.Controls.Add(this.lbl_Login);
            this.Name = "uctLoginGuest";
            this.Size = new System.Drawing.Size(265, 102);
            this.ResumeLayout(false);
        }
        private DevExpress.XtraEditors.LabelControl lbl_Login;
        private DevExpress.XtraEditors.TextEdit txt_Login;
        private DevExpress.XtraEditors.LabelControl lbl_Password;
        private DevExpress.XtraEditors.TextEdit txt_Password;
        private DevExpress.XtraEditors.SimpleButton btn_Login;
        #endregion
    }
}

/*
 * Read-only dialog filled once, in the constructor, from Authentication.CUSTOMER. It shows the
 * name in bold, the login and e-mail after fixed prefixes, and the photo loaded from its URL.
 * Escape with no modifier, pressed on the button, closes it like a click.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalbeVex.Forms
{
    /// <summary>
    /// Shows the signed-in customer: name, login, e-mail and photo; closes with Escape or the button.
    /// </summary>
    public class frmCustomerInfo : XtraForm
    {
        private IContainer components = null;
        private SimpleButton btn_Close;
        private PictureBox pic_Photo;
        private LabelControl lbl_CustomerName;
        private LabelControl lbl_Login;
        private LabelControl lbl_Email;

        public frmCustomerInfo()
        {
            InitializeComponent();
            // Needs a signed-in customer. The values are read only here, so later changes to the
            // customer do not reach an open form.
            Customer customer = Authentication.CUSTOMER;
            lbl_CustomerName.Text = customer.CustomerName;
            lbl_Login.Text = "Tài khoản: " + customer.Login;
            lbl_Email.Text = "E-mail: " + customer.Email;
            // With no photo URL, the picture box stays empty and shows only its single border.
            if (!string.IsNullOrEmpty(customer.CustomerPhotoUrl))
                CommonFunctions.LoadImageFromUrl(customer.CustomerPhotoUrl, ref pic_Photo);
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TestKey(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape) btn_Close_Click(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pic_Photo = new PictureBox();
            lbl_CustomerName = new LabelControl();
            lbl_Login = new LabelControl();
            lbl_Email = new LabelControl();
            btn_Close = new SimpleButton();
            SuspendLayout();
            // 
            // pic_Photo
            // 
            pic_Photo.Location = new Point(12, 12);
            pic_Photo.Name = "pic_Photo";
            pic_Photo.Size = new Size(120, 120);
            pic_Photo.BorderStyle = BorderStyle.FixedSingle;
            // 
            // lbl_CustomerName
            // 
            lbl_CustomerName.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lbl_CustomerName.Appearance.Options.UseFont = true;
            lbl_CustomerName.Location = new Point(144, 16);
            lbl_CustomerName.Name = "lbl_CustomerName";
            // 
            // lbl_Login
            // 
            lbl_Login.Location = new Point(144, 52);
            lbl_Login.Name = "lbl_Login";
            // 
            // lbl_Email
            // 
            lbl_Email.Location = new Point(144, 76);
            lbl_Email.Name = "lbl_Email";
            // 
            // btn_Close
            // 
            btn_Close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Close.Location = new Point(353, 145);
            btn_Close.Name = "btn_Close";
            btn_Close.Size = new Size(75, 23);
            btn_Close.TabIndex = 0;
            btn_Close.Text = "Thoát";
            btn_Close.Click += new EventHandler(btn_Close_Click);
            btn_Close.KeyDown += new KeyEventHandler(TestKey);
            // 
            // frmCustomerInfo
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(440, 180);
            Controls.Add(btn_Close);
            Controls.Add(lbl_Email);
            Controls.Add(lbl_Login);
            Controls.Add(lbl_CustomerName);
            Controls.Add(pic_Photo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCustomerInfo";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Tài khoản";
            ResumeLayout(false);
        }
    }
}

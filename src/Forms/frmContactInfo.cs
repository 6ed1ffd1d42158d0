/*
 * Read-only dialog whose memo shows a fixed line of text followed by ApiHelper.SERVER_URL. Escape
 * with no modifier closes the form through the same handler as the button, whether the memo or the
 * button has focus.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalbeVex.Forms
{
    /// <summary>
    /// Tells how to reach the book service; closes with Escape or the button.
    /// </summary>
    public class frmContactInfo : XtraForm
    {
        private IContainer components = null;
        private SimpleButton btn_Close;
        private MemoEdit mme_Content;

        public frmContactInfo()
        {
            InitializeComponent();
            mme_Content.Text = "Liên hệ thư viện qua dịch vụ sách:\r\n" + ApiHelper.SERVER_URL;
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TestKey(object sender, KeyEventArgs e)
        {
            // Escape together with Shift, Ctrl or Alt is ignored. The close handler does not use
            // the null sender and arguments passed here.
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
            mme_Content = new MemoEdit();
            btn_Close = new SimpleButton();
            ((ISupportInitialize)mme_Content.Properties).BeginInit();
            SuspendLayout();
            // 
            // mme_Content
            // 
            mme_Content.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            mme_Content.Location = new Point(12, 12);
            mme_Content.Name = "mme_Content";
            mme_Content.Properties.ReadOnly = true;
            mme_Content.Size = new Size(416, 87);
            mme_Content.TabIndex = 1;
            mme_Content.KeyDown += new KeyEventHandler(TestKey);
            // 
            // btn_Close
            // 
            btn_Close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Close.Location = new Point(353, 105);
            btn_Close.Name = "btn_Close";
            btn_Close.Size = new Size(75, 23);
            btn_Close.TabIndex = 0;
            btn_Close.Text = "Thoát";
            btn_Close.Click += new EventHandler(btn_Close_Click);
            btn_Close.KeyDown += new KeyEventHandler(TestKey);
            // 
            // frmContactInfo
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(440, 140);
            Controls.Add(btn_Close);
            Controls.Add(mme_Content);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmContactInfo";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Liên hệ";
            ((ISupportInitialize)mme_Content.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Shows a fixed-size dialog with a read-only red-on-light-yellow memo and a close button.
 * mme_Content is public, so its text can be set before the dialog is shown. The button or Escape
 * closes it.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalbeVex.Forms
{
    public class frmErrorMessage : XtraForm
    {
        private IContainer components = null;
        private SimpleButton btn_Close;
        public MemoEdit mme_Content;

        public frmErrorMessage()
        {
            InitializeComponent();
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both controls use this handler; Escape closes only when no modifier key is held.
        /// </summary>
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
            mme_Content = new MemoEdit();
            btn_Close = new SimpleButton();
            ((ISupportInitialize)mme_Content.Properties).BeginInit();
            SuspendLayout();
            // 
            // mme_Content
            // 
            mme_Content.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            mme_Content.EditValue = "ERROR";
            mme_Content.Location = new Point(12, 12);
            mme_Content.Name = "mme_Content";
            mme_Content.Properties.AppearanceReadOnly.BackColor = Color.LightYellow;
            mme_Content.Properties.AppearanceReadOnly.ForeColor = Color.Red;
            mme_Content.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            mme_Content.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            mme_Content.Properties.ReadOnly = true;
            mme_Content.Size = new Size(516, 127);
            mme_Content.TabIndex = 1;
            mme_Content.KeyDown += new KeyEventHandler(TestKey);
            // 
            // btn_Close
            // 
            btn_Close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Close.Location = new Point(453, 145);
            btn_Close.Name = "btn_Close";
            btn_Close.Size = new Size(75, 23);
            btn_Close.TabIndex = 0;
            btn_Close.Text = "Thoát";
            btn_Close.Click += new EventHandler(btn_Close_Click);
            btn_Close.KeyDown += new KeyEventHandler(TestKey);
            // 
            // frmErrorMessage
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(540, 180);
            Controls.Add(btn_Close);
            Controls.Add(mme_Content);
            MaximizeBox = false;
            MaximumSize = new Size(550, 212);
            MinimizeBox = false;
            MinimumSize = new Size(550, 212);
            Name = "frmErrorMessage";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Thông báo";
            ((ISupportInitialize)mme_Content.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}

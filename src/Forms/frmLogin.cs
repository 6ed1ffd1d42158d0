/*
 * A small fixed-size login dialog whose content panel swaps between a chooser control and student,
 * staff or guest login controls. Each swap disposes and clears the panel's current controls, then
 * adds and docks the new one, and sets the back button's visibility: hidden on the chooser, shown
 * on the three login screens. A public static field exposes the most recently constructed
 * instance. A red message strip shows `_message` as a warning when clicked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZalbeVex.ReaderControls;

namespace ZalbeVex.Forms
{
    public partial class frmLogin : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Overwritten by each constructor and never cleared here, so it keeps pointing at the
        /// newest form even after it closes.
        /// </summary>
        public static frmLogin me;
        public string _message = string.Empty;

        public frmLogin()
        {
            InitializeComponent();
            me = this;
            GoBack();
        }

        public void GoBack()
        {
            // Copied to an array first, because disposing a child removes it from the live
            // collection being enumerated.
            foreach (Control old in pnl_Content.Controls.Cast<Control>().ToArray()) old.Dispose();
            pnl_Content.Controls.Clear();
            uctLogin ctrl = new uctLogin();
            pnl_Content.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
            btn_Close.Visible = false;
        }

        public void CloseForm()
        {
            Close();
        }

        public void LoginStudent()
        {
            foreach (Control old in pnl_Content.Controls.Cast<Control>().ToArray()) old.Dispose();
            pnl_Content.Controls.Clear();
            uctLoginStudent ctrl = new uctLoginStudent();
            pnl_Content.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
            btn_Close.Visible = true;
        }

        public void LoginStaff()
        {
            foreach (Control old in pnl_Content.Controls.Cast<Control>().ToArray()) old.Dispose();
            pnl_Content.Controls.Clear();
            uctLoginStaff ctrl = new uctLoginStaff();
            pnl_Content.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
            btn_Close.Visible = true;
        }

        public void LoginGuest()
        {
            foreach (Control old in pnl_Content.Controls.Cast<Control>().ToArray()) old.Dispose();
            pnl_Content.Controls.Clear();
            uctLoginGuest ctrl = new uctLoginGuest();
            pnl_Content.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
            btn_Close.Visible = true;
            // Only the guest screen resets the message, so clicking the strip afterwards shows
            // nothing.
            btn_Message.Text = string.Empty;
            _message = string.Empty;
        }

        #region Events

        private void btn_Close_Click(object sender, EventArgs e)
        {
            GoBack();
        }

        private void btn_Close_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape returns to the chooser while the back button is shown; otherwise it closes
            // the form.
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape) if (btn_Close.Visible) GoBack(); else Close();
        }

        private void btn_Message_Click(object sender, EventArgs e)
        {
            if (_message != string.Empty)
                ValriviaMessage.ShowWarning(_message);
        }

        #endregion
    }
}

/*
 * Hosts the reader's main ribbon window and switches which single view fills the content panel. On
 * Load it either loads the saved data file or seeds initial data, applies the stored skin, asks
 * for a login when none exists, and then shows the book shelf. Ribbon buttons replace the view in
 * pnl_Content with the shelf, the download view or a PDF viewer. Status bar items handle the
 * account, contact details and the last error message. Other code reaches the running window
 * through the static me field, which is set when Load starts.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using ZalbeVex.ReaderControls;

namespace ZalbeVex.Forms
{
#pragma warning disable IDE1006 // Naming Styles
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
#pragma warning restore IDE1006 // Naming Styles
    {
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Read from the executing assembly on each access and appended to the window title in
        /// Load.
        /// </summary>
        public static string CURRENT_VERSION => System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
#pragma warning restore IDE1006 // Naming Styles

        /// <summary>
        /// Stays null until frmMain_Load runs, so callers must not use it before the main window
        /// has loaded.
        /// </summary>
        public static frmMain me;
        private string _appTitle;
        /// <summary>
        /// Holds the last text passed to UpdateMessage; an empty string makes the status bar item's
        /// click do nothing.
        /// </summary>
        public string _errMessage;

        public frmMain()
        {
            ZalbeVex.Runtime.RuntimeInit.Initialize();
            InitializeComponent();
            _appTitle = "RALTARIA Reader - Ứng dụng đọc sách trên Windows";
            _errMessage = string.Empty;

            // Every skin change, including one picked from the status bar skin dropdown, goes to
            // Default_StyleChanged, which stores the new name.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            me = this;
            this.Text = this._appTitle + " " + CURRENT_VERSION;
            // The data file's existence decides between loading stored data and seeding fresh
            // data; both happen before the skin and login steps that follow.
            if (System.IO.File.Exists(ReaderDataSource.DATA_FILE))
                ReaderDataSource.LoadDataFile();
            else
                ReaderDataSource.InitialData();
            LoadSkin();
            // ShowDialog is modal, so Load waits here until the login window closes.
            CheckLogin();

            // The login dialog may close without signing in. In that case the app exits instead of
            // showing the shelf, once Load is over: exiting inside Load disposes the window that is
            // still being shown.
            if (Authentication.IS_NOT_LOGIN)
                BeginInvoke(new Action(Application.Exit));
            else
                UpdateCustomerInfo();
        }

        /// <summary>
        /// An empty stored name keeps the current skin, and any exception is swallowed so a bad
        /// stored value cannot stop startup.
        /// </summary>
        private void LoadSkin()
        {
            try
            {
                string skinName = Setting.GetSettingValue(SettingEnum.Skin);
                if (!string.IsNullOrEmpty(skinName))
                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skinName);
            }
            catch
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// Sets the red-by-default status item's caption and color and keeps the text so a click
        /// can show it in full; passing an empty string makes later clicks do nothing.
        /// </summary>
        public void UpdateMessage(string message, Color color)
        {
            bbi_ErrorMessage.Caption = message;
            _errMessage = message;
            bbi_ErrorMessage.ItemAppearance.Normal.ForeColor = color;
        }

        #region Login: Login and etc

        private void CheckLogin()
        {
            if (Authentication.IS_NOT_LOGIN)
            {
                frmLogin frm = new frmLogin();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Cập nhật luôn sách cho đúng tài khoản ? 
        /// </summary>
        public void UpdateCustomerInfo()
        {
            try
            {
                // Shows the login caption while nobody is signed in, otherwise the customer's
                // name.
                bbi_CustomerInfo.Caption = (Authentication.IS_NOT_LOGIN) ? "Đăng nhập" : Authentication.CUSTOMER.CustomerName;
                // Rebuilding the shelf makes it reflect the current account; exceptions from the
                // caption step are ignored silently.
                OpenBookShelf();
            }
            catch
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// Mở tủ sách
        /// </summary>
        private void OpenBookShelf()
        {
            try
            {
                // Only one view lives in the panel at a time. Disposing and clearing the old one
                // first keeps the new control the sole docked child.
                foreach (Control old in pnl_Content.Controls.Cast<Control>().ToArray()) old.Dispose();
                pnl_Content.Controls.Clear();
                uctBookShelf _control = new uctBookShelf();
                pnl_Content.Controls.Add(_control);
                _control.Dock = DockStyle.Fill;
                // LoadData runs after the control is docked in the panel.
                _control.LoadData();
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Replaces the current view with a PDF viewer and opens the book with this id; errors are
        /// shown in a message box.
        /// </summary>
        public void OpenBook(string bookId)
        {
            try
            {
                foreach (Control old in pnl_Content.Controls.Cast<Control>().ToArray()) old.Dispose();
                pnl_Content.Controls.Clear();
                uctPdfViewer _control = new uctPdfViewer();
                pnl_Content.Controls.Add(_control);
                _control.Dock = DockStyle.Fill;
                _control.OpenBook(bookId);
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        public void OpenBook(int recordId)
        {
            try
            {
                // An IsNew result means no stored book matched the record id, and the method
                // returns without changing the view or showing a message.
                Book _local = Book.Book_GetByRecordID(recordId);
                if (_local.IsNew)
                    return;
                OpenBook(_local.BookID);
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Deletes the book and then its reading records; returns true when both calls finish, or
        /// false after showing the error message from whichever call threw.
        /// </summary>
        public bool DeleteBook(string bookId)
        {
            try
            {
                Book.Book_Delete(bookId);
                BookReading.DeleteByBook(bookId);
                return true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
                return false;
            }
        }

        #endregion

        private void bbi_BookShelf_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenBookShelf();
        }

        private void bbi_DownloadBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                foreach (Control old in pnl_Content.Controls.Cast<Control>().ToArray()) old.Dispose();
                pnl_Content.Controls.Clear();
                uctDownloadBook _control = new uctDownloadBook();
                pnl_Content.Controls.Add(_control);
                _control.Dock = DockStyle.Fill;
                _control.LoadData();
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        private void bbi_Customer_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Runs the login path when nobody is signed in; the second check stops here if the
            // login window closed without signing in.
            if (Authentication.IS_NOT_LOGIN)
                bbi_CustomerInfo_ItemClick(null, null);
            if (Authentication.IS_NOT_LOGIN)
                return;
            frmCustomerInfo _frm = new frmCustomerInfo();
            _frm.ShowDialog();
        }

        private void bbi_CustomerInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A signed-in user is asked to confirm, then logged out and the whole application
            // exits.
            if (!Authentication.IS_NOT_LOGIN)
            {
                if (ValriviaMessage.ShowQuestion("Thoát đăng nhập ?") != DialogResult.Yes)
                    return;
                Customer.Logout();
                Application.Exit();
            }
            else
            {
                frmLogin _frm = new frmLogin();
                _frm.ShowDialog();
                // The caption and shelf are refreshed only when the dialog ended with a signed-in
                // user.
                if (!Authentication.IS_NOT_LOGIN)
                    UpdateCustomerInfo();
            }
        }

        private void bbi_Help_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The help page address is built from the server base address and opened through
            // CommonFunctions.
            CommonFunctions.OpenFile(ApiHelper.SERVER_URL + "help/pc/index.html");
        }

        private void bbi_Contact_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmContactInfo _frm = new frmContactInfo();
            _frm.ShowDialog();
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            try
            {
                // Failures while saving the skin name are ignored so a style change never raises
                // an error.
                Setting.Insert(SettingEnum.Skin, DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName);
            }
            catch
            {
                // Do Nothing
            }
        }

        private void bbi_OpenLocalFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Filter = "PDF Files|*.pdf";
            of.Title = "Chọn file cần mở";
            // The filter limits the dialog to PDF files, and an empty file name is skipped even
            // after OK.
            if (of.ShowDialog() == DialogResult.OK && (of.FileName != string.Empty))
            {
                try
                {
                    foreach (Control old in pnl_Content.Controls.Cast<Control>().ToArray()) old.Dispose();
                    pnl_Content.Controls.Clear();
                    uctPdfViewer _control = new uctPdfViewer();
                    pnl_Content.Controls.Add(_control);
                    _control.Dock = DockStyle.Fill;
                    // The second argument is passed as an empty string for a file opened from
                    // disk.
                    _control.OpenPdfFile(of.FileName, string.Empty);
                }
                catch (Exception ex)
                {
                    ValriviaMessage.ShowError(ex.Message);
                }
            }
            // Reached on both the cancel path and after a caught error, so the dialog is disposed
            // in each case.
            of.Dispose();
        }

        private void bbi_ErrorMessage_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this._errMessage == string.Empty)
                return;
            var _f = new frmErrorMessage();
            // The stored message is copied into the dialog's public mme_Content editor before it
            // is shown.
            _f.mme_Content.Text = this._errMessage;
            _f.ShowDialog();
        }
    }
}

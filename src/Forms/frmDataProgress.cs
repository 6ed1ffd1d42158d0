/*
 * Shows a borderless "please wait" dialog while one web request runs on a worker thread, and
 * closes itself when the request ends. The caller first fills the input fields, then calls
 * CallMethod with a FormMethods value. CallMethod starts the UI timer and a thread for the
 * matching job. The job writes its result to _dtData1 or RequestBooks, sets _submit only on
 * success, and sets _complete when it finishes. The timer shows _displayText and closes the form
 * once _complete is true. The cancel button or Escape aborts the thread and closes; results stay
 * in the public fields afterwards.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Windows.Forms;

namespace ZalbeVex.Forms
{
    public class frmDataProgress : XtraForm
    {
        #region Declarations
        /// <summary>
        /// When _displayText is not empty, each timer tick copies it into the panel description.
        /// </summary>
        public string _displayText = string.Empty, _startDate = string.Empty, _endDate = string.Empty;
        /// <summary>
        /// _str1 is the packet id for GetOlogies and SearchBook, _str2 is SearchBook's OlogyID and
        /// _str3 is its Search text.
        /// </summary>
        public string _str1 = string.Empty, _str2 = string.Empty, _str3 = string.Empty, _str4 = string.Empty, _str5 = string.Empty, _str6 = string.Empty;
        public string _str7 = string.Empty, _str8 = string.Empty, _str9 = string.Empty, _str10 = string.Empty, _str11 = string.Empty, _str12 = string.Empty;
        /// <summary>
        /// SearchBook sends _num1 as Index and _num2 as Count, both as decimal strings, for example
        /// 0 and 20 become "0" and "20".
        /// </summary>
        public int _num1 = 0, _num2 = 0, _num3 = 0, _num4 = 0, _num5 = 0, _num6 = 0;
        public decimal _dec1, _dec2, _dec3;
        public bool _bool1 = false, _bool2 = false, _bool3 = false, _bool4 = false, _bool5 = false, _bool6 = false, _bool7 = false, _bool8 = false, _bool9 = false;
        public byte[] _byte1;
        public string _xmlData = string.Empty, _strError = string.Empty;
        /// <summary>
        /// GetPackets and GetOlogies replace _dtData1 with a new table; _dtErrors gets its columns
        /// only through InsertError.
        /// </summary>
        public DataTable _dtData1 = new DataTable(), _dtData2 = new DataTable(), _dtData3 = new DataTable(), _dtData4 = new DataTable(), _dtData5 = new DataTable(), _dtErrors = new DataTable();
        public DataSet _dsData1 = new DataSet(), _dsData2 = new DataSet();
        /// <summary>
        /// Each job sets this after its try/catch, so it is set on failure too; timer1 polls it to
        /// close the form.
        /// </summary>
        private bool _complete = false;
        /// <summary>
        /// Set only when a job reaches the end of its try block without an error reply or
        /// exception.
        /// </summary>
        public bool _submit = false;
        public ArrayList _arrData = new ArrayList(), _arrDb = new ArrayList(), _arrSyntax = new ArrayList();
        private string _methodName = string.Empty;
        public DataRow[] _drSelect1;
        /// <summary>
        /// Created by CallMethod; cancelling and FormClosing abort it if it is still alive.
        /// </summary>
        private Thread mainThread;
        public string[] _token1;
        public DateTime _date1 = new DateTime();
        public RequestBook[] RequestBooks;

        private IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private Panel panel1;
        private ProgressPanel progressPanel1;
        private Button btn_Cancel;
        #endregion

        public frmDataProgress()
        {
            InitializeComponent();
        }

        #region >> LOCAL METHODS
        private void InitErrorTables()
        {
            _dtErrors = new DataTable();
            _dtErrors.Columns.Add("Title", typeof(string));
            _dtErrors.Columns.Add("ErrorMessage", typeof(string));
        }
        private void InsertError(string title, string message)
        {
            // Creates the Title and ErrorMessage columns on first use, so rows can be added even
            // after the field was replaced by an empty table.
            if (_dtErrors.Columns.Count == 0) InitErrorTables();
            DataRow nr = _dtErrors.NewRow();
            nr["Title"] = title;
            nr["ErrorMessage"] = message;
            _dtErrors.Rows.Add(nr);
        }
        private void btn_Cancel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape) btn_Cancel_Click(null, null);
        }
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (mainThread.IsAlive) mainThread.Abort();
            Close();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Ticks run on the UI thread, so the worker only writes the field and this copy moves
            // it into the panel; an empty value keeps the current text.
            if (_displayText != string.Empty) progressPanel1.Description = _displayText;
            if (_complete) Close();
        }
        private void progressPanel1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape) btn_Cancel_Click(null, null);
        }

        /// <summary>
        /// Every way of closing ends here, including the timer's own Close, so a thread still
        /// running is stopped with the form.
        /// </summary>
        private void frmDataProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mainThread.IsAlive) mainThread.Abort();
        }
        #endregion

        /// <summary>
        /// The timer starts before the thread so polling is already running when the job finishes.
        /// For example, with _str1 = "P1", GetOlogies requests the ology URL with "?packetId=P1".
        /// Any exception while starting closes the dialog with _submit still false.
        /// </summary>
        public void CallMethod(FormMethods method)
        {
            try
            {
                _methodName = method.ToString();
                timer1.Start();
                switch (method)
                {
                    case FormMethods.uctDownloadBook_GetPackets:
                        mainThread = new Thread(uctDownloadBook_GetPackets);
                        break;
                    case FormMethods.uctDownloadBook_GetOlogies:
                        mainThread = new Thread(uctDownloadBook_GetOlogies);
                        break;
                    case FormMethods.uctDownloadBook_SearchBook:
                        mainThread = new Thread(uctDownloadBook_SearchBook);
                        break;
                }
                mainThread.Start();

            }
            catch (Exception)
            {
                Close();
            }
        }

        private void uctDownloadBook_GetPackets()
        {
            try
            {
                // The Token header is empty when Authentication.IS_NOT_LOGIN is true, otherwise it
                // carries the customer token.
                HttpWebRequest request = WebRequest.CreateHttp(ApiHelper.API_URL + ApiHelper.API_PACKET_GETBYCUSTOMER);
                request.Headers.Add("Token", Authentication.IS_NOT_LOGIN ? "" : Authentication.CUSTOMER_TOKEN);
                WebResponse response = request.GetResponse();
                DataContractJsonSerializer deserialize = new DataContractJsonSerializer(typeof(RequestPacket[]));
                RequestPacket[] responseData;
                // Disposing frees the connection, also when reading fails; Mono keeps it busy until then.
                using (response) responseData = deserialize.ReadObject(response.GetResponseStream()) as RequestPacket[];

                // A one-element reply whose Success is false carries a server message instead of
                // data; it is shown, and _submit stays false.
                if (responseData.Length == 1 && !responseData[0].Success)
                {
                    ValriviaMessage.ShowError(responseData[0].Message);
                    _complete = true;
                    return;
                }
                _dtData1 = RequestPacket.GetPacketTable(responseData);
                CommonFunctions.SortTable(ref _dtData1, "PacketName");
                // An empty result gets one placeholder row (PacketID "-", Sort 0), so the table
                // returned is never empty.
                if (_dtData1.Rows.Count == 0)
                {
                    var row = _dtData1.NewRow();
                    row["PacketID"] = "-";
                    row["PacketName"] = "Bạn chưa có gói nào!";
                    row["Sort"] = 0;
                    _dtData1.Rows.Add(row);
                }
                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
            // This is outside the try, so the timer closes the dialog after an exception too.
            _complete = true;
        }

        private void uctDownloadBook_GetOlogies()
        {
            try
            {
                // _str1 goes into the query string as is, and no Token header is sent for this
                // call.
                HttpWebRequest request = WebRequest.CreateHttp(ApiHelper.API_URL + ApiHelper.API_PACKET_GETOLOGY + "?packetId=" + _str1);
                WebResponse response = request.GetResponse();
                DataContractJsonSerializer deserialize = new DataContractJsonSerializer(typeof(RequestOlogy[]));
                RequestOlogy[] responseData;
                // Disposing frees the connection, also when reading fails; Mono keeps it busy until then.
                using (response) responseData = deserialize.ReadObject(response.GetResponseStream()) as RequestOlogy[];

                // Same error-reply convention as GetPackets: one element with Success false means
                // a message, not data.
                if (responseData.Length == 1 && !responseData[0].Success)
                {
                    ValriviaMessage.ShowError(responseData[0].Message);
                    _complete = true;
                    return;
                }
                _dtData1 = RequestOlogy.GetOlogyTable(responseData);
                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
            _complete = true;
        }

        /// <summary>
        /// As async void started on a plain thread, the method returns at the first await and the
        /// thread ends; the rest runs as a continuation. Exceptions from Post are still caught by
        /// this try.
        /// </summary>
        private async void uctDownloadBook_SearchBook()
        {
            try
            {
                var parameters = new Dictionary<string, string>();
                parameters.Add("PacketID", _str1);
                parameters.Add("OlogyID", _str2);
                parameters.Add("Search", _str3);
                parameters.Add("Index", _num1.ToString());
                parameters.Add("Count", _num2.ToString());
                RequestBooks = await ApiHelper.Post<RequestBook[]>(ApiHelper.API_URL + ApiHelper.API_PACKET_SEARCHBOOKBYOLOGY, parameters);
                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
            _complete = true;
        }

        /// <summary>
        /// Follows the same pattern as the other jobs: set _submit inside the try, then _complete
        /// after the catch so the dialog closes either way.
        /// </summary>
        private void Sample()
        {
            try
            {
                _submit = true;
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
            _complete = true;
        }

        /// <summary>
        /// components owns timer1, so disposing it stops and frees the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cancel button is 10x10 pixels, and Escape on it or on the progress panel runs the
        /// cancel path.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            timer1 = new System.Windows.Forms.Timer(components);
            panel1 = new Panel();
            progressPanel1 = new ProgressPanel();
            btn_Cancel = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // timer1
            // 
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.BackColor = Color.White;
            panel1.Controls.Add(progressPanel1);
            panel1.Controls.Add(btn_Cancel);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(490, 124);
            panel1.TabIndex = 26;
            // 
            // progressPanel1
            // 
            progressPanel1.Appearance.BackColor = Color.Transparent;
            progressPanel1.Appearance.Options.UseBackColor = true;
            progressPanel1.AppearanceCaption.Font = new Font("Microsoft Sans Serif", 12F);
            progressPanel1.AppearanceCaption.Options.UseFont = true;
            progressPanel1.AppearanceDescription.Font = new Font("Microsoft Sans Serif", 8.25F);
            progressPanel1.AppearanceDescription.Options.UseFont = true;
            progressPanel1.BarAnimationElementThickness = 2;
            progressPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            progressPanel1.Caption = "Vui lòng đợi";
            progressPanel1.Description = "Đang lấy dữ liệu...";
            progressPanel1.Location = new Point(11, 11);
            progressPanel1.Name = "progressPanel1";
            progressPanel1.Size = new Size(466, 100);
            progressPanel1.TabIndex = 24;
            progressPanel1.PreviewKeyDown += new PreviewKeyDownEventHandler(progressPanel1_PreviewKeyDown);
            // 
            // btn_Cancel
            // 
            btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Cancel.Location = new Point(13, 13);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new Size(10, 10);
            btn_Cancel.TabIndex = 22;
            btn_Cancel.UseVisualStyleBackColor = true;
            btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
            btn_Cancel.KeyDown += new KeyEventHandler(btn_Cancel_KeyDown);
            // 
            // frmDataProgress
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(490, 124);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(2, 2, 2, 2);
            MaximumSize = new Size(490, 124);
            MinimumSize = new Size(490, 124);
            Name = "frmDataProgress";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "RALTARIA Reader - Data Processing";
            FormClosing += new FormClosingEventHandler(frmDataProgress_FormClosing);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

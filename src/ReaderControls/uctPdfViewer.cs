using System;
using System.Windows.Forms;
using DevExpress.XtraPdfViewer;

namespace ZalbeVex.ReaderControls
{
    /// <summary>
    /// Shows a PDF. A shelf book is opened by id with its PassKey, back on the page last read, and
    /// each page change is stored; a local file, opened with an empty id, gets neither.
    /// </summary>
    public class uctPdfViewer : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private PdfViewer pdf_Viewer;
        private string _bookId = string.Empty;
        private string _passKey = string.Empty;

        public uctPdfViewer()
        {
            InitializeComponent();
        }

        public void OpenBook(string bookId)
        {
            OpenPdfFile(Book.Book_GetByID(bookId).PdfFileLocation, bookId);
        }

        public void OpenPdfFile(string fileLocation, string bookId)
        {
            // The id is kept only after loading, so the first page shown on load is not stored over
            // the page last read.
            _bookId = string.Empty;
            _passKey = string.IsNullOrEmpty(bookId) ? string.Empty : Book.Book_GetByID(bookId).PassKey;
            pdf_Viewer.LoadDocument(fileLocation);
            _bookId = bookId;
            if (!string.IsNullOrEmpty(_bookId))
                pdf_Viewer.CurrentPageNumber = BookReading.GetReadingPage(_bookId);
        }

        private void pdf_Viewer_PasswordRequested(object sender, PdfPasswordRequestedEventArgs e)
        {
            e.Password = _passKey;
        }

        private void pdf_Viewer_CurrentPageChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_bookId))
                BookReading.InsertReading(_bookId, pdf_Viewer.CurrentPageNumber);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pdf_Viewer = new DevExpress.XtraPdfViewer.PdfViewer();
            this.SuspendLayout();
            // 
            // pdf_Viewer
            // 
            this.pdf_Viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdf_Viewer.Name = "pdf_Viewer";
            this.pdf_Viewer.TabIndex = 0;
            this.pdf_Viewer.PasswordRequested += new System.EventHandler<DevExpress.XtraPdfViewer.PdfPasswordRequestedEventArgs>(this.pdf_Viewer_PasswordRequested);
            this.pdf_Viewer.CurrentPageChanged += new System.EventHandler(this.pdf_Viewer_CurrentPageChanged);
            // 
            // uctPdfViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pdf_Viewer);
            this.Name = "uctPdfViewer";
            this.Size = new System.Drawing.Size(769, 514);
            this.ResumeLayout(false);
        }
    }
}

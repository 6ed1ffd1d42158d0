// Stand-in for DevExpress WinForms, written for this project on Windows Forms: a plain PDF viewer.
// A renderer is not rebuilt: it shows the text of the current page (read with PdfPig) and its number.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace DevExpress.XtraPdfViewer
{
    public class PdfPasswordRequestedEventArgs : EventArgs
    {
        public string Password { get; set; }
    }

    public class PdfViewer : UserControl
    {
        private readonly TextBox _page = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = Color.White };
        private readonly Label _number = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private string[] _pages = new string[0];
        private int _current;

        public event EventHandler<PdfPasswordRequestedEventArgs> PasswordRequested;
        public event EventHandler CurrentPageChanged;

        public PdfViewer()
        {
            Button previous = new Button { Text = "◀", Dock = DockStyle.Left, Width = 60 };
            Button next = new Button { Text = "▶", Dock = DockStyle.Right, Width = 60 };
            previous.Click += (s, e) => CurrentPageNumber--;
            next.Click += (s, e) => CurrentPageNumber++;
            Panel bar = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            bar.Controls.AddRange(new Control[] { _number, previous, next });
            Controls.Add(_page);
            Controls.Add(bar);
            _page.KeyDown += (s, e) => OnKeyDown(e);
        }

        public int PageCount { get { return _pages.Length; } }

        /// <summary>From 1 to PageCount; other values are brought into that range.</summary>
        public int CurrentPageNumber
        {
            get { return _current; }
            set
            {
                int page = Math.Max(Math.Min(value, _pages.Length), _pages.Length == 0 ? 0 : 1);
                if (page == _current) return;
                _current = page;
                _page.Text = _pages[page - 1];
                _number.Text = page + " / " + _pages.Length;
                CurrentPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Reads every page's text; an encrypted file asks PasswordRequested for its password.</summary>
        public void LoadDocument(string path)
        {
            PdfPasswordRequestedEventArgs password = new PdfPasswordRequestedEventArgs();
            // Raised before every open, whether or not the file is encrypted, while DevExpress
            // asks only for a protected document; no password becomes an empty one.
            PasswordRequested?.Invoke(this, password);
            using (PdfDocument document = PdfDocument.Open(path, new ParsingOptions { Password = password.Password ?? string.Empty }))
            {
                string[] pages = new string[document.NumberOfPages];
                foreach (Page page in document.GetPages())
                    pages[page.Number - 1] = string.Join(" ", page.GetWords().Select(w => w.Text));
                _pages = pages;
            }
            _current = 0;
            CurrentPageNumber = 1;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Right) CurrentPageNumber++;
            if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Left) CurrentPageNumber--;
            base.OnKeyDown(e);
        }
    }
}

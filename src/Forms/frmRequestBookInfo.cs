/*
 * Shows the details of one server book record and lets the user read a demo or download the book.
 * LoadData stores the record and packet IDs and calls GetData, which fetches the record as JSON,
 * renders it into the browser as an HTML table, and relabels the download button when a local copy
 * already exists. The demo button switches the browser between a demo link fetched from the server
 * and the rendered table, tracked by _isDemo. The download button either opens an existing local
 * copy, or asks the server for download details and then fetches the PDF asynchronously. The
 * completed handler checks the file, fetches the cover, stores a local Book record and sets
 * _submit.
 */
using System;
using System.Drawing;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using DevExpress.XtraPdfViewer;

namespace ZalbeVex.Forms
{
    public partial class frmRequestBookInfo : XtraForm
    {
        /// <summary>
        /// Server ID of the book, sent in every request and used to look for a local copy.
        /// </summary>
        private int _recordId;
        private RequestBook _book;
        /// <summary>
        /// True while the browser shows the demo page rather than the rendered details, which makes
        /// the demo button act as a way back.
        /// </summary>
        private bool _isDemo;
        /// <summary>
        /// Packet to download from; when it is empty, the download click shows a warning and sends
        /// no request.
        /// </summary>
        private string _packetId;
        /// <summary>
        /// Client for the PDF download; it is replaced on each download click and disposed when
        /// that download completes.
        /// </summary>
        private WebClient webClient;
        /// <summary>
        /// Becomes true only after a download has passed the length check and been recorded, so
        /// code holding this form can read it.
        /// </summary>
        public bool _submit;
        public frmRequestBookInfo()
        {
            _recordId = 0;
            _book = new RequestBook();
            _isDemo = false;
            _packetId = string.Empty;
            webClient = new WebClient();
            _submit = false;
            InitializeComponent();
        }

        /// <summary>
        /// Tải thông tin sách
        /// </summary>
        public void LoadData(int recordId, string packetId)
        {
            _recordId = recordId;
            _packetId = packetId;
            // GetData blocks on GetResponse, so LoadData returns only after the request and
            // rendering have finished.
            GetData();
        }

        private void GetData()
        {
            try
            {
                // The wait form goes up before the blocking request, so it stays visible while
                // GetResponse waits.
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Đang tải");
                splashScreenManager1.SetWaitFormDescription("Vui lòng chờ...");
                var sendRequest = (HttpWebRequest)WebRequest.Create(ApiHelper.API_URL + ApiHelper.API_BOOK_DETAIL + "?bookId=" + _recordId.ToString());
                // Anonymous users send the Token header with an empty value rather than leaving it
                // out.
                sendRequest.Headers.Add("Token", Authentication.IS_NOT_LOGIN ? "" : Authentication.CUSTOMER_TOKEN);
                var getResponse = sendRequest.GetResponse();
                DataContractJsonSerializer serialize = new DataContractJsonSerializer(typeof(RequestBook));
                // Disposing frees the connection, also when reading fails; Mono keeps it busy until then.
                using (getResponse) _book = serialize.ReadObject(getResponse.GetResponseStream()) as RequestBook;
                // When the server marks the response unsuccessful, the browser and button texts
                // stay as they were and the server's message is shown.
                if (!_book.Success)
                {
                    ValriviaMessage.ShowError(_book.Message);
                    CloseSplashScreen();
                    return;
                }
                DisplayBookContent();
                UpdateBookStatus();
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
            // Reached after success or a caught exception; the early-return path has already
            // closed the wait form itself.
            CloseSplashScreen();
        }

        /// <summary>
        /// Đóng màn hình chờ
        /// </summary>
        private void CloseSplashScreen()
        {
            // The visibility check lets any path call this, including when the wait form was never
            // shown.
            if (splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// Cập nhật trạng thái tải sách
        /// </summary>
        private void UpdateBookStatus()
        {
            try
            {
                // This only sets the text when a local copy exists and never resets it. An error
                // from the check is ignored and keeps the current label.
                if (Book.CheckBookExists(_recordId))
                {
                    btn_Download.Text = "Đọc sách";
                }
            }
            catch { }
        }

        /// <summary>
        /// Hiển thị thông tin sách
        /// </summary>
        private void DisplayBookContent()
        {
            try
            {
                if (!_book.Success)
                    return;
                // Builds the whole page as one string: a full-width two-column table, with 30% for
                // labels and 70% for values, and alternating row shading.
                string bookContent = "<!DOCTYPE html><html><head><style>table { border-collapse: collapse; width: 100%; }" +
                    "th, td { text-align: left; padding: 8px;font-family: Verdana;font-size: 15px;}" +
                    "tr:nth-child(even) {background-color: #f2f2f2;}</style></head>" +
                    "<body><h2>Thông tin sách</h2><div style='overflow-x:auto;'>" +
                        "<table>" +
                        "<tr><th style='width:30%'></th><th style='width:70%'></th></tr>";
                // Server strings are HTML-encoded, so markup inside them appears as text. For
                // example, a title "A<B" renders literally instead of opening a tag.
                string tableBookInfo = "<b>" + WebUtility.HtmlEncode(_book.Title) + "</b>";
                if (!string.IsNullOrEmpty(_book.Author))
                    tableBookInfo += "<br/>" + WebUtility.HtmlEncode(_book.Author);

                // The first row nests a table with the cover image on the left and the bold title
                // plus author on the right.
                bookContent += "<tr><td colspan='2'><table><tr><td style='width:200px'><img src='" + WebUtility.HtmlEncode(_book.BookCover) + "'/></td>" +
                    "<td style='vertical-align:top; padding: 15px'>" + tableBookInfo + "</td></tr></table></td></tr>";
                // Optional rows appear only for non-empty fields. A book with no publisher, for
                // example, simply has no publisher row.
                if(!string.IsNullOrEmpty( _book.Author))
                    bookContent += "<tr><td>Tác giả</td><td>" + WebUtility.HtmlEncode(_book.Author) + "</td></tr>";
                if (!string.IsNullOrEmpty(_book.AuthorMore))
                    bookContent += "<tr><td>Tác giả khác</td><td>" + WebUtility.HtmlEncode(_book.AuthorMore) + "</td></tr>";
                if (!string.IsNullOrEmpty(_book.DeweyCutter))
                    bookContent += "<tr><td>Môn loại</td><td>" + WebUtility.HtmlEncode(_book.DeweyCutter) + "</td></tr>";
                if (!string.IsNullOrEmpty(_book.PublishYear))
                    bookContent += "<tr><td>Năm xuất bản</td><td>" + WebUtility.HtmlEncode(_book.PublishYear) + "</td></tr>";
                if (!string.IsNullOrEmpty(_book.Publisher))
                    bookContent += "<tr><td>Nhà xuất bản</td><td>" + WebUtility.HtmlEncode(_book.Publisher) + "</td></tr>";
                if (!string.IsNullOrEmpty(_book.Specialization))
                    bookContent += "<tr><td>Ngành</td><td>" + WebUtility.HtmlEncode(_book.Specialization) + "</td></tr>";
                // Pages is numeric, so it needs no encoding, and it is shown only when greater
                // than zero.
                if(_book.Pages >0)
                    bookContent += "<tr><td>Số trang</td><td>" + _book.Pages.ToString() + "</td></tr>";
                if (!string.IsNullOrEmpty(_book.FileSize))
                    bookContent += "<tr><td>Dung lượng</td><td>" + WebUtility.HtmlEncode(_book.FileSize) + "</td></tr>";
                if (!string.IsNullOrEmpty(_book.Subject))
                    bookContent += "<tr><td>Chủ đề</td><td>" + WebUtility.HtmlEncode(_book.Subject) +"</td></tr>";
                if (!string.IsNullOrEmpty(_book.Sumarize))
                    bookContent += "<tr><td>Nội dung</td><td>" + WebUtility.HtmlEncode(_book.Sumarize) + "</td></tr>";
                bookContent += "</table></div></body></html>";

                // Setting DocumentText replaces whatever the browser shows, including a demo page,
                // so the demo flag and button text are reset with it.
                wbr_BookContent.DocumentText = bookContent;
                _isDemo = false;
                btn_ReadDemo.Text = "Đọc thử";
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Tải về ảnh bìa
        /// </summary>
        /// <param name="bookId">Mã ánh bìa trùng với ID sách</param>
        private void DownloadBookCover(string bookId)
        {
            try
            {
                // The image URL is built from _recordId, while the local file is named after the
                // bookId argument, so the cover is stored as bookId.jpg next to bookId.pdf.
                string imageUrl = ApiHelper.SERVER_URL + "Resources/Images/BookImages/" + _recordId.ToString() + ".jpg";
                CommonFunctions.DownloadFile(imageUrl, Path.Combine(Authentication.DOCUMENT_PATH, bookId + ".jpg"));
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        private void SaveNewBook(string bookId, RequestDownloadBook dlnBook)
        {
            try
            {
                // Combines the displayed record (_book) with the download response (dlnBook). The
                // unaccented search fields, file name, size, reading end date and the three keys
                // come from the download response.
                Book newBook = new Book()
                {
                    BookID = bookId,
                    RecordID = _book.BookID,
                    Title = _book.Title,
                    SearchTitle = dlnBook.TitleNoMark,
                    Author = _book.Author,
                    SearchAuthor = dlnBook.AuthorNoMark,
                    PublishYear = _book.PublishYear,
                    FileName = dlnBook.FileName,
                    FileSize = Convert.ToInt32(dlnBook.SizeInBytes),
                    ReadingEndDate = dlnBook.ReadingEndDate,
                    PassKey = dlnBook.PassKey,
                    PrivateKey = dlnBook.PrivateKey,
                    PublicKey = dlnBook.PublicKey
                };
                // Convert.ToInt32 above throws for a size over int.MaxValue. The catch then
                // reports it and nothing is inserted.
                Book.Book_InsertNew(newBook);
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        private void btn_ReadDemo_Click(object sender, EventArgs e)
        {
            // Does nothing until a successful record has been loaded.
            if (!_book.Success)
                return;
            try
            {
                // A second press while the demo is showing re-renders the details instead of
                // fetching the link again.
                if (_isDemo)
                    DisplayBookContent();
                else
                {
                    // The demo response is read with the RequestBook contract; only Success,
                    // Message and Link are used from it.
                    var sendRequest = (HttpWebRequest)WebRequest.Create(ApiHelper.API_URL + ApiHelper.API_BOOK_DEMO_LINK + "?bookId=" + _recordId.ToString() + "&documentType=2");
                    sendRequest.Headers.Add("Token", Authentication.IS_NOT_LOGIN ? "" : Authentication.CUSTOMER_TOKEN);
                    var getResponse = sendRequest.GetResponse();
                    DataContractJsonSerializer serialize = new DataContractJsonSerializer(typeof(RequestBook));
                    RequestBook book;
                    // Disposing frees the connection, also when reading fails; Mono keeps it busy until then.
                    using (getResponse) book = serialize.ReadObject(getResponse.GetResponseStream()) as RequestBook;
                    if (!book.Success)
                    {
                        ValriviaMessage.ShowError(book.Message);
                        return;
                    }
                    // An empty Link means there is no demo; the browser and _isDemo stay
                    // unchanged.
                    if (string.IsNullOrEmpty(book.Link))
                    {
                        ValriviaMessage.ShowWarning("Tài liệu không có bản đọc thử");
                        return;
                    }
                    wbr_BookContent.Url = new Uri(book.Link);
                    _isDemo = true;
                    btn_ReadDemo.Text = "Trở lại";
                }
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
            }
        }

        private void btn_Download_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_book.Success)
                    return;
                // Sách đã có
                if (Book.CheckBookExists(_recordId))
                {
                    // An existing local copy is opened through the main form, and this dialog
                    // closes without contacting the server.
                    frmMain.me.OpenBook(_recordId);
                    this.Close();
                    return;
                }
                if(string.IsNullOrEmpty(_packetId))
                {
                    ValriviaMessage.ShowWarning("Vui lòng chọn sách trong gói để tải!");
                    return;
                }
                string requestUrl = ApiHelper.API_URL + ApiHelper.API_PACKET_DOWNLOADBOOK + "?packetId=" + _packetId + "&recordId=" + _recordId.ToString() + "&documentType=1";
                var sendRequest = (HttpWebRequest)WebRequest.Create(requestUrl);
                sendRequest.Headers.Add("Token", Authentication.IS_NOT_LOGIN ? "" : Authentication.CUSTOMER_TOKEN);
                var getResponse = sendRequest.GetResponse();
                DataContractJsonSerializer serialize = new DataContractJsonSerializer(typeof(RequestDownloadBook));
                RequestDownloadBook dlnBook;
                // Disposing frees the connection, also when reading fails; Mono keeps it busy until then.
                using (getResponse) dlnBook = serialize.ReadObject(getResponse.GetResponseStream()) as RequestDownloadBook;
                if (!dlnBook.Success)
                {
                    ValriviaMessage.ShowError(dlnBook.Message);
                    return;
                }
                // The local ID comes from the current time. It names both the PDF and cover files
                // and the new Book record, separate from the server record ID.
                string bookId = CommonFunctions.GetIDByDate(DateTime.Now);
                string bookUrl = ApiHelper.BOOK_DOWNLOAD_LINK + dlnBook.FileName + ".pdf";
                string fileLocation = Path.Combine(Authentication.DOCUMENT_PATH, bookId + ".pdf");
                // The wait form appears only after the server has approved the download; the
                // progress handler then fills its description with percentages.
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Đang tải về...");
                // Because a fresh client is created, handlers attached on an earlier click are not
                // on it, and this completion sees only this click's bookId and file location.
                webClient.Dispose();
                webClient = new WebClient();
                webClient.DownloadProgressChanged += WebClient_DownloadProgressChanged;
                // The PDF download runs asynchronously, so the cover download, the local record
                // and the status update wait for it in the completed handler, which also closes
                // the wait form.
                webClient.DownloadFileCompleted += (s, ev) => WebClient_DownloadFileCompleted(ev, fileLocation, bookId, dlnBook);
                webClient.DownloadFileAsync(new Uri(bookUrl), fileLocation);
            }
            catch (Exception ex)
            {
                ValriviaMessage.ShowError(ex.Message);
                // The visibility check in CloseSplashScreen covers failures that happen before
                // ShowWaitForm was reached.
                CloseSplashScreen();
            }
        }

        private void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Shows text such as "42%". If updating the wait form throws, it is closed instead
                // of letting the exception leave the event.
                splashScreenManager1.SetWaitFormDescription(e.ProgressPercentage.ToString() + "%");
            }
            catch
            {
                CloseSplashScreen();
            }
        }

        private void WebClient_DownloadFileCompleted(System.ComponentModel.AsyncCompletedEventArgs e, string fileLocation, string bookId, RequestDownloadBook dlnBook)
        {
            // The wait form is closed on every outcome, before any message is shown.
            CloseSplashScreen();
            // Mono ends a download that was cut short without an error, so the file is also held
            // against the length the server announced.
            string length = webClient.ResponseHeaders?[HttpResponseHeader.ContentLength];
            // The lengths are compared as strings. A header of 1048576 with a 524288-byte file
            // marks the download as cut. The check is skipped when there is no Content-Length
            // header or when an error is already reported.
            bool cut = e.Error == null && length != null && new FileInfo(fileLocation).Length.ToString() != length;
            webClient.Dispose();
            // A failed download records nothing and leaves no partial file.
            if (e.Error != null || cut)
            {
                if (File.Exists(fileLocation)) File.Delete(fileLocation);
                ValriviaMessage.ShowError(cut ? "Tải về bị gián đoạn" : e.Error.Message);
                return;
            }
            // These steps run in this order, and each catches its own errors, so a failed cover
            // download still lets the record be saved.
            DownloadBookCover(bookId);
            SaveNewBook(bookId, dlnBook);
            UpdateBookStatus();
            // Success is reported in green through the main form's message area.
            frmMain.me.UpdateMessage("Tải thành công " + _book.Title, Color.Green);
            _submit = true;
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Escape with no modifier keys closes the form while the browser has focus; Shift+Escape
        /// and other combinations are ignored.
        /// </summary>
        private void wbr_BookContent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape)
                btn_Close_Click(null, null);
        }

        /// <summary>
        /// The same Escape rule applies for all three buttons, which share this handler.
        /// </summary>
        private void TestKey(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape)
                btn_Close_Click(null, null);
        }
    }
}

// Stand-in for the book service, written for this project: answers the reader's requests in JSON from
// data/library.json, and serves the PDFs, cover and photo placeholders and the help page in data/.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ReaderServer
{
    public class BookService
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataDir;
        private readonly JObject _data;

        public BookService(string url, string dataDir)
        {
            Url = url.EndsWith("/") ? url : url + "/";
            _dataDir = dataDir;
            _data = JObject.Parse(System.IO.File.ReadAllText(Path.Combine(dataDir, "library.json")));
            _listener.Prefixes.Add(Url);
        }

        public string Url { get; }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                HttpListenerRequest request = context.Request;
                string path = request.Url.AbsolutePath.TrimStart('/');
                JObject customer = CustomerOfToken(request.Headers["Token"]);
                string query(string name) => request.QueryString[name] ?? string.Empty;
                switch (path)
                {
                    case "NormeTor/Customer/Login":
                        using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                            Json(context, Login(JObject.Parse(reader.ReadToEnd())));
                        return;
                    case "NormeTor/Packet/GetByCustomer":
                        Json(context, customer == null ? Failure("Phiên đăng nhập không hợp lệ", true) : Packets(customer));
                        return;
                    case "NormeTor/Packet/GetOlogy":
                        Json(context, Ologies(query("packetId")));
                        return;
                    case "NormeTor/Packet/SearchBookByOlogy":
                        using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                            Json(context, customer == null ? Failure("Phiên đăng nhập không hợp lệ", true) : Search(JObject.Parse(reader.ReadToEnd())));
                        return;
                    case "NormeTor/Book/Detail":
                        Json(context, Detail(query("bookId")));
                        return;
                    case "NormeTor/Book/DemoLink":
                        Json(context, DemoLink(query("bookId")));
                        return;
                    case "NormeTor/Packet/DownloadBook":
                        Json(context, Download(customer, query("packetId"), query("recordId")));
                        return;
                    case "help/pc/index.html":
                        File(context, "help.html", "text/html; charset=utf-8");
                        return;
                }
                if (path.StartsWith("Files/") && path.EndsWith(".pdf"))
                    File(context, Path.Combine("Files", Path.GetFileName(path)), "application/pdf");
                else if (path.StartsWith("Resources/Images/BookImages/") && Book(Path.GetFileNameWithoutExtension(path)) != null)
                    File(context, "cover.jpg", "image/jpeg");
                else if (path.StartsWith("Resources/Images/Customers/") && Customers.Any(c => (string)c["CustomerID"] == Path.GetFileNameWithoutExtension(path)))
                    File(context, "photo.jpg", "image/jpeg");
                else
                    Status(context, 404);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                Status(context, 500);
            }
        }

        #region Answers

        private JToken Login(JObject form)
        {
            string device = (string)form["devicenumber"];
            if (string.IsNullOrEmpty(device))
                return Failure("Thiếu mã thiết bị", false);
            JObject customer;
            if ((string)form["authenticationtype"] == "email-sso")
            {
                string email = (string)form["email"] ?? string.Empty, type = (string)form["type"] ?? string.Empty;
                if ((string)form["verify"] != Md5((string)_data["verifyCode"] + email + type))
                    return Failure("Mã xác thực không đúng", false);
                customer = (JObject)Customers.FirstOrDefault(c => string.Equals((string)c["Email"], email, StringComparison.OrdinalIgnoreCase) && (string)c["Type"] == type);
                if (customer == null)
                    return Failure("Tài khoản " + email + " không có trong thư viện", false);
            }
            else
            {
                customer = (JObject)Customers.FirstOrDefault(c => (string)c["Type"] == "KH" && (string)c["Login"] == (string)form["login"]);
                if (customer == null || (string)customer["Password"] != (string)form["password"])
                    return Failure("Sai tài khoản hoặc mật khẩu", false);
            }
            string id = (string)customer["CustomerID"];
            return new JObject
            {
                ["Success"] = true,
                ["CustomerID"] = id,
                ["Login"] = customer["Login"],
                ["CustomerName"] = customer["CustomerName"],
                ["Email"] = customer["Email"],
                ["Token"] = id + "." + Md5((string)_data["tokenSecret"] + id),
                ["CustomerPhotoUrl"] = Url + "Resources/Images/Customers/" + id + ".jpg",
                ["Message"] = "Đăng nhập thành công",
            };
        }

        private JToken Packets(JObject customer)
        {
            JObject[] packets = customer["Packets"].Select(id => Packet((string)id)).ToArray();
            return new JArray(packets.Select((p, i) => new JObject
            {
                ["Success"] = true,
                ["RowNumber"] = i + 1,
                ["PacketID"] = p["PacketID"],
                ["PacketName"] = p["PacketName"],
                ["Descriptions"] = p["Descriptions"],
                ["Price"] = p["Price"],
                ["NumberOfBooks"] = p["Books"].Count(),
                ["IsHave"] = true,
                ["PacketCover"] = string.Empty,
                ["TotalPackets"] = packets.Length,
            }));
        }

        private JToken Ologies(string packetId)
        {
            JObject packet = Packet(packetId);
            if (packet == null)
                return Failure("Không tìm thấy gói " + packetId, true);
            JObject[] books = packet["Books"].Select(id => Book((string)id)).ToArray();
            return new JArray(books.GroupBy(b => (string)b["OlogyID"]).Select(g => new JObject
            {
                ["Success"] = true,
                ["OlogyID"] = g.Key,
                ["OlogyName"] = _data["ologies"][g.Key],
                ["TotalBooks"] = g.Count(),
            }));
        }

        /// <summary>The packet's books of the field whose title or author holds the text, marks ignored.</summary>
        private JToken Search(JObject form)
        {
            JObject packet = Packet((string)form["PacketID"]);
            if (packet == null)
                return Failure("Không tìm thấy gói " + (string)form["PacketID"], true);
            string ology = (string)form["OlogyID"], text = NoMark((string)form["Search"] ?? string.Empty);
            JObject[] found = packet["Books"].Select(id => Book((string)id))
                .Where(b => ology == "ALL" || (string)b["OlogyID"] == ology)
                .Where(b => NoMark((string)b["Title"]).Contains(text) || NoMark((string)b["Author"]).Contains(text))
                .ToArray();
            int index = int.Parse((string)form["Index"], CultureInfo.InvariantCulture), count = int.Parse((string)form["Count"], CultureInfo.InvariantCulture);
            return new JArray(found.Skip(index).Take(count).Select((b, i) => new JObject
            {
                ["Success"] = true,
                ["RowNumber"] = index + i + 1,
                ["BookID"] = b["BookID"],
                ["Title"] = b["Title"],
                ["Author"] = b["Author"],
                ["PublishYear"] = b["PublishYear"],
                ["Pages"] = b["Pages"],
                ["BookCover"] = Cover(b),
                ["TotalBooks"] = found.Length,
            }));
        }

        private JToken Detail(string bookId)
        {
            JObject book = Book(bookId);
            if (book == null)
                return Failure("Không tìm thấy sách " + bookId, false);
            JObject detail = new JObject { ["Success"] = true };
            foreach (string name in new[] { "BookID", "Title", "Author", "AuthorMore", "DeweyCutter", "PublishYear", "Publisher", "Specialization", "Sumarize", "Subject", "Pages" })
                detail[name] = book[name];
            detail["FileSize"] = (PdfLength(book) / 1024.0).ToString("0.0", CultureInfo.InvariantCulture) + " KB";
            detail["BookCover"] = Cover(book);
            return detail;
        }

        private JToken DemoLink(string bookId)
        {
            JObject book = Book(bookId);
            if (book == null)
                return Failure("Không tìm thấy sách " + bookId, false);
            string demo = (string)book["Demo"];
            return new JObject { ["Success"] = true, ["Link"] = string.IsNullOrEmpty(demo) ? null : Url + "Files/" + demo + ".pdf" };
        }

        /// <summary>Only for a packet of the token's customer that holds the book.</summary>
        private JToken Download(JObject customer, string packetId, string recordId)
        {
            if (customer == null)
                return Failure("Phiên đăng nhập không hợp lệ", false);
            JObject packet = customer["Packets"].Any(id => (string)id == packetId) ? Packet(packetId) : null;
            if (packet == null || !packet["Books"].Any(id => (string)id == recordId))
                return Failure("Sách không có trong gói của bạn", false);
            JObject book = Book(recordId);
            return new JObject
            {
                ["Success"] = true,
                ["FileName"] = book["FileName"],
                ["SizeInBytes"] = PdfLength(book).ToString(CultureInfo.InvariantCulture),
                ["PublicKey"] = book["PublicKey"],
                ["PassKey"] = book["PassKey"],
                ["PrivateKey"] = book["PrivateKey"],
                ["DocKey"] = book["BookID"],
                ["ReadingEndDate"] = book["ReadingEndDate"],
                ["TitleNoMark"] = NoMark((string)book["Title"]),
                ["AuthorNoMark"] = NoMark((string)book["Author"]),
            };
        }

        /// <summary>The error reply: an object, or for the list requests a list of one.</summary>
        private static JToken Failure(string message, bool asList)
        {
            JObject failure = new JObject { ["Success"] = false, ["Message"] = message };
            return asList ? (JToken)new JArray(failure) : failure;
        }

        #endregion

        #region Data

        private JArray Customers { get { return (JArray)_data["customers"]; } }

        private JObject Packet(string packetId)
        {
            return _data["packets"].Cast<JObject>().FirstOrDefault(p => (string)p["PacketID"] == packetId);
        }

        private JObject Book(string bookId)
        {
            return _data["books"].Cast<JObject>().FirstOrDefault(b => (string)b["BookID"] == bookId);
        }

        private JObject CustomerOfToken(string token)
        {
            string id = (token ?? string.Empty).Split('.')[0];
            return Customers.Cast<JObject>().FirstOrDefault(c => (string)c["CustomerID"] == id && token == id + "." + Md5((string)_data["tokenSecret"] + id));
        }

        private string Cover(JObject book)
        {
            return Url + "Resources/Images/BookImages/" + (string)book["BookID"] + ".jpg";
        }

        private long PdfLength(JObject book)
        {
            return new FileInfo(Path.Combine(_dataDir, "Files", (string)book["FileName"] + ".pdf")).Length;
        }

        /// <summary>Upper-case hex MD5 of the UTF-8 text, as the reader computes it.</summary>
        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
        }

        /// <summary>Lower case without Vietnamese marks: "Đức" gives "duc".</summary>
        public static string NoMark(string text)
        {
            string decomposed = (text ?? string.Empty).Replace('đ', 'd').Replace('Đ', 'D').Normalize(NormalizationForm.FormD);
            return new string(decomposed.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).ToLowerInvariant();
        }

        #endregion

        #region Replies

        private static void Json(HttpListenerContext context, JToken body)
        {
            Send(context, Encoding.UTF8.GetBytes(body.ToString(Formatting.None)), "application/json; charset=utf-8");
        }

        private void File(HttpListenerContext context, string name, string contentType)
        {
            string path = Path.Combine(_dataDir, name);
            if (System.IO.File.Exists(path)) Send(context, System.IO.File.ReadAllBytes(path), contentType); else Status(context, 404);
        }

        private static void Send(HttpListenerContext context, byte[] body, string contentType)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static void Status(HttpListenerContext context, int status)
        {
            context.Response.StatusCode = status;
            context.Response.Close();
        }

        #endregion
    }
}

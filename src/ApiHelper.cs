/*
 * Holds the server address, the relative API paths and one generic helper that posts an object as
 * JSON to an endpoint, adds the customer's token from Authentication, and deserializes the JSON
 * reply into the requested type.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace ZalbeVex
{
    public class ApiHelper
    {
        #region Constants
        public static string SERVER_URL = Properties.Settings.Default.ServerUrl;
        public static string API_URL = Properties.Settings.Default.ServerUrl;
        /// <summary>
        /// Base for file links: the configured server URL followed by Files/.
        /// </summary>
        public static string BOOK_DOWNLOAD_LINK = Properties.Settings.Default.ServerUrl + "Files/";
        /// <summary>
        /// The API_* values are relative paths and only become a request URL once joined to a base
        /// such as API_URL, because the HttpClient in Post has no base address.
        /// </summary>
        public static string API_CUSTOMER_LOGIN = "NormeTor/Customer/Login";
        public static string API_PACKET_GETBYCUSTOMER = "NormeTor/Packet/GetByCustomer";
        public static string API_PACKET_GETOLOGY = "NormeTor/Packet/GetOlogy";
        public static string API_PACKET_SEARCHBOOKBYOLOGY = "NormeTor/Packet/SearchBookByOlogy";
        public static string API_PACKET_DOWNLOADBOOK = "NormeTor/Packet/DownloadBook";
        public static string API_BOOK_DETAIL = "NormeTor/Book/Detail";
        public static string API_BOOK_NEWBOOKS = "NormeTor/Book/NewBooks";
        public static string API_BOOK_DEMO_LINK = "NormeTor/Book/DemoLink";
        #endregion

        #region Public Method
        /// <summary>
        /// Gửi dữ liệu lên Server và lấy dữ liệu trả về
        /// </summary>
        /// <typeparam name="T">Kiểu dữ liệu trả về</typeparam>
        /// <param name="endpoint">Endpoint</param>
        /// <param name="data">Dữ liệu gửi đi</param>
        /// <returns>Dữ liệu trả về</returns>
        public static async Task<T> Post<T>(string endpoint, object data)
        {
            using (var client = new HttpClient())
            {
                StringContent content = new StringContent(JsonConvert.SerializeObject(data));
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                // The Token header is always sent: it is an empty string while IS_NOT_LOGIN is
                // set, and the stored customer token otherwise.
                content.Headers.Add("Token", Authentication.IS_NOT_LOGIN ? "" : Authentication.CUSTOMER_TOKEN);

                var httpResponse = await client.PostAsync(endpoint, content);
                string result = await httpResponse.Content.ReadAsStringAsync();

                // The body is parsed whatever the HTTP status code, and the deserialization runs
                // on a thread-pool task.
                return await Task.Run(() => JsonConvert.DeserializeObject<T>(result));
            }
        }
        #endregion
    }
}

/*
 * Holds static sign-in configuration strings for two identity setups and exposes read-only values
 * about the current session and machine. The current customer is found on every access by reading
 * the Customers table and taking the first row whose IsActive is 1, and login state and token are
 * derived from that lookup. The device number is a fixed prefix followed by an MD5 hash of a disk
 * description read through WMI. The document folder is created under the startup path on demand.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;

namespace ZalbeVex
{
    public class Authentication
    {
        #region AAD Const.

        public static string AAD_Tenant = "tenant.example";
        public static string AAD_CLIENTID = "YOUR_AAD_CLIENT_ID";
        public static string AAD_AADInstance = "https://login.microsoftonline.com/{0}";
        public static string AAD_RedirectUri = "zalbevex://authen";
        public static string AAD_TodoListResourceId = "https://graph.microsoft.com/";
        public static string AAD_TodoListBaseAddress = "https://localhost:44321/";

        #endregion AAD Const.


        #region TFS Const.

        public static string TFS_Authority = "https://sso.example/adfs/";
        public static string TFS_ClientId = "YOUR_TFS_CLIENT_ID";
        public static string TFS_RedirectUri = "https://ToDoListClient";
        public static string TFS_TodoListResourceId = "https://localhost:44321/";

        #endregion TFS Const.

        #region Static Variables.

        public static Customer CUSTOMER
        {
            get
            {
                // Each read of CUSTOMER calls GetTable again, so IS_NOT_LOGIN and CUSTOMER_TOKEN
                // each repeat the lookup; with no active row a new Customer is returned rather
                // than null.
                DataTable dtLogin = ReaderDataSource.GetTable(DataTableName.Customers);
                DataRow[] drLogins = dtLogin.Select("IsActive=1");
                // When several rows have IsActive=1, only the first one Select returns is used.
                return drLogins.Length == 0 ? new Customer() : new Customer(drLogins[0]);
            }
        }

        public static bool IS_NOT_LOGIN
        {
            get
            {
                // Login state is whatever IsNew reports on the Customer built above, so it depends
                // on whether an active row existed.
                return CUSTOMER.IsNew;
            }
        }

        public static string CUSTOMER_TOKEN
        {
            get
            {
                return CUSTOMER.Token;
            }
        }

        public static string DEVICE_NUMBER
        {
            get
            {
                // The prefix is always present, so if the disk query returns an empty string every
                // such machine gets the same device number.
                return "89893902784393489" + CommonFunctions.EncodeMD5(GetHardwareIDNoEncrypt());
            }
        }

        public static string ACCOUNTTYPE_STUDENT
        {
            get
            {
                return "SV";
            }
        }

        public static string ACCOUNTTYPE_PROFESSOR
        {
            get
            {
                return "GV";
            }
        }

        #region Đường dẫn lưu tài liệu xuống máy khách.

        public static string DOCUMENT_PATH
        {
            get
            {
                string strPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Documents");
                // Creating the folder inside the getter lets callers write to the returned path
                // without checking it, at the cost of a disk check on each access.
                if (!System.IO.Directory.Exists(strPath)) System.IO.Directory.CreateDirectory(strPath);
                return strPath;
            }
        }

        #endregion Đường dẫn lưu tài liệu xuống máy khách.





        #region Get Hardware ID


        /// <summary>
        /// Queries WMI for disk drives, takes the one whose Index is 0 and joins its Model,
        /// InterfaceType and SerialNumber with fixed separator strings. Any exception is swallowed,
        /// so the result is empty when no drive matches or WMI fails, and partly built if a later
        /// property throws.
        /// </summary>
        private static string GetHardwareIDNoEncrypt()
        {
            string result = string.Empty;
            try
            {
                System.Management.ManagementObjectSearcher m = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                System.Management.ManagementObjectCollection mn = m.Get();
                foreach (System.Management.ManagementObject dwe in mn)
                {
                    // A null Index makes ToString throw, which ends the whole loop through the
                    // catch.
                    if (dwe["Index"].ToString() == "0")
                    {
                        result = dwe["Model"].ToString() + (new String[] { "&HHA" + "" + "$" })[0];
                        result += dwe["InterfaceType"].ToString();
                        result += (new String[] { "JHJA" + "%@@" + "5573s" + "QW$" })[0] + dwe["SerialNumber"].ToString();
                        break;
                    }
                }
            }
            catch { }
            return result;
        }

        #endregion Get Hardware ID

        #endregion Static Variables.


        /// <summary>
        /// Secret Key each WebPage
        /// </summary>
        public static string Verify_Email_Code
        {
            get
            {
                return "YOUR_VERIFY_EMAIL_CODE";
            }
        }
    }
}

/*
 * Holds the one signed-in customer, kept as a row in the Customers table of the shared
 * ReaderDataSource data set. SaveLogin replaces any row already there with one built from a login
 * request, then writes the whole data set to disk. Logout empties the table and writes again. The
 * DataRow constructor reads a row back, copying only the columns that the row's table actually
 * has.
 */
using System;
using System.Linq;
using System.Data;

namespace ZalbeVex
{
    public class Customer
    {
        public string CustomerID { get; set; }
        public string Login { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhotoUrl { get; set; }
        public string Email { get; set; }
        public string Token { get; set; }

        public string SortBook { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// A customer counts as new when CustomerID is null or empty, as with one made by the
        /// parameterless constructor.
        /// </summary>
        public bool IsNew
        {
            get { return string.IsNullOrEmpty(CustomerID); }
        }

        public Customer()
        {

        }

        /// <summary>
        /// A property is set only if the row's table has that column, so other properties stay
        /// null, or false for IsActive. Values go through ToString, so a DBNull cell becomes an
        /// empty string.
        /// </summary>
        public Customer(DataRow dr)
        {
            DataColumnCollection cols = dr.Table.Columns;
            if (cols.Contains("CustomerID"))
                CustomerID = dr["CustomerID"].ToString();
            if (cols.Contains("Login"))
                Login = dr["Login"].ToString();
            if (cols.Contains("CustomerName"))
                CustomerName = dr["CustomerName"].ToString();
            if (cols.Contains("CustomerPhotoUrl"))
                CustomerPhotoUrl = dr["CustomerPhotoUrl"].ToString();
            if (cols.Contains("Email"))
                Email = dr["Email"].ToString();
            if (cols.Contains("Token"))
                Token = dr["Token"].ToString();
            if (cols.Contains("SortBook"))
                SortBook = dr["SortBook"].ToString();
            // The stored bool prints as "True" or "False", so lowering the text and comparing it
            // with "true" recovers the value.
            if (cols.Contains("IsActive"))
                IsActive = dr["IsActive"].ToString().ToLower() == "true";
        }

        public static void SaveLogin(RequestCustomerLogin cus)
        {
            DataTable tbl = ReaderDataSource.GetTable(DataTableName.Customers);
            // Clearing first keeps the table to a single row, so the latest login replaces any
            // earlier one.
            tbl.Rows.Clear();

            DataRow drLogin = tbl.NewRow();
            drLogin["CustomerID"] = cus.CustomerID;
            drLogin["Login"] = cus.Login;
            drLogin["CustomerName"] = cus.CustomerName;
            drLogin["CustomerPhotoUrl"] = cus.CustomerPhotoUrl;
            drLogin["Email"] = cus.Email;
            drLogin["Token"] = cus.Token;
            // SortBook starts as "NEW" and IsActive as true, whatever the request carries.
            drLogin["SortBook"] = "NEW";
            drLogin["IsActive"] = true;
            tbl.Rows.Add(drLogin);

            // The row is committed before SaveDataFile writes every table, not just Customers.
            tbl.AcceptChanges();

            ReaderDataSource.SaveDataFile();
        }

        public static void Logout()
        {
            // Only customer rows are removed; books, readings and settings are saved unchanged.
            ReaderDataSource.GetTable(DataTableName.Customers).Rows.Clear();
            ReaderDataSource.GetTable(DataTableName.Customers).AcceptChanges();
            ReaderDataSource.SaveDataFile();
        }
    }
}

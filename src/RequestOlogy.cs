/*
 * A data holder for an ology and its book list, with a static helper that flattens an array of
 * ologies into a two-column string DataTable of IDs and names.
 */
using System.Collections.Generic;
using System.Data;

namespace ZalbeVex
{
	public class RequestOlogy
	{
		public RequestOlogy()
		{
		}

		/// <summary>
		/// A null array or a null element throws inside the try and is swallowed, so the table
		/// comes back with whatever rows were already added, possibly none.
		/// </summary>
		public static DataTable GetOlogyTable(RequestOlogy[] ologies)
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("OlogyID", typeof(string));
			dataTable.Columns.Add("OlogyName", typeof(string));
			try
			{
				foreach (RequestOlogy requestOlogy in ologies)
				{
					dataTable.Rows.Add(new object[]
					{
						requestOlogy.OlogyID,
						requestOlogy.OlogyName
					});
				}
			}
			catch
			{
			}
			return dataTable;
		}

		public bool Success
		{
			get;
			set;
		}

		public string OlogyID
		{
			get;
			set;
		}

		public string OlogyName
		{
			get;
			set;
		}

		public int TotalBooks
		{
			get;
			set;
		}

		public List<Book> ListBooks
		{
			get;
			set;
		}

		public string Message
		{
			get;
			set;
		}
	}
}

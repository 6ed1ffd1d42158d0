/*
 * A data holder for a packet, with a static helper that turns a packet array into a nine-column
 * DataTable holding one row per packet. The success flag, message and book list are left out of
 * the table.
 */
using System.Collections.Generic;
using System.Data;

namespace ZalbeVex
{
	public class RequestPacket
	{
		public RequestPacket()
		{
		}

		/// <summary>
		/// A null array or a null element throws inside the try and is swallowed, so the table
		/// comes back with whatever rows were already added.
		/// </summary>
		public static DataTable GetPacketTable(RequestPacket[] packets)
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("RowNumber", typeof(int));
			dataTable.Columns.Add("PacketID", typeof(string));
			dataTable.Columns.Add("PacketName", typeof(string));
			dataTable.Columns.Add("Descriptions", typeof(string));
			dataTable.Columns.Add("Price", typeof(int));
			dataTable.Columns.Add("NumberOfBooks", typeof(int));
			dataTable.Columns.Add("IsHave", typeof(bool));
			dataTable.Columns.Add("PacketCover", typeof(string));
			dataTable.Columns.Add("TotalPackets", typeof(int));
			try
			{
				foreach (RequestPacket requestPacket in packets)
				{
					// Values are placed by position, so this array's order must match the column
					// order above. Adding a column means inserting its value at the same index.
					dataTable.Rows.Add(new object[]
					{
						requestPacket.RowNumber,
						requestPacket.PacketID,
						requestPacket.PacketName,
						requestPacket.Descriptions,
						requestPacket.Price,
						requestPacket.NumberOfBooks,
						requestPacket.IsHave,
						requestPacket.PacketCover,
						requestPacket.TotalPackets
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

		public int RowNumber
		{
			get;
			set;
		}

		public string PacketID
		{
			get;
			set;
		}

		public string PacketName
		{
			get;
			set;
		}

		public string Descriptions
		{
			get;
			set;
		}

		public int Price
		{
			get;
			set;
		}

		public int NumberOfBooks
		{
			get;
			set;
		}

		public bool IsHave
		{
			get;
			set;
		}

		public string PacketCover
		{
			get;
			set;
		}

		public List<RequestBook> ListBooks
		{
			get;
			set;
		}

		public int TotalPackets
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

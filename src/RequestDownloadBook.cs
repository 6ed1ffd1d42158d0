/*
 * A data holder for a book download result. It carries a success flag and a message, the file name
 * and its size (kept as a string), three key strings, an integer document key, a reading end date,
 * and the title and author without marks.
 */
namespace ZalbeVex
{
	public class RequestDownloadBook
	{
		public RequestDownloadBook()
		{
		}

		public bool Success
		{
			get;
			set;
		}

		public string FileName
		{
			get;
			set;
		}

		public string SizeInBytes
		{
			get;
			set;
		}

		public string PublicKey
		{
			get;
			set;
		}

		public string PassKey
		{
			get;
			set;
		}

		public string PrivateKey
		{
			get;
			set;
		}

		public int DocKey
		{
			get;
			set;
		}

		public string ReadingEndDate
		{
			get;
			set;
		}

		public string TitleNoMark
		{
			get;
			set;
		}

		public string AuthorNoMark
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

/*
 * A data holder for a customer login result. It carries a success flag and a message, plus the
 * customer's ID, login, name, email, token, photo link and agent ID, all as settable properties.
 */
namespace ZalbeVex
{
	public class RequestCustomerLogin
	{
		public RequestCustomerLogin()
		{
		}

		public bool Success
		{
			get;
			set;
		}

		public string CustomerID
		{
			get;
			set;
		}

		public string Login
		{
			get;
			set;
		}

		public string CustomerName
		{
			get;
			set;
		}

		public string Email
		{
			get;
			set;
		}

		public string Token
		{
			get;
			set;
		}

		public string CustomerPhotoUrl
		{
			get;
			set;
		}

		public string Message
		{
			get;
			set;
		}

		public string AgentID
		{
			get;
			set;
		}
	}
}

using System.IO;
using System.Text;
using EnterpriseDT.Net.Ftp;

namespace EnterpriseDT.Net.FtpServer.Extensions.Gateway.GatewayClient
{
	/// <summary>
	/// A login on one of the gateway's back-end servers, over the connection settings the
	/// gateway configuration holds for it (a saved SecureFTPConnection). The connection of a
	/// successful login stays open for the authenticator that persists it, until that
	/// authenticator releases it.
	/// </summary>
	public class GatewaySession
	{
		private readonly SecureFTPConnection connection = new SecureFTPConnection();
		private GatewayAuthenticator owner;

		public GatewaySession(string connectionSettings)
		{
			connection.Load(new MemoryStream(Encoding.UTF8.GetBytes(connectionSettings)));
		}

		public string UserName
		{
			get { return connection.UserName; }
			set { connection.UserName = value; }
		}

		public string Password
		{
			get { return connection.Password; }
			set { connection.Password = value; }
		}

		/// <summary>
		/// Logs in to the back-end server with UserName and Password; throws when it refuses them.
		/// </summary>
		public void AuthenticateUser()
		{
			connection.Connect();
		}

		public void PersistConnection(GatewayAuthenticator authenticator)
		{
			owner = authenticator;
		}

		/// <summary>
		/// Closes the connection if the authenticator is the one that persisted it.
		/// </summary>
		public void ReleaseConnection(GatewayAuthenticator authenticator)
		{
			if (owner != authenticator)
				return;
			owner = null;
			connection.Close();
		}

		public override string ToString()
		{
			return connection.ToString();
		}
	}
}

using System.Net.Security;

namespace EnterpriseDT.Mentalis.Security.Ssl.Sockets
{
	/// <summary>
	/// The secure stream whose peer certificate is being verified.
	/// </summary>
	public class SecureSocket
	{
		private readonly SslStream stream;

		public SecureSocket(SslStream stream)
		{
			this.stream = stream;
		}

		public SslStream Stream
		{
			get { return stream; }
		}
	}
}

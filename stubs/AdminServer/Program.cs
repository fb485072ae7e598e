// Stand-in for the administered file-transfer server, which can't be had here: a plain FTP
// server on 127.0.0.1 that serves a data folder, with /Admin as its admin area, and its public
// site on the next port.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace AdminServer
{
	internal static class Program
	{
		/// <summary>
		/// AdminServer.exe PORT DATAFOLDER ADMINUSER ADMINPASSWORD [CERTIFICATE.pfx [PFXPASSWORD]]
		/// </summary>
		private static int Main(string[] args)
		{
			if (args.Length < 4)
			{
				Console.Error.WriteLine("usage: AdminServer PORT DATAFOLDER ADMINUSER ADMINPASSWORD [CERTIFICATE.pfx [PFXPASSWORD]]");
				return 2;
			}
			FtpServer server = new FtpServer(Path.GetFullPath(args[1]), args[2], args[3]);
			if (args.Length > 4)
				server.Certificate = new X509Certificate2(args[4], args.Length > 5 ? args[5] : "");
			int port = int.Parse(args[0]);
			new Administration(server, args[2], args[3], port + 1);
			server.Start(port);
			Console.WriteLine("Listening on 127.0.0.1:" + server.Port + ", serving " + server.Root);
			server.Wait();
			return 0;
		}
	}
}

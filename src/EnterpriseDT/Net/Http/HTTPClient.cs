using System;
using System.IO;
using System.Net;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Proxy;

namespace EnterpriseDT.Net.Http
{
	/// <summary>
	/// Downloads files over HTTP (HttpWebRequest); RemoteHost is the server or a base URL.
	/// Only downloads and the size and date of a file are available.
	/// </summary>
	public class HTTPClient : FileTransferClient
	{
		private bool connected;

		public override bool IsConnected
		{
			get { return connected; }
		}

		public override void Connect()
		{
			if (RemoteHost == null)
				throw new FTPException("RemoteHost not set.");
			connected = true;
		}

		public override void Quit()
		{
			connected = false;
		}

		public override void QuitImmediately()
		{
			connected = false;
		}

		private Uri GetUri(string path)
		{
			string host = RemoteHost.Contains("://") ? RemoteHost : "http://" + RemoteHost;
			UriBuilder builder = new UriBuilder(host);
			if (ControlPort > 0 && !RemoteHost.Contains("://"))
				builder.Port = ControlPort;
			return new Uri(builder.Uri, path ?? "");
		}

		private HttpWebResponse Request(string method, string path)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(GetUri(path));
			request.Method = method;
			if (Timeout > 0)
				request.Timeout = request.ReadWriteTimeout = Timeout;
			if (ProxySettings != null && ProxySettings.ProxyType == ProxyType.Http)
				request.Proxy = new WebProxy(ProxySettings.ProxyAddress, ProxySettings.ProxyPort);
			try
			{
				return (HttpWebResponse)request.GetResponse();
			}
			catch (WebException ex)
			{
				HttpWebResponse response = ex.Response as HttpWebResponse;
				if (response != null)
					throw new FTPException((int)response.StatusCode + " " + response.StatusDescription, ex);
				throw new FTPException(ex.Message, ex);
			}
		}

		public override void Get(Stream destination, string remoteFile)
		{
			using (HttpWebResponse response = Request("GET", remoteFile))
			using (Stream body = response.GetResponseStream())
				Copy(body, destination, remoteFile);
		}

		public override long Size(string remoteFile)
		{
			using (HttpWebResponse response = Request("HEAD", remoteFile))
				return response.ContentLength;
		}

		public override DateTime ModTime(string remoteFile)
		{
			using (HttpWebResponse response = Request("HEAD", remoteFile))
				return response.LastModified;
		}

		protected override Exception NotSupported()
		{
			return new FTPException("Operation not supported over HTTP");
		}

		public override string Pwd()
		{
			return "/";
		}

		public override void ChDir(string dir)
		{
			throw NotSupported();
		}



		public override void Put(Stream source, string remoteFile, bool append)
		{
			throw NotSupported();
		}




	}
}

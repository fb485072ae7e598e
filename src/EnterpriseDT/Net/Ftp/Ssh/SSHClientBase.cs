/*
 * Turns the client's settings into an SSH.NET ConnectionInfo and connects SSH.NET clients with it.
 * CreateConnectionInfo picks the login methods from AuthenticationMethod, routes through the proxy
 * when one is set, and trims each of SSH.NET's algorithm lists by the preference flags through Has
 * and Keep. Connect hooks OnHostKeyReceived, which decides trust from ServerValidation, KnownHosts
 * and the ValidatingServer handler. Keyboard-interactive prompts are answered by
 * OnAuthenticationPrompt. ExecuteCommand shows the order of calls: build the info, connect, then
 * use the client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EnterpriseDT.Net.Proxy;
using EnterpriseDT.Net.Ssh;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// What the SFTP and SCP clients share (the SSH work is SSH.NET's): the login (password,
	/// keyboard-interactive answers, private key, or key and password), the algorithm
	/// preferences as far as SSH.NET offers those algorithms, and the check of the server's
	/// host key (none, the known hosts, or the ValidatingServer handler).
	/// </summary>
	public abstract class SSHClientBase : FileTransferClient
	{
		/// <summary>
		/// Used whenever ControlPort is zero or less. It is also the port for which known-hosts
		/// entries use the bare host name.
		/// </summary>
		public const int SSH2_PORT = 22;

		private string userName;
		private string password;
		private AuthenticationType authenticationMethod = AuthenticationType.Password;
		private string clientPrivateKeyFile;
		private byte[] clientPrivateKeyBytes;
		private string clientPrivateKeyPassphrase;
		/// <summary>
		/// Matched by prompt prefix in OnAuthenticationPrompt; prompts with no match are answered
		/// with the password.
		/// </summary>
		private SSHAuthPrompt[] kbiPrompts;
		private KnownHostsManager knownHosts = new KnownHostsManager();
		/// <summary>
		/// With None, OnHostKeyReceived trusts any host key without consulting KnownHosts.
		/// </summary>
		private SecureFTPServerValidationType serverValidation = SecureFTPServerValidationType.None;
		private SecureFTPCompatibilityFlags serverCompatibility = SecureFTPCompatibilityFlags.Standard;
		private SSHKeyExchangeMethod preferredKeyExchangeMethods = SSHKeyExchangeMethod.All;
		private SSHPublicKeyAlgorithm preferredHostKeyAlgorithms = SSHPublicKeyAlgorithm.ALL;
		private SSHCipherAlgorithm preferredCipherAlgorithms = SSHCipherAlgorithm.All;
		private SSHCompressionAlgorithm preferredCompressionAlgorithms = SSHCompressionAlgorithm.None;
		private SSHMACAlgorithm preferredMACAlgorithms = SSHMACAlgorithm.All;
		private int windowSize = 131072;
		private int maxPacketSize = 32768;
		private bool sendInitialWindowAdjust = true;

		/// <summary>
		/// Raised only when ServerValidation is Callback, during the host key check in
		/// OnHostKeyReceived.
		/// </summary>
		public event ServerValidationHandler ValidatingServer;

		public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		public AuthenticationType AuthenticationMethod
		{
			get { return authenticationMethod; }
			set { authenticationMethod = value; }
		}

		public string ClientPrivateKeyFile
		{
			get { return clientPrivateKeyFile; }
			set { clientPrivateKeyFile = value; }
		}

		public byte[] ClientPrivateKeyBytes
		{
			get { return clientPrivateKeyBytes; }
			set { clientPrivateKeyBytes = value; }
		}

		public string ClientPrivateKeyPassphrase
		{
			get { return clientPrivateKeyPassphrase; }
			set { clientPrivateKeyPassphrase = value; }
		}

		/// <summary>
		/// Answers to keyboard-interactive prompts.
		/// </summary>
		public SSHAuthPrompt[] KBIPrompts
		{
			get { return kbiPrompts; }
			set { kbiPrompts = value; }
		}

		public KnownHostsManager KnownHosts
		{
			get { return knownHosts; }
			set { knownHosts = value; }
		}

		public SecureFTPServerValidationType ServerValidation
		{
			get { return serverValidation; }
			set { serverValidation = value; }
		}

		public SecureFTPCompatibilityFlags ServerCompatibility
		{
			get { return serverCompatibility; }
			set { serverCompatibility = value; }
		}

		public SSHKeyExchangeMethod PreferredKeyExchangeMethods
		{
			get { return preferredKeyExchangeMethods; }
			set { preferredKeyExchangeMethods = value; }
		}

		public SSHPublicKeyAlgorithm PreferredHostKeyAlgorithms
		{
			get { return preferredHostKeyAlgorithms; }
			set { preferredHostKeyAlgorithms = value; }
		}

		public SSHCipherAlgorithm PreferredCipherAlgorithms
		{
			get { return preferredCipherAlgorithms; }
			set { preferredCipherAlgorithms = value; }
		}

		public SSHCompressionAlgorithm PreferredCompressionAlgorithms
		{
			get { return preferredCompressionAlgorithms; }
			set { preferredCompressionAlgorithms = value; }
		}

		public SSHMACAlgorithm PreferredMACAlgorithms
		{
			get { return preferredMACAlgorithms; }
			set { preferredMACAlgorithms = value; }
		}

		/// <summary>
		/// Kept for the settings; SSH.NET sizes its channel windows itself.
		/// </summary>
		public int WindowSize
		{
			get { return windowSize; }
			set { windowSize = value; }
		}

		/// <summary>
		/// Kept for the settings; SSH.NET sizes its packets itself.
		/// </summary>
		public int MaxPacketSize
		{
			get { return maxPacketSize; }
			set { maxPacketSize = value; }
		}

		/// <summary>
		/// Kept for the settings; SSH.NET adjusts its windows itself.
		/// </summary>
		public bool SendInitialWindowAdjust
		{
			get { return sendInitialWindowAdjust; }
			set { sendInitialWindowAdjust = value; }
		}

		protected ConnectionInfo CreateConnectionInfo()
		{
			if (RemoteHost == null)
				throw new SFTPException("RemoteHost not set.");
			// For example, ControlPort 2222 is used as given, while 0 gives 22.
			int port = ControlPort > 0 ? ControlPort : SSH2_PORT;
			List<AuthenticationMethod> methods = new List<AuthenticationMethod>();
			// The resulting methods are: PublicKey gives the key only; PublicKeyAndPassword gives
			// key, password and keyboard-interactive; KeyboardInteractive gives
			// keyboard-interactive only; any other value gives password and keyboard-interactive.
			// A null password is sent as an empty one.
			if (authenticationMethod == AuthenticationType.PublicKey || authenticationMethod == AuthenticationType.PublicKeyAndPassword)
				methods.Add(new PrivateKeyAuthenticationMethod(userName, LoadPrivateKey()));
			if (authenticationMethod != AuthenticationType.PublicKey)
			{
				if (authenticationMethod != AuthenticationType.KeyboardInteractive)
					methods.Add(new PasswordAuthenticationMethod(userName, password ?? ""));
				// The prompts of this method are answered by OnAuthenticationPrompt.
				KeyboardInteractiveAuthenticationMethod interactive = new KeyboardInteractiveAuthenticationMethod(userName);
				interactive.AuthenticationPrompt += OnAuthenticationPrompt;
				methods.Add(interactive);
			}
			ConnectionInfo info;
			ProxySettings proxy = ProxySettings;
			// The proxy is used only when its type is something other than NoProxy. Its type is
			// mapped by ToProxyTypes.
			if (proxy != null && proxy.ProxyType != ProxyType.NoProxy)
				info = new ConnectionInfo(RemoteHost, port, userName, ToProxyTypes(proxy.ProxyType), proxy.ProxyAddress,
					proxy.ProxyPort, proxy.UserName, proxy.Password, methods.ToArray());
			else
				info = new ConnectionInfo(RemoteHost, port, userName, methods.ToArray());
			// Timeout is read as milliseconds. Zero or less leaves the ConnectionInfo's own
			// timeout in place.
			if (Timeout > 0)
				info.Timeout = TimeSpan.FromMilliseconds(Timeout);
			// Each dictionary maps SSH algorithm names to whether their flag is set. Names SSH.NET
			// offers that are not listed here stay offered. For example, with only AES256 set,
			// aes256-cbc stays, and the other listed ciphers, aes256-ctr among them, are removed.
			Keep(info.Encryptions, new Dictionary<string, bool>
			{
				{ "3des-cbc", Has(preferredCipherAlgorithms, SSHCipherAlgorithm.TripleDES) },
				{ "blowfish-cbc", Has(preferredCipherAlgorithms, SSHCipherAlgorithm.Blowfish) },
				{ "aes128-cbc", Has(preferredCipherAlgorithms, SSHCipherAlgorithm.AES128) },
				{ "aes192-cbc", Has(preferredCipherAlgorithms, SSHCipherAlgorithm.AES192) },
				{ "aes256-cbc", Has(preferredCipherAlgorithms, SSHCipherAlgorithm.AES256) },
				{ "aes128-ctr", Has(preferredCipherAlgorithms, SSHCipherAlgorithm.AES_CTR_128) },
				{ "aes192-ctr", Has(preferredCipherAlgorithms, SSHCipherAlgorithm.AES_CTR_192) },
				{ "aes256-ctr", Has(preferredCipherAlgorithms, SSHCipherAlgorithm.AES_CTR_256) },
			});
			Keep(info.KeyExchangeAlgorithms, new Dictionary<string, bool>
			{
				{ "diffie-hellman-group1-sha1", Has(preferredKeyExchangeMethods, SSHKeyExchangeMethod.DiffieHellmanGroup1Sha1) },
				{ "diffie-hellman-group14-sha1", Has(preferredKeyExchangeMethods, SSHKeyExchangeMethod.DiffieHellmanGroup14Sha1) },
				{ "diffie-hellman-group-exchange-sha1", Has(preferredKeyExchangeMethods, SSHKeyExchangeMethod.DiffieHellmanGroupExchangeSha1) },
				{ "diffie-hellman-group-exchange-sha256", Has(preferredKeyExchangeMethods, SSHKeyExchangeMethod.DiffieHellmanGroupExchangeSha256) },
			});
			Keep(info.HmacAlgorithms, new Dictionary<string, bool>
			{
				{ "hmac-sha1", Has(preferredMACAlgorithms, SSHMACAlgorithm.HMACSHA1) },
				{ "hmac-md5", Has(preferredMACAlgorithms, SSHMACAlgorithm.HMACMD5) },
				{ "hmac-sha1-96", Has(preferredMACAlgorithms, SSHMACAlgorithm.HMAC_SHA1_96) },
				{ "hmac-md5-96", Has(preferredMACAlgorithms, SSHMACAlgorithm.HMAC_MD5_96) },
				{ "hmac-sha2-256", Has(preferredMACAlgorithms, SSHMACAlgorithm.HMAC_SHA2_256) },
				{ "hmac-sha2-512", Has(preferredMACAlgorithms, SSHMACAlgorithm.HMAC_SHA2_512) },
			});
			Keep(info.HostKeyAlgorithms, new Dictionary<string, bool>
			{
				{ "ssh-dss", Has(preferredHostKeyAlgorithms, SSHPublicKeyAlgorithm.DSA) },
				{ "ssh-rsa", Has(preferredHostKeyAlgorithms, SSHPublicKeyAlgorithm.RSA) },
			});
			// Both zlib names follow the single Zlib flag, so they are kept or dropped together.
			Keep(info.CompressionAlgorithms, new Dictionary<string, bool>
			{
				{ "zlib", Has(preferredCompressionAlgorithms, SSHCompressionAlgorithm.Zlib) },
				{ "zlib@openssh.com", Has(preferredCompressionAlgorithms, SSHCompressionAlgorithm.Zlib) },
			});
			return info;
		}

		/// <summary>
		/// Enum.HasFlag reports true for a flag whose value is zero, whatever flags holds.
		/// </summary>
		private static bool Has(Enum flags, Enum flag)
		{
			return flags.HasFlag(flag);
		}

		/// <summary>
		/// Removes the algorithms that are switched off, unless that would leave none.
		/// </summary>
		private static void Keep<T>(IDictionary<string, T> algorithms, Dictionary<string, bool> allowed)
		{
			// Names are gathered first and removed after the loop, because changing the dictionary
			// while enumerating its Keys invalidates the enumerator.
			List<string> remove = new List<string>();
			foreach (string name in algorithms.Keys)
			{
				bool on;
				if (allowed.TryGetValue(name, out on) && !on)
					remove.Add(name);
			}
			// For example, if SSH.NET offers only hmac-sha1 and hmac-md5 and both are switched
			// off, remove.Count equals algorithms.Count and both stay offered.
			if (remove.Count < algorithms.Count)
				foreach (string name in remove)
					algorithms.Remove(name);
		}

		/// <summary>
		/// Socks4A is folded into Socks4. Every other type, Socks5 included, gives Socks5.
		/// </summary>
		private static ProxyTypes ToProxyTypes(ProxyType type)
		{
			switch (type)
			{
				case ProxyType.Http:
					return ProxyTypes.Http;
				case ProxyType.Socks4:
				case ProxyType.Socks4A:
					return ProxyTypes.Socks4;
				default:
					return ProxyTypes.Socks5;
			}
		}

		/// <summary>
		/// Key bytes take precedence over the key file, and the passphrase applies to either. With
		/// neither set, CreateConnectionInfo throws before any connection is attempted.
		/// </summary>
		private PrivateKeyFile LoadPrivateKey()
		{
			if (clientPrivateKeyBytes != null)
				return new PrivateKeyFile(new MemoryStream(clientPrivateKeyBytes), clientPrivateKeyPassphrase);
			if (clientPrivateKeyFile != null)
				return new PrivateKeyFile(clientPrivateKeyFile, clientPrivateKeyPassphrase);
			throw new SFTPException("No client private key set");
		}

		/// <summary>
		/// Each server prompt is compared to every configured answer, trimmed and case-insensitive,
		/// as a prefix match. Because the loop does not stop at a match, the last matching answer
		/// wins. For example, the request "Password: " matches an answer for "password". With no
		/// match, the password is sent, or an empty string when there is none.
		/// </summary>
		private void OnAuthenticationPrompt(object sender, AuthenticationPromptEventArgs e)
		{
			foreach (AuthenticationPrompt prompt in e.Prompts)
			{
				string response = null;
				if (kbiPrompts != null)
					foreach (SSHAuthPrompt answer in kbiPrompts)
						if (answer.Prompt != null && prompt.Request.Trim().StartsWith(answer.Prompt.Trim(), StringComparison.OrdinalIgnoreCase))
							response = answer.Response;
				prompt.Response = response ?? password ?? "";
			}
		}

		/// <summary>
		/// Checks the server's host key as ServerValidation says.
		/// </summary>
		protected void OnHostKeyReceived(object sender, HostKeyEventArgs e)
		{
			// The host key is wrapped as a PublicKey so it can be compared with the known-hosts
			// entries.
			PublicKey key = new PublicKey(e.HostKeyName, e.HostKey);
			// For example, port 2222 gives "[RemoteHost]:2222", the known_hosts form, while port
			// 22 or an unset port gives the bare host name.
			string host = ControlPort > 0 && ControlPort != SSH2_PORT ? "[" + RemoteHost + "]:" + ControlPort : RemoteHost;
			switch (serverValidation)
			{
				case SecureFTPServerValidationType.None:
					e.CanTrust = true;
					break;
				case SecureFTPServerValidationType.Callback:
					// IsValid starts as the known-hosts result, and the handler may change it.
					// Without a handler, the outcome is the same as a known-hosts check.
					ServerValidationEventArgs args = new ServerValidationEventArgs();
					args.SSHPublicKey = key;
					args.IsValid = knownHosts.IsKnown(host, key);
					if (ValidatingServer != null)
						ValidatingServer(this, args);
					e.CanTrust = args.IsValid;
					break;
				// Every other validation type trusts only keys found in KnownHosts.
				default:
					e.CanTrust = knownHosts.IsKnown(host, key);
					break;
			}
		}

		/// <summary>
		/// Connects the SSH.NET client, turning a refused login into SFTPAuthenticationException.
		/// </summary>
		protected void Connect(BaseClient client)
		{
			// The handler is attached before Connect because the host key arrives during the
			// handshake inside Connect.
			client.HostKeyReceived += OnHostKeyReceived;
			OnCommandSent("SSH connect " + RemoteHost + ":" + (ControlPort > 0 ? ControlPort : SSH2_PORT));
			try
			{
				client.Connect();
			}
			catch (SshAuthenticationException ex)
			{
				// On these two failures the client is disposed before the wrapped exception is
				// thrown. Other exception types pass through unchanged.
				client.Dispose();
				throw new SFTPAuthenticationException("Authentication failed: " + ex.Message, ex);
			}
			catch (SshConnectionException ex)
			{
				client.Dispose();
				throw new SFTPException(ex.Message, ex);
			}
			OnReplyReceived("SSH connected (" + client.ConnectionInfo.ServerVersion + ")");
			// Sets the inherited welcome message to the server's version string, its only line.
			welcomeMessage = new string[] { client.ConnectionInfo.ServerVersion };
		}

		/// <summary>
		/// Runs a command in an SSH exec channel and returns its output.
		/// </summary>
		public string ExecuteCommand(string command)
		{
			// Each call opens its own SSH connection with the current settings and host key check,
			// and closes it when the using block ends.
			using (SshClient ssh = new SshClient(CreateConnectionInfo()))
			{
				Connect(ssh);
				OnCommandSent(command);
				SshCommand result = ssh.RunCommand(command);
				// Standard output and standard error are joined with no separator between them.
				string output = result.Result + result.Error;
				OnReplyReceived(output);
				return output;
			}
		}
	}
}

/*
 * Connects and logs in from the settings held on the script engine. Optional host and port
 * arguments overwrite those settings first. The engine's SecureFTPConnection is then reused, or
 * created, subscribed to the reply logger and stored on the engine as Ftp. Every connection
 * property is copied from the engine before Connect is called.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;
using EnterpriseDT.Net.Ftp.Ssl;
using EnterpriseDT.Net.Ssh;

namespace FtpScriptCommands
{
    /// <summary>
    /// Connects and logs in with the engine's settings (host, user, password, port, protocol
    /// ...), creating the engine's connection the first time.
    /// </summary>
    class OpenConnectionCommand : ScriptCommand
    {
        public OpenConnectionCommand()
        {
            MustBeConnected = false;
        }

        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            string msg;
            // A live connection is left as it is and reported as an error rather than reconnected.
            if (ftp != null && ftp.IsConnected)
            {
                msg = "Already connected to " + ftp.ServerAddress;
                return new CommandResult(true, msg, msg);
            }
            // At most two words are allowed: "open ftp.example.com 2121" sets RemoteHost and Port
            // on the engine, so they persist for a later plain open; a non-numeric port makes
            // int.Parse throw a FormatException.
            string[] words = args.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 2)
                return Usage();
            if (words.Length > 0)
                engine.RemoteHost = words[0];
            if (words.Length > 1)
                engine.Port = int.Parse(words[1]);
            if (!engine.CanConnect())
            {
                msg = "Cannot connect - host, user and password must be set first";
                return new CommandResult(true, msg, msg);
            }

            // A connection that is not a SecureFTPConnection is replaced. Only a newly created one
            // gets the reply logger subscribed, so reusing the existing one does not subscribe it
            // twice.
            SecureFTPConnection secure = ftp as SecureFTPConnection;
            if (secure == null)
            {
                secure = new SecureFTPConnection();
                secure.ReplyReceived += engine.GetReplyLogger().OnReplyReceived;
                engine.Ftp = secure;
            }
            secure.Protocol = engine.Protocol;
            secure.ServerAddress = engine.RemoteHost;
            // A port of zero or less keeps the connection's own default port.
            if (engine.Port > 0)
                secure.ServerPort = engine.Port;
            secure.UserName = engine.User;
            secure.Password = engine.Password;
            secure.ConnectMode = engine.ConnectMode;
            // The engine's Timeout is taken as seconds and the connection's as milliseconds, e.g.
            // 30 becomes 30000.
            secure.Timeout = engine.Timeout * 1000;
            secure.KnownHosts.KnownHostsFile = engine.KnownHosts;
            if (engine.ClientPrivateKey != null)
            {
                secure.AuthenticationMethod = AuthenticationType.PublicKey;
                secure.ClientPrivateKeyFile = engine.ClientPrivateKey;
                secure.ClientPrivateKeyPassphrase = engine.ClientPrivateKeyPass;
            }
            if (engine.ClientCertificate != null)
                secure.ClientCertificate = SSLFTPCertificate.CreateFromFile(engine.ClientCertificate, engine.ClientPassphrase);
            secure.ServerCommonName = engine.CommonName;
            // With validation off, nothing is checked; otherwise IgnoreCommonName chooses
            // automatic validation without the name check.
            if (!engine.ServerValidation)
                secure.ServerValidation = SecureFTPServerValidationType.None;
            else
                secure.ServerValidation = engine.IgnoreCommonName ? SecureFTPServerValidationType.AutomaticNoNameCheck : SecureFTPServerValidationType.Automatic;
            secure.Connect();
            msg = "Connected to " + secure.ServerAddress + " as " + secure.UserName;
            return new CommandResult(msg, msg);
        }

        public override string HelpMessage()
        {
            return "open (connect) [host [port]] - connects to host (or the host set before) and logs in as the user set before, e.g. set user=joe, set password=secret, open ftp.example.com.";
        }
    }
}

/*
 * Wraps a public key for display as a list row, reading its algorithm, fingerprint and
 * base64-encoded body from the wrapped key on each access, and exposes the key itself internally.
 */
using System;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
    public class PublicKeyListItem
    {
        EnterpriseDT.Net.Ssh.Tallelio.PKI.PublicKey _key;

		public PublicKeyListItem(EnterpriseDT.Net.Ssh.Tallelio.PKI.PublicKey key)
		{
			_key = key;
		}

		public EnterpriseDT.Net.Ssh.Tallelio.SSHC.PublicKeyAlgorithm Algorithm
		{
			get {return _key.Algorithm;}
		}

		public string Type { get{return _key.Algorithm.ToString();} }
		public string Fingerprint{ get{return _key.GetFingerprint();} }
		/// <summary>
		/// Always returns an empty string; nothing is read from the key.
		/// </summary>
		public string Comment{ get{return "";} }
		public string Encoded{ get{return _key.FormatBase64EncodedPublicKeyBody();} }



		internal EnterpriseDT.Net.Ssh.Tallelio.PKI.PublicKey Key
		{
			get {return _key;}
		}


    }
}

using EnterpriseDT.Net.Ssh.Tallelio.PKI;

namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// An ssh-rsa public key.
	/// </summary>
	public class RsaPublicKey : PublicKey
	{
		public RsaPublicKey(byte[] blob)
			: base("ssh-rsa", blob)
		{
		}
	}
}

using EnterpriseDT.Net.Ssh.Tallelio.PKI;

namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// An ssh-dss public key.
	/// </summary>
	public class DsaPublicKey : PublicKey
	{
		public DsaPublicKey(byte[] blob)
			: base("ssh-dss", blob)
		{
		}
	}
}

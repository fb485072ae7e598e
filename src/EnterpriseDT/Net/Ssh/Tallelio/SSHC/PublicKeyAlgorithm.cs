/*
 * A single public key algorithm: DSA is 0, RSA is 1.
 */
namespace EnterpriseDT.Net.Ssh.Tallelio.SSHC
{

	public enum PublicKeyAlgorithm
	{
		DSA, RSA
	}
}

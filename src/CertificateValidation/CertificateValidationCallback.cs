/*
 * Declares the internal delegate signature for certificate checks, taking the socket, remote
 * certificate, chain, verify arguments and status.
 */
using EnterpriseDT.Mentalis.Security.Certificates;
using EnterpriseDT.Mentalis.Security.Ssl;
using EnterpriseDT.Mentalis.Security.Ssl.Sockets;

namespace CertificateValidation
{
	internal delegate void CertificateValidationCallback(SecureSocket socket, Certificate remote, CertificateChain chain, VerifyEventArgs e, CertificateStatus certStat);
}

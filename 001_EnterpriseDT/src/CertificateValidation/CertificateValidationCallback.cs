using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management;
using Microsoft.Win32;
using DevExpress.XtraBars;
using EnterpriseDT.Mentalis.Security.Certificates;

namespace CertificateValidation
{
	/// <summary>
	/// Handler for certificate checks, given the socket, the remote side, the chain and the
	/// CertificateStatus already computed for it.
	/// </summary>
	internal delegate void CertificateValidationCallback(nS5Y5gvyuEnQTn95bnr.BRtGhrVzpeaSq1gkga1 socket, ajTm731YfoL3Tdoualo.LVuZUi1T8QTA6nSvekA remote, NHC4nm1igoYut7uorFA.t0vfu71kUJcZkptbQ8s chain, WArQluvUaecWS2UfMEp.vJMfqAvRclMotn0NDkY e, CertificateStatus certStat);
}

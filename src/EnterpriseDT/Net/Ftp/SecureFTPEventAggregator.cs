/*
 * Forwards the SecuringConnection, SecuredConnection and ValidatingServer events of each attached
 * SecureFTPConnection to the owner's matching Raise methods, passing on the same event-args
 * object. Attach and Detach add and remove the three handlers.
 */
using EnterpriseDT.Net.Ftp.Ssl;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Relays the securing and server-validation events of other secure connections to the
	/// owner.
	/// </summary>
	internal class SecureFTPEventAggregator : IEventAggregator
	{
		private readonly SecureFTPConnection owner;

		public SecureFTPEventAggregator(SecureFTPConnection owner)
		{
			this.owner = owner;
		}

		public void Attach(ExFTPConnection source)
		{
			// Other connections do not have these events, so they are skipped without error.
			SecureFTPConnection secure = source as SecureFTPConnection;
			if (secure == null)
				return;
			secure.SecuringConnection += OnSecuring;
			secure.SecuredConnection += OnSecured;
			secure.ValidatingServer += OnValidating;
		}

		public void Detach(ExFTPConnection source)
		{
			SecureFTPConnection secure = source as SecureFTPConnection;
			if (secure == null)
				return;
			// Removal matches the handlers added in Attach, so detaching a source that was never
			// attached does nothing.
			secure.SecuringConnection -= OnSecuring;
			secure.SecuredConnection -= OnSecured;
			secure.ValidatingServer -= OnValidating;
		}

		private void OnSecuring(object sender, SSLFTPSecureEventArgs e)
		{
			owner.RaiseSecuringConnection(e);
		}

		private void OnSecured(object sender, SSLFTPSecureEventArgs e)
		{
			owner.RaiseSecuredConnection(e);
		}

		private void OnValidating(object sender, ServerValidationEventArgs e)
		{
			owner.RaiseValidatingServer(e);
		}
	}
}

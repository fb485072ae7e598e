using System;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Xml;

using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.FtpServer.Extensions.Gateway
{
	/// <summary>
	/// Gateway authenticator that can try a set of authentication providers.
	/// </summary>
	///	<remarks>
	///	<para>
	///	This authenticator contains a collection of other authentication
	///	providers that it will try to authenticate users against. The ordering
	///	of authentication provider attempts can be specified by ordering the
	///	collection of providers. The first provider that authenticates the
	///	user is used.
	///	</para>
	/// <para>
	/// The gateway configuration, stored in
	/// IAuthInitInfo.Configuration, is an XML string that can be obtained
	/// from the DataSet.WriteXml method in a GatewayDataSet.
	/// The XML schema for the gateway configuration is the schema of GatewayDataSet.
	/// </para>
	/// </remarks>
	public class GatewayAuthenticator : Authenticator
	{
		Logger log = Logger.GetLogger("GatewayAuthenticator");
		GatewayDataSet dsGateway;

		///<summary>The active gateway session.</summary>
		GatewayClient.GatewaySession activeAuth;

		///<summary>Create a new GatewayAuthenticator</summary>
		public GatewayAuthenticator()
		{
			dsGateway = new GatewayDataSet();
		}

        ///<summary>User name validation - the gateway deals with this stage</summary>
        public override void CheckUserName(IUserInfo userInfo)
		{
			// Every name is accepted at this stage. Rejection happens only when a back end fails
			// to authenticate.
			userInfo.IsValidUserName = true;
		}

		/// <summary>
		/// Initialize the gateway. This method empties the gateway configuration
		/// and then if info.Configuration is not null, it attempts to read the
		/// XML in that string. If loading the XML fails, an exception will
		/// be thrown, and in that case the gateway will be empty and is still
		/// considered to be initialized. If you wish to remove the gateway and
		/// stop all activity, pass a null Configuration string to this method.
		/// </summary>
		public override void Initialize(IAuthInitInfo info)
		{
			base.Initialize(info);
			// Cleared before reading, so a ReadXml failure leaves an empty gateway that rejects
			// everyone.
			dsGateway.Clear();
			if (info.Configuration != null)
			{
				dsGateway.ReadXml(new XmlTextReader(new StringReader(info.Configuration)));
			}
		}

		///<summary>Dispose of the authenticator and close the connection to the back end.</summary>
		public override void Dispose()
		{
			base.Dispose();
			if (activeAuth != null)
			{
				// Releases the back-end connection kept open by PersistConnection after a
				// successful login.
				activeAuth.ReleaseConnection(this);
			}
		}

		///<summary>Go through the active authenticators and authenticate the user.</summary>
		///<param name="authInfo">Authentication information</param>
		public override void Authenticate(IAuthenticationInfo authInfo)
		{
			// With no providers, IsCorrectPassword is left untouched.
			if (dsGateway.Authenticator.Count == 0)
			{
				return;
			}

			DataView view = new DataView(dsGateway.Authenticator);
			// Providers are tried in ascending "Order". The first success wins and the remaining
			// ones are skipped.
			view.Sort = "Order";

			foreach (DataRowView row in view)
			{
				GatewayDataSet.AuthenticatorRow r = (GatewayDataSet.AuthenticatorRow) row.Row;
				log.Debug("Trying {0}", r.Name);
				try
				{
					GatewayClient.GatewaySession auth = new GatewayClient.GatewaySession(r.Connection);
					auth.UserName = authInfo.UserName;
					auth.Password = authInfo.Password;
					auth.AuthenticateUser();

					// The connection is kept for the session and exposed as its SessionToken.
					// Dispose releases it.
					activeAuth = auth;
                    activeAuth.PersistConnection(this);
					authInfo.IsCorrectPassword = true;
					authInfo.Session.SessionToken = activeAuth;

					log.Debug("Successfully authenticated with {0}, {1} @ {2}",
						r.Name, authInfo.UserName, activeAuth.ToString());
					break;
				}
				catch (Exception ex)
				{
					// A failing provider is logged and the next one is tried. If all fail,
					// IsCorrectPassword is never set.
					log.Error("Authentication failed with {0}", ex,
						r.Name);
				}
			}
		}
	}
}

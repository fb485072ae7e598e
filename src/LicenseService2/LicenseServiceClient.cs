using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using EnterpriseDT.Util.Json;
using EnterpriseDT.Util.Debug;
using System.Text;
using RemoteErrors;

namespace LicenseService2 {
	/// <summary>
	/// Performs remote calls using JSON-RPC over HTTPS
	/// </summary>
	class LicenseServiceClient {		
		
		/// <summary>
		/// URL prefix
		/// </summary>
		private string baseUrl;
		/// <summary>
		/// Root path of the server scripts
		/// </summary>
		static string srcPath;
		/// <summary>
		/// Path of the server API scripts, relative to the URL prefix
		/// </summary>
		static string serverPath;
		/// <summary>
		/// Path of the error code script, fetched by GET relative to baseUrl, not under serverPath.
		/// </summary>
		static string errorCodesPath;
		
		/// <summary>
		/// Logger
		/// </summary>
		private Logger log = Logger.GetLogger("NORREMEXConnectRPC");
		
		/// <summary>
		/// Holds cookies on login
		/// </summary>
		private CookieContainer cookies;
		
		/// <summary>
		/// Active requests
		/// </summary>
		private List<HttpWebRequest> activeRequests = new List<HttpWebRequest>();

		/// <summary>
		/// Holds error code mapping, received
		/// from server.
		/// </summary>
		private Dictionary<string, string> errorMessages;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public LicenseServiceClient(string serverUrl) {
			// strip off trailing sep if present
			baseUrl = "https://" + serverUrl.TrimEnd(new char[] {'/'});
			// This sets a process-wide callback, so every HTTPS request in the process, not just
			// this client's, accepts a certificate only when there are no policy errors. The last
			// client constructed wins.
			ServicePointManager.ServerCertificateValidationCallback = 
				new RemoteCertificateValidationCallback(ValidateServerCertificate);
		}
		
		/// <summary>
		/// Gets the server status.
		/// </summary>
		/// <param name="timeout"> the timeout in milliseconds </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string GetStatus(int timeout) {
			// The server returns the status as a JSON string; a non-string result makes the cast
			// throw.
			return (string)CallMethodWithTimeout("status.jss", "getStatus", timeout);
		}

		/// <summary>
		/// Login - login details are stored for subsequent
		/// requests
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Login(string user, string password) {
			Dictionary<string, object> map = new Dictionary<string, object>();
			map["userName"] = user;
			map["password"] = password;
			// A fresh container is created before the call so the session cookie set by the login
			// response is captured and sent with every later call from this client.
			cookies = new CookieContainer();
			CallMethod("users.jss", "login", map);
		}

		/// <summary>
		/// Request a new account
		/// </summary>
		/// <param name="email"></param>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="company"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void RequestAccount(string email, 
										string firstname,
										string lastname,
										string company) {
			Dictionary<string, object> map = new Dictionary<string, object>();
			map["email"] = email;
			map["firstName"] = firstname;
			map["lastName"] = lastname;
			map["company"] = company;
			CallMethod("users.jss", "requestAccount", map);
		}
		
		/// <summary>
		/// Verify a new account request using the <code>verifyCode</code> supplied
		/// in the email.
		/// </summary>
		/// <param name="code">the email verification code</param>
		/// <returns>the server's response</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string VerifyAccountRequest(string code) {
			Dictionary<string, object> map = new Dictionary<string, object>();
			map["code"] = code;
			map["recaptchaResponse"] = "manager";
			// Starts a new cookie container, so any earlier login session is no longer sent after
			// verification.
			cookies = new CookieContainer();
			return (string)CallMethod("users.jss", "verifyAccountRequest", map);
		}

		/// <summary>
		/// Get ID of free license issued for this email.
		/// </summary>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal string GetFreeLicenseId() {
			// Sent without parameters, so the server identifies the account from the session
			// cookie set by Login.
			object result = CallMethod("licenses.jss", "getFreeLicenseID");
			if (result == null) {
				return null;
			}
			// ToString covers a non-string result such as a number.
			return result.ToString();
		}
			
		/// <summary>
		/// Generate a free CompleteFTP license.
		/// </summary>
		/// <param name="sendEmailActivationInstructions">send activation instructions in email</param>
		/// <returns>id of generated license</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string OrderFreeProduct(bool sendEmailActivationInstructions) {
			Dictionary<string, object> map = new Dictionary<string, object>();
			map["sendActivationInstructions"] = sendEmailActivationInstructions;
			object result = CallMethod("orders.jss", "orderFreeProduct", map);
			// Throws NullReferenceException if the server returns a null result.
			return result.ToString();
		}
		
		/// <summary>
		/// Get license ID associated with purchase
		/// </summary>
		/// <param name="salesOrderId">purchase reference</param>
		/// <returns>license ID or null if not found</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string GetLicenseByPurchaseRef(string salesOrderId) {
			Dictionary<string, object> map = new Dictionary<string, object>();
			map["licenseID"] = salesOrderId;
			// A null result means no licence matches the reference; any non-object result makes
			// the cast throw.
			JsonObject result = (JsonObject)CallMethod("licenses.jss", "getLicenseByPurchaseRef", map);
			if (result == null) {
				return null;
			}
			return (string)result["licenseID"];
		}
		
		/// <summary>
		/// Generates an activation key for the given license and
		/// target machine.
		/// </summary>
		/// <param name="licenseID">the license ID</param>
		/// <param name="licenseTarget">the machine ID</param>
		/// <returns>the key</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string GenerateActivationKey(
									   string licenseID, 
									   string licenseTarget) {
			
			Dictionary<string, object> map = new Dictionary<string, object>();
			map["licenseID"] = licenseID;
			map["licenseTarget"] = licenseTarget;
			return (string)CallMethod("licenses.jss", "generateActivationKey", map);
		}
		
		/// <summary>
		/// Generates a deactivation key for the given license and
		/// target machine.
		/// </summary>
		/// <param name="licenseID">the license ID</param>
		/// <param name="licenseTarget">the machine ID</param>
		/// <returns>the key</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string GenerateDeactivationKey(
									   string licenseID, 
									   string licenseTarget) {
			
			Dictionary<string, object> map = new Dictionary<string, object>();
			map["licenseID"] = licenseID;
			map["licenseTarget"] = licenseTarget;
			return (string)CallMethod("licenses.jss", "generateDeactivationKey", map);
		}

		/// <summary>
		/// Release key from license.
		/// </summary>
		/// <param name="licenseID">the license ID</param>
		/// <param name="code">the key to release</param>
		/// <returns>the server's response</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string ReleaseActivationKey(
								string licenseID, 
								string code) {
			
			Dictionary<string, object> map = new Dictionary<string, object>();
			map["licenseID"] = licenseID;
			map["releaseKey"] = code;
			return (string)CallMethod("licenses.jss", "releaseActivationKey", map);
		}

		/// <summary>
		/// Execute a server API method without parameters.
		/// </summary>
		/// <param name="apiName">server API JSS script e.g. "licenses.jss"</param>
		/// <param name="method">method name</param>
		/// <returns>result</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private object CallMethod(string apiName, string method) {
			return DoCall(apiName, method, null, -1);
		}

		/// <summary>
		/// Execute a server API method with the given timeout
		/// </summary>
		/// <param name="apiName"></param>
		/// <param name="method"></param>
		/// <param name="timeout"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private object CallMethodWithTimeout(string apiName, string method, int timeout) {
			return DoCall(apiName, method, null, timeout);
		}


		/// <summary>
		/// Execute a server API method with the given parameters.
		/// Parameters can be null.
		/// </summary>
		/// <param name="apiName">server API JSS script e.g. "licenses.jss"</param>
		/// <param name="method">method name</param>
		/// <param name="parameters">params for method</param>
		/// <returns>result</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private object CallMethod(string apiName, string method, Dictionary<string, object> parameters) {
			return DoCall(apiName, method, parameters, -1);
		}
	
		/// <summary>
		/// Execute a server API method with the given parameters.
		/// Parameters can be null.
		/// </summary>
		/// <param name="apiName">server API JSS script e.g. "licenses.jss"</param>
		/// <param name="method">method name</param>
		/// <param name="parameters">params for method</param>
		/// <param name="timeout">request timeout in milliseconds (-1 means use default)</param>
		/// <returns>result</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private object DoCall(string apiName, string method, Dictionary<string, object> parameters, int timeout) {
			
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(baseUrl + serverPath + apiName);

			// The request is registered before any network work so CancelAll can abort it at any
			// point; the finally block always removes it.
			lock (activeRequests) {
				activeRequests.Add(request);
			}
			
			try {
		
				// Null before Login or VerifyAccountRequest, in which case no cookies are sent or
				// kept.
				request.CookieContainer = cookies;
				
				// set timeouts
				request.Timeout = 
					request.ReadWriteTimeout = (timeout > 0 ? timeout : 30000);		
		
				// construct the JSON rpc request
				Dictionary <string, object> rpcObj = new Dictionary <string, object>();
				// The id is fixed at 1 because each HTTP request carries exactly one call.
				rpcObj["version"] = "2.0";
				rpcObj["id"] = 1;
				rpcObj["method"] = method;
				// With no parameters the "params" member is left out entirely rather than sent as
				// null.
				if (parameters != null) {
					rpcObj["params"] = parameters;
				}
		
				// convert to byte array for writing to stream
				string body = EnterpriseDT.Util.Json.JsonSerializer.SerializeObject(rpcObj);
				// ASCII encoding replaces any non-ASCII character in the body with '?'.
				// ContentLength must equal the byte count written, or the request fails.
				byte[] bodyBytes = Encoding.ASCII.GetBytes(body);
				request.Method = "POST";
				request.ContentType = "application/json";
				request.ContentLength = bodyBytes.Length;
				
				// write request
				Stream newStream = request.GetRequestStream();
				newStream.Write(bodyBytes, 0, bodyBytes.Length);
				newStream.Close();
				
				// get response
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				StreamReader reader = new StreamReader(response.GetResponseStream());
				string result = reader.ReadToEnd();
				// Errors reported by the server arrive as JsonRpcRemoteException from here;
				// network and timeout failures surface as WebException and pass through unchanged.
				return (EnterpriseDT.Util.Json.JsonRpc.Unmarshall(result));
			}
			catch (JsonRpcRemoteException e) {
				// The remote message is treated as an error code and looked up in the server's
				// mapping to get readable text.
				throw new RemoteCallException(
					e.Message, GetErrorMessage(e.Message));
			}
			finally {
				lock (activeRequests) {
					activeRequests.Remove(request);
				}
			}
		}
	
		/// <summary>
		/// Cancel all the active requests.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void CancelAll() {
			// Held under the same lock as DoCall's add/remove so the list cannot change during
			// enumeration. Aborted requests throw WebException in their calling threads.
			lock (activeRequests) {
				foreach (HttpWebRequest request in activeRequests) {
					request.Abort();
				}
			}
		}	

		/// <summary>	
		/// Signing API requires a slightly modified encoding version.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static string EncodeForSigning(string s) {
			// Null becomes an empty string. After URL encoding, the lower-case "%2f" for '/' is
			// encoded a second time, e.g. "a/b" gives "a%252fb".
			return HttpUtility.UrlEncode(s == null ? "" : s.Trim()).Replace("%2f", "%252f");
		}

		/// <summary>
		/// Returns the code itself when the mapping has no entry for it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private string GetErrorMessage(string code) {
			// on first error grab server mapping
			if (errorMessages == null) {
				// Loaded once per client. If loading fails the empty mapping is cached, so it is
				// never retried.
				errorMessages = LoadErrorCodes();
			}
			string message;
			if (!errorMessages.TryGetValue(code, out message)) {
				message = code;
			}
			return message;
		}
	
		/// <summary>
		/// Get error code mapping, or empty mapping if there was a exception.
		/// </summary>
		/// <returns>client side version of mapping</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private Dictionary<string, string> LoadErrorCodes() {
			Dictionary<string, string> mapping = new Dictionary<string, string>();
			try {
				// A plain GET without cookies or a timeout setting, so the default request timeout
				// applies.
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(baseUrl + errorCodesPath);
				request.Method = "GET";
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				StreamReader reader = new StreamReader(response.GetResponseStream());
				// Matches lines such as `  CODE_1 : "Some text"`; the message cannot contain a
				// double quote. A later duplicate code overwrites an earlier one.
				Regex regex = new Regex(@"^[ \t]*(?<code>[a-zA-Z0-9_]+)[ \t]*:[ \t]*['""](?<message>[^""]+)['""]");
				foreach (string line in reader.ReadToEnd().Split('\n')) {
					Match match = regex.Match(line);
					if (match.Success) {
						string   code = match.Groups["code"].Captures[0].Value;
						string message = match.Groups["message"].Captures[0].Value;			
						mapping[code] = message;
					}
				}
			}
			catch (Exception e) {
				// Any failure is logged and a possibly partial mapping is returned, so error
				// reporting never throws here.
				log.Error(e);
			}
			return mapping;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static bool ValidateServerCertificate(object arg, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors) {
            // Any chain, name or availability error rejects the certificate.
            return errors == SslPolicyErrors.None;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] static LicenseServiceClient() {
            srcPath = "/src";
            serverPath = srcPath + "/server/";
            errorCodesPath = srcPath + "/common/errorCodes.js";
		}	
	}
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;

using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util;
using EnterpriseDT.Net.Ftp.Ssh;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;

namespace EnterpriseDT.Net.FtpServer.Extensions.DBAuth
{
	/// <summary>
	/// Authenticator that uses a database to store user and password information,
	/// instead of the configuration file. To use this authenticator, you must
	/// set Core.IAuthInitInfo.Configuration to a configuration string made up of
	/// the following parts separated by SEPARATOR: the connection string for the
	/// database, the SQL statement used to fetch user details, a flag that is "1"
	/// if the stored passwords are already hashed, and optionally the name of the
	/// database provider. Use the macro "%UserName%" in the query to represent the
	/// user's name when the server executes the statement.
	/// For example, "select * from users where username='%UserName%'".
	/// If no provider is specified the default is "System.Data.OleDb".
	/// <para>
	/// If your database provides a different provider to the built-in ones, you need to
	/// register the provider in the machine.config file of Microsoft .NET located in the
	/// Microsoft .NET directory. The built-in ones are already registered.
	/// </para>
	/// <para>
	/// To execute the query the server uses, it first replaces the %UserName% macro, with the
	/// quotes around it, by a parameter that holds the user's name, then runs the query and
	/// examines the first row of the returned table.
	/// </para>
	/// <para>
	/// The first column must be the user's password. The second column is optional, but must
	/// be an FTP path if it is not empty, such as "/testdir", which specifies the user's home
	/// directory. The third column is also optional, but must be a comma-separated list of group
	/// names if present. The fourth column, if it exists and is not null, contains the password salt.
	/// The fifth column specifies an RSA public key to allow for the user, and the sixth column
	/// functions the same as the fifth but for a DSA key.
	/// </para>
	/// </summary>
	public class DatabaseAuthenticator : Authenticator
	{
		public const string SEPARATOR = "-&&-";

		/// <summary>Debug logger for this class</summary>
		Logger log = Logger.GetLogger("DBAuth");

		/// <summary>Parser for public keys</summary>
		PublicKeyFactory pubkeyFromOpenSshParser = new PublicKeyFactory();

		/// <summary>Database provider name</summary>
		private string providerName;

		/// <summary>Connection Strings</summary>
		private string connectionString;

		/// <summary>User check database query</summary>
		private string query;
		private bool isPasswordHashed;

		public override void Initialize(IAuthInitInfo info)
		{
			base.Initialize(info);
			connectionString = query = null;
			if (!String.IsNullOrEmpty(info.Configuration))
			{
				ParseConfiguration(info.Configuration, out providerName, out connectionString, out query, out isPasswordHashed);
				if (connectionString == null)
				{
					throw new ConfigException("No database user connection-string set.");
				}
				if (query == null)
				{
					throw new ConfigException("No database user query set.");
				}
				if (!query.Contains("%UserName%"))
				{
					throw new ConfigException("User database query does not contain user-name macro, '%UserName%'.");
				}
			}
		}

		public static void ParseConfiguration(string configuration,
			out string providerName, out string connectionString, out string query, out bool isPasswordHashed)
		{
			int connectionStringIndex = configuration.IndexOf(SEPARATOR);
			int queryStart = connectionStringIndex + SEPARATOR.Length;
			int queryIndex = configuration.IndexOf(SEPARATOR, queryStart);
			int isPasswordHashedStart = queryIndex + SEPARATOR.Length;
			int providerIndex = configuration.IndexOf(SEPARATOR, isPasswordHashedStart);
			bool hasProvider = (providerIndex >= 0);
			int providerStart = hasProvider
				? providerIndex + SEPARATOR.Length
				: -1;

			connectionString = configuration.Substring(0, connectionStringIndex);
			query = configuration.Substring(queryStart, queryIndex - queryStart);
			isPasswordHashed = int.Parse(configuration.Substring(isPasswordHashedStart,
				(hasProvider ? providerIndex : configuration.Length) - isPasswordHashedStart)) == 1;
			if (hasProvider)
			{
				providerName = configuration.Substring(providerStart);
			}
			else
			{
				providerName = "System.Data.OleDb";
			}
		}

		public override LoadedUserInfo LoadUserInfo(IUserInfo userInfo)
		{
			log.Debug("DatabaseAuthenticator.CheckUserName: user={0}", userInfo.UserName);
			if (connectionString == null)
			{
				throw new ConfigException("No user database connection-string set.");
			}
			if (query == null)
			{
				throw new ConfigException("No user database query set.");
			}
			if (!query.Contains("%UserName%"))
			{
				throw new ConfigException("Database user query does not contain user-name macro, '%UserName%'.");
			}
			// OLE DB and ODBC take positional markers, one parameter each; Oracle names them with a
			// colon, the others with an at sign.
			bool positional = providerName == "System.Data.OleDb" || providerName == "System.Data.Odbc";
			string marker = positional ? "?" : providerName.Contains("Oracle") ? ":UserName" : "@UserName";
			string checkQuery = query.Replace("'%UserName%'", marker).Replace("%UserName%", marker);
			log.Debug("DatabaseAuthenticator.CheckUserName: checkQuery={0}", checkQuery);
			DbProviderFactory databaseFactory = DbProviderFactories.GetFactory(providerName);
			DbConnection dbConn = databaseFactory.CreateConnection();
			dbConn.ConnectionString = connectionString;
			DbCommand dbCommand = databaseFactory.CreateCommand();
			dbCommand.Connection = dbConn;
			dbCommand.CommandText = checkQuery;
			int markers = positional ? query.Split(new string[] { "%UserName%" }, StringSplitOptions.None).Length - 1 : 1;
			for (int i = 0; i < markers; i++)
			{
				DbParameter userName = dbCommand.CreateParameter();
				userName.ParameterName = marker;
				userName.Value = userInfo.UserName;
				dbCommand.Parameters.Add(userName);
			}
			DbDataAdapter adapter = databaseFactory.CreateDataAdapter();
			adapter.SelectCommand = dbCommand;

			DataTable table = new DataTable("User");
			adapter.Fill(table);
			userInfo.IsValidUserName = table.Rows.Count > 0;
			if (table.Rows.Count == 0)
			{
				log.Debug("No rows found for user {0}", userInfo.UserName);
				return null;
			}
			DataRow user = table.Rows[0];
			if (user.ItemArray.Length < 1 || user.ItemArray[0] == null || user.ItemArray[0] is DBNull)
			{
				throw new ConfigException("User database returned empty row: {0}", userInfo.UserName);
			}
			string homeDirectory = user.ItemArray.Length > 1 && !(user.ItemArray[1] is DBNull)
				? user.ItemArray[1].ToString()
				: null;
			if (homeDirectory != null && homeDirectory.Trim() == "")
			{
				homeDirectory = null;
			}
			string groups = user.ItemArray.Length > 2 && !(user.ItemArray[2] is DBNull)
				? user.ItemArray[2].ToString()
				: null;
			if (groups != null && groups.Trim() == "")
			{
				groups = null;
			}
			string salt = user.ItemArray.Length > 3 && !(user.ItemArray[3] is DBNull)
				? user.ItemArray[3].ToString()
				: null;
			if (salt != null && salt.Trim() == "")
			{
				salt = null;
			}
			string rsaPublicKey = user.ItemArray.Length > 4 && !(user.ItemArray[4] is DBNull)
				? user.ItemArray[4].ToString()
				: null;
			string dsaPublicKey = user.ItemArray.Length > 5 && !(user.ItemArray[5] is DBNull)
				? user.ItemArray[5].ToString()
				: null;
			string userPassword = user[0].ToString();
			string passwordHash = isPasswordHashed
				? userPassword
				: PasswordSecurity.PasswordHasher.HashPassword(salt, userPassword);
			log.Debug("User {0}: passwords hashed={1}.",
				userInfo.UserName, isPasswordHashed);
			LoadedUserInfo loadedInfo = new LoadedUserInfo();
			loadedInfo.PasswordHash = passwordHash;
			loadedInfo.PasswordSalt = salt;
			loadedInfo.HomeDirectory = homeDirectory;
			if (groups != null)
			{
				log.Debug("Groups={0}", groups);
				try
				{
					loadedInfo.Groups.AddRange(CommaSeparatedList.FromString(groups));
				}
				catch (Exception ex)
				{
					log.Error("Error while parsing groups of user {0}: {1}", ex, userInfo.UserName, groups);
				}
			}
			if (rsaPublicKey != null)
			{
				PublicKey key = pubkeyFromOpenSshParser.GeneratePublicKey(Encoding.ASCII.GetBytes(rsaPublicKey));
				loadedInfo.RSAPublicKeys.Add(key.ToByteArrayOpenSSH(""));
			}
			if (dsaPublicKey != null)
			{
				PublicKey key = pubkeyFromOpenSshParser.GeneratePublicKey(Encoding.ASCII.GetBytes(dsaPublicKey));
				loadedInfo.DSAPublicKeys.Add(key.ToByteArrayOpenSSH(""));
			}
			return loadedInfo;
		}
	}
}

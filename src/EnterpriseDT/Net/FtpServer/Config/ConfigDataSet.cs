/*
 * Builds the typed configuration DataSet. The constructor adds twenty-four typed tables, links
 * them with twenty-seven relations whose foreign keys cascade deletes and key changes from parent
 * to child, and then calls the Initialize hook that the members part implements. Each XDataTable
 * defines its columns and primary key and makes its rows as the matching XRow through
 * NewRowFromBuilder. Each XRow caches its typed table and maps properties onto column values,
 * pairing columns that may hold DBNull with IsXNull and SetXNull. Parent and child accessors find
 * relations by name, so those names must match the constructor's strings exactly.
 */
using System;
using System.Data;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Config
{
	/// <summary>
	/// The server's configuration: sites, users, folders, servers, plug-ins and their links.
	/// </summary>
	public partial class ConfigDataSet : DataSet
	{
		/// <summary>
		/// Order matters. Every table must be in Tables before the relations are built, since each
		/// relation reaches its columns through the table properties, which look tables up by name.
		/// Initialize runs last, so the handlers it attaches cover all twenty-four tables and can
		/// use Group and Server.
		/// </summary>
		public ConfigDataSet()
		{
			// DataSetName is the root element name when the set is written to or read from XML, so
			// changing it changes the XML root the set writes and expects.
			DataSetName = "ConfigDataSet";
			// Each table's name comes from its own constructor. Tables refuses a second table with
			// the same name, and the properties below find each table by that name.
			Tables.Add(new SiteDataTable());
			Tables.Add(new UserDataTable());
			Tables.Add(new NodeDataTable());
			Tables.Add(new NodeTypeDataTable());
			Tables.Add(new ServerDataTable());
			Tables.Add(new ServerSiteDataTable());
			Tables.Add(new PlugInDataTable());
			Tables.Add(new PlugInTypeDataTable());
			Tables.Add(new GroupDataTable());
			Tables.Add(new MembershipDataTable());
			Tables.Add(new SiteUserDataTable());
			Tables.Add(new IPFilterDataTable());
			Tables.Add(new IPFilterRuleDataTable());
			Tables.Add(new HttpHeaderDataTable());
			Tables.Add(new MimeTypeDataTable());
			Tables.Add(new AuthenticatorDataTable());
			Tables.Add(new WebAppDataTable());
			Tables.Add(new SiteWebAppDataTable());
			Tables.Add(new GlobalDataTable());
			Tables.Add(new ChangeSetDataTable());
			Tables.Add(new GroupPlugInPermissionDataTable());
			Tables.Add(new UserPlugInPermissionDataTable());
			Tables.Add(new LanguageDataTable());
			Tables.Add(new VersionDataTable());
			// The last argument creates constraints: a ForeignKeyConstraint on SiteUser.SiteID
			// whose default rules cascade, so deleting a site, or changing its SiteID, deletes or
			// re-keys its SiteUser rows. While EnforceConstraints is on, a SiteUser whose SiteID
			// names no site is refused. A null SiteID would pass the foreign key but not the
			// SiteUser primary key.
			Relations.Add(new DataRelation("FK_Site_SiteUser", new DataColumn[] { Site.SiteIDColumn }, new DataColumn[] { SiteUser.SiteIDColumn }, true));
			// The same pattern for users: deleting a user cascades to its SiteUser rows, so the
			// user leaves every site at once.
			Relations.Add(new DataRelation("FK_User_SiteUser", new DataColumn[] { User.UserIDColumn }, new DataColumn[] { SiteUser.UserIDColumn }, true));
			// NodeID may be null, which a foreign key accepts, so a site user need not point at a
			// node. Deleting the node it does point at deletes that SiteUser row as well.
			Relations.Add(new DataRelation("FK_Node_SiteUser", new DataColumn[] { Node.NodeIDColumn }, new DataColumn[] { SiteUser.NodeIDColumn }, true));
			// SiteWebApp links sites and web apps many to many, and deleting either side deletes
			// the link rows.
			Relations.Add(new DataRelation("FK_Site_SiteWebApp", new DataColumn[] { Site.SiteIDColumn }, new DataColumn[] { SiteWebApp.SiteIDColumn }, true));
			Relations.Add(new DataRelation("FK_WebApp_SiteWebApp", new DataColumn[] { WebApp.WebAppIDColumn }, new DataColumn[] { SiteWebApp.WebAppIDColumn }, true));
			// Headers and MIME types each belong to one site and go with it when the site is
			// deleted.
			Relations.Add(new DataRelation("FK_Site_HttpHeader", new DataColumn[] { Site.SiteIDColumn }, new DataColumn[] { HttpHeader.SiteIDColumn }, true));
			Relations.Add(new DataRelation("FK_Site_MimeType", new DataColumn[] { Site.SiteIDColumn }, new DataColumn[] { MimeType.SiteIDColumn }, true));
			// ServerSite is the many-to-many link between servers and sites. With this relation
			// and the next one, deleting either a server or a site deletes the links that name it.
			Relations.Add(new DataRelation("FK_Site_ServerSite", new DataColumn[] { Site.SiteIDColumn }, new DataColumn[] { ServerSite.SiteIDColumn }, true));
			Relations.Add(new DataRelation("FK_Server_ServerSite", new DataColumn[] { Server.ServerIDColumn }, new DataColumn[] { ServerSite.ServerIDColumn }, true));
			// Here Node is the parent and Site the child. A site's DefaultHomeDirID must name an
			// existing node when the site is added, so nodes are loaded before sites. Under the
			// cascade rule, deleting that node deletes the sites that use it, and their own child
			// rows in turn.
			Relations.Add(new DataRelation("FK_Node_Site", new DataColumn[] { Node.NodeIDColumn }, new DataColumn[] { Site.DefaultHomeDirIDColumn }, true));
			// A site's IPFilterID may be null. When it is set it must name an IPFilter row, and
			// deleting the filter cascades to the sites that use it, as with the node relation
			// above.
			Relations.Add(new DataRelation("FK_IPFilter_Site", new DataColumn[] { IPFilter.IPFilterIDColumn }, new DataColumn[] { Site.IPFilterIDColumn }, true));
			// This is the one relation name without the FK_ prefix.
			// IPFilterRow.GetIPFilterRuleRows and IPFilterRuleRow.IPFilterRow look it up by this
			// exact string, and an unknown name gives them a null relation they cannot use.
			Relations.Add(new DataRelation("IPFilter_IPFilterRule", new DataColumn[] { IPFilter.IPFilterIDColumn }, new DataColumn[] { IPFilterRule.IPFilterIDColumn }, true));
			// A rule can hang off a user as well as off a filter. Either key may be null on a
			// rule, and deleting a user deletes the rules that name it.
			Relations.Add(new DataRelation("FK_User_IPFilterRule", new DataColumn[] { User.UserIDColumn }, new DataColumn[] { IPFilterRule.UserIDColumn }, true));
			// Membership is the link between users and groups; deleting a user or a group removes
			// its membership rows.
			Relations.Add(new DataRelation("FK_User_Membership", new DataColumn[] { User.UserIDColumn }, new DataColumn[] { Membership.UserIDColumn }, true));
			Relations.Add(new DataRelation("FK_Group_Membership", new DataColumn[] { Group.GroupIDColumn }, new DataColumn[] { Membership.GroupIDColumn }, true));
			Relations.Add(new DataRelation("FK_NodeType_Node", new DataColumn[] { NodeType.NodeTypeIDColumn }, new DataColumn[] { Node.NodeTypeIDColumn }, true));
			// This self relation makes the folder tree. ParentNodeID names another node, roots
			// keep it null, and deleting a node cascades down its whole subtree.
			// NodeRow.WithSubFolders in the members part walks the same tree by selecting on
			// ParentNodeID rather than through this relation.
			Relations.Add(new DataRelation("FK_Node_Node", new DataColumn[] { Node.NodeIDColumn }, new DataColumn[] { Node.ParentNodeIDColumn }, true));
			// Node.OwnerID points at a user. As with the other relations, deleting the user
			// cascades to the nodes it owns, and from there to their subfolders, their site users
			// and the sites that use them as default home.
			Relations.Add(new DataRelation("FK_User_Node", new DataColumn[] { User.UserIDColumn }, new DataColumn[] { Node.OwnerIDColumn }, true));
			// Node.GroupID points at a group. Both OwnerID and GroupID may be null, which the
			// foreign keys accept.
			Relations.Add(new DataRelation("FK_Group_Node", new DataColumn[] { Group.GroupIDColumn }, new DataColumn[] { Node.GroupIDColumn }, true));
			// NodeType.PlugInID names the plug-in behind the type. NodeTypeRow.PlugInName in the
			// members part reads it through this relation and gets null when the column is null.
			Relations.Add(new DataRelation("FK_PlugIn_NodeType", new DataColumn[] { PlugIn.PlugInIDColumn }, new DataColumn[] { NodeType.PlugInIDColumn }, true));
			// PlugInType is keyed by int. A plug-in's non-null PlugInTypeID must name a loaded
			// PlugInType row, so type rows are added before plug-ins while constraints are
			// enforced.
			Relations.Add(new DataRelation("FK_PlugInType_PlugIn", new DataColumn[] { PlugInType.PlugInTypeIDColumn }, new DataColumn[] { PlugIn.PlugInTypeIDColumn }, true));
			// Authenticator rows hang off a plug-in, a site and a user at once, and deleting any
			// of the three deletes them.
			Relations.Add(new DataRelation("FK_PlugIn_Authenticator", new DataColumn[] { PlugIn.PlugInIDColumn }, new DataColumn[] { Authenticator.PlugInIDColumn }, true));
			Relations.Add(new DataRelation("FK_Site_Authenticator", new DataColumn[] { Site.SiteIDColumn }, new DataColumn[] { Authenticator.SiteIDColumn }, true));
			Relations.Add(new DataRelation("FK_User_Authenticator", new DataColumn[] { User.UserIDColumn }, new DataColumn[] { Authenticator.UserIDColumn }, true));
			// A web app names the plug-in that serves it and is deleted along with that plug-in.
			Relations.Add(new DataRelation("FK_PlugIn_WebApp", new DataColumn[] { PlugIn.PlugInIDColumn }, new DataColumn[] { WebApp.PlugInIDColumn }, true));
			// Group plug-in permissions follow both their plug-in and their group.
			// UserPlugInPermission has no relations here, so its PlugInID and UserID are not
			// checked against those tables.
			Relations.Add(new DataRelation("FK_PlugIn_GroupPlugInPermission", new DataColumn[] { PlugIn.PlugInIDColumn }, new DataColumn[] { GroupPlugInPermission.PlugInIDColumn }, true));
			Relations.Add(new DataRelation("FK_Group_GroupPlugInPermission", new DataColumn[] { Group.GroupIDColumn }, new DataColumn[] { GroupPlugInPermission.GroupIDColumn }, true));
			// This call must stay after the relations, because the members part's Initialize reads
			// Group and Server and subscribes to every table in Tables.
			Initialize();
		}

		/// <summary>
		/// The members part implements this hook. It forwards each table's RowChanging to the set's
		/// RowChanging event and, while timestamping is on, stamps CreatedTime and ModifiedTime on
		/// tables that have them. It also gives each new Group row a fresh GroupID, relays Server
		/// row changes to ServerRow.Changed, and raises LogLevelChanged for the machine's own
		/// server row.
		/// </summary>
		partial void Initialize();

		/// <summary>
		/// Each table property looks its table up by name on every call and casts it. The cast
		/// holds because each table was added under the name its own constructor gives.
		/// </summary>
		public SiteDataTable Site
		{
			get { return (SiteDataTable)Tables["Site"]; }
		}

		public UserDataTable User
		{
			get { return (UserDataTable)Tables["User"]; }
		}

		public NodeDataTable Node
		{
			get { return (NodeDataTable)Tables["Node"]; }
		}

		public NodeTypeDataTable NodeType
		{
			get { return (NodeTypeDataTable)Tables["NodeType"]; }
		}

		public ServerDataTable Server
		{
			get { return (ServerDataTable)Tables["Server"]; }
		}

		public ServerSiteDataTable ServerSite
		{
			get { return (ServerSiteDataTable)Tables["ServerSite"]; }
		}

		public PlugInDataTable PlugIn
		{
			get { return (PlugInDataTable)Tables["PlugIn"]; }
		}

		public PlugInTypeDataTable PlugInType
		{
			get { return (PlugInTypeDataTable)Tables["PlugInType"]; }
		}

		public GroupDataTable Group
		{
			get { return (GroupDataTable)Tables["Group"]; }
		}

		public MembershipDataTable Membership
		{
			get { return (MembershipDataTable)Tables["Membership"]; }
		}

		public SiteUserDataTable SiteUser
		{
			get { return (SiteUserDataTable)Tables["SiteUser"]; }
		}

		public IPFilterDataTable IPFilter
		{
			get { return (IPFilterDataTable)Tables["IPFilter"]; }
		}

		public IPFilterRuleDataTable IPFilterRule
		{
			get { return (IPFilterRuleDataTable)Tables["IPFilterRule"]; }
		}

		public HttpHeaderDataTable HttpHeader
		{
			get { return (HttpHeaderDataTable)Tables["HttpHeader"]; }
		}

		public MimeTypeDataTable MimeType
		{
			get { return (MimeTypeDataTable)Tables["MimeType"]; }
		}

		public AuthenticatorDataTable Authenticator
		{
			get { return (AuthenticatorDataTable)Tables["Authenticator"]; }
		}

		public WebAppDataTable WebApp
		{
			get { return (WebAppDataTable)Tables["WebApp"]; }
		}

		public SiteWebAppDataTable SiteWebApp
		{
			get { return (SiteWebAppDataTable)Tables["SiteWebApp"]; }
		}

		/// <summary>
		/// Global has no primary key, so its rows are reached by index or Select rather than by
		/// Rows.Find.
		/// </summary>
		public GlobalDataTable Global
		{
			get { return (GlobalDataTable)Tables["Global"]; }
		}

		/// <summary>
		/// The ChangeSetID columns of the other tables have no relation to this table, so their
		/// values are not checked against its rows.
		/// </summary>
		public ChangeSetDataTable ChangeSet
		{
			get { return (ChangeSetDataTable)Tables["ChangeSet"]; }
		}

		public GroupPlugInPermissionDataTable GroupPlugInPermission
		{
			get { return (GroupPlugInPermissionDataTable)Tables["GroupPlugInPermission"]; }
		}

		public UserPlugInPermissionDataTable UserPlugInPermission
		{
			get { return (UserPlugInPermissionDataTable)Tables["UserPlugInPermission"]; }
		}

		/// <summary>
		/// Language is keyed by an int LanguageID. User.LanguageID has no relation to it, so a
		/// user's language value is not checked here.
		/// </summary>
		public LanguageDataTable Language
		{
			get { return (LanguageDataTable)Tables["Language"]; }
		}

		/// <summary>
		/// ConfigEdition and VersionMajor, VersionMiddle and VersionMinor in the members part read
		/// only the first row and return Edition.Free or 0 while the table is empty. The
		/// ConfigEdition setter adds a row first when there is none.
		/// </summary>
		public VersionDataTable Version
		{
			get { return (VersionDataTable)Tables["Version"]; }
		}

		public partial class SiteDataTable : TypedDataTable<SiteRow>
		{
			/// <summary>
			/// Columns are added in this order. Bool and most int settings are given false or 0 as
			/// AddColumn's third argument, and most reference-typed and optional columns are given
			/// null. Because the table has a CreatedTime column, the members part stamps
			/// CreatedTime and ModifiedTime on its rows.
			/// </summary>
			public SiteDataTable()
				: base("Site")
			{
				// SiteID is the key column. The primary key added at the end of the constructor
				// makes it non-null and unique.
				AddColumn("SiteID", typeof(Guid), null);
				AddColumn("Name", typeof(string), null);
				AddColumn("Enabled", typeof(bool), (object)false);
				// System marks the built-in site. NonSystemSites filters on it, SystemSite finds
				// that row by a fixed ID, and SiteRow.CanDelete refuses deletion while it is set.
				AddColumn("System", typeof(bool), (object)false);
				// These binary columns hold the certificate and the SSH key pairs. Each is paired
				// on SiteRow with IsXNull and SetXNull, since reading DBNull through the byte[]
				// cast throws.
				AddColumn("SSLCertificate", typeof(byte[]), null);
				AddColumn("SSLCertificatePassword", typeof(string), null);
				AddColumn("SSHKeyPairRSA", typeof(byte[]), null);
				AddColumn("SSHKeyPairDSA", typeof(byte[]), null);
				// While constraints are enforced, a non-null value here must name an existing Node
				// row through FK_Node_Site. SiteRow.DefaultHomeDirRow reads the node it names.
				AddColumn("DefaultHomeDirID", typeof(Guid), null);
				AddColumn("FilenameFilter", typeof(string), null);
				AddColumn("HTMLListingTemplate", typeof(string), null);
				AddColumn("HTMLErrorTemplate", typeof(string), null);
				AddColumn("FTPEnabled", typeof(bool), (object)false);
				AddColumn("FTPSEnabled", typeof(bool), (object)false);
				AddColumn("FTPSImplicitEnabled", typeof(bool), (object)false);
				AddColumn("FTPSVerifyClient", typeof(bool), (object)false);
				AddColumn("SFTPEnabled", typeof(bool), (object)false);
				AddColumn("SCPEnabled", typeof(bool), (object)false);
				AddColumn("SSHTerminalEnabled", typeof(bool), (object)false);
				AddColumn("SSHForwardingEnabled", typeof(bool), (object)false);
				AddColumn("HTTPEnabled", typeof(bool), (object)false);
				AddColumn("HTTPSEnabled", typeof(bool), (object)false);
				AddColumn("HTTPBasicAuth", typeof(bool), (object)false);
				AddColumn("SharingEnabled", typeof(bool), (object)false);
				AddColumn("JSSEnabled", typeof(bool), (object)false);
				AddColumn("AnonymousEnabled", typeof(bool), (object)false);
				AddColumn("AnonymousHTTPEnabled", typeof(bool), (object)false);
				AddColumn("AnonymousMaxConnections", typeof(int), (object)0);
				// No relation links this column to User. UserRow.IsAnonymousUser in the members
				// part scans every site and compares this column with the user's ID instead.
				AddColumn("AnonymousUserID", typeof(Guid), null);
				AddColumn("HomeDirIsRoot", typeof(bool), (object)false);
				AddColumn("DefaultDomain", typeof(string), null);
				AddColumn("ArchiveNavEnabled", typeof(bool), (object)false);
				AddColumn("ArchiveNavSuffix", typeof(string), null);
				AddColumn("AutoBanDuration", typeof(int), (object)0);
				AddColumn("AutoBanTriggerCount", typeof(int), (object)0);
				AddColumn("AutoBanTriggerPeriod", typeof(int), (object)0);
				AddColumn("BackslashPathSep", typeof(bool), (object)false);
				AddColumn("DefaultCulture", typeof(string), null);
				AddColumn("Encoding", typeof(string), null);
				AddColumn("HideProductVersion", typeof(bool), (object)false);
				// This column is optional; when set it must name an IPFilter row through
				// FK_IPFilter_Site, and the members part's IPFilterRow.ToString describes that
				// filter.
				AddColumn("IPFilterID", typeof(Guid), null);
				AddColumn("ListingFormatID", typeof(int), (object)0);
				AddColumn("MaxConnections", typeof(int), (object)0);
				AddColumn("MaxConnectionsHTTP", typeof(int), (object)0);
				AddColumn("MaxConnectionsPerUser", typeof(int), (object)0);
				AddColumn("MaxLoginAttempts", typeof(int), (object)0);
				AddColumn("MinimumSSLVersion", typeof(int), (object)0);
				AddColumn("PASVIP", typeof(string), null);
				// Unlike the other int settings, these two take null as the third argument and
				// come with IsPASVPortMinNull and IsPASVPortMaxNull, so an unset range can be told
				// apart from a port of 0.
				AddColumn("PASVPortMin", typeof(int), null);
				AddColumn("PASVPortMax", typeof(int), null);
				AddColumn("Permissions", typeof(string), null);
				AddColumn("PortFTP", typeof(int), (object)0);
				AddColumn("PortFTPSImplicit", typeof(int), (object)0);
				AddColumn("PortHTTP", typeof(int), (object)0);
				AddColumn("PortHTTPS", typeof(int), (object)0);
				AddColumn("PortSFTP", typeof(int), (object)0);
				AddColumn("RedirectPassiveIPSecureOnly", typeof(bool), (object)false);
				// The column is given the int value of SSHAuthenticationType.All, the same value
				// the User table's SSHAuthTypes column gets.
				AddColumn("SSHAuthTypes", typeof(int), (object)(int)EnterpriseDT.Net.Ssh.SSHAuthenticationType.All);
				AddColumn("SSHCipher", typeof(int), (object)0);
				AddColumn("SSHCompression", typeof(int), (object)0);
				AddColumn("SSHKeyAlgorithm", typeof(int), (object)0);
				AddColumn("SSHKeyExchange", typeof(int), (object)0);
				AddColumn("SSHMAC", typeof(int), (object)0);
				AddColumn("SSLCipherSuites", typeof(int), (object)0);
				AddColumn("ShowHiddenFiles", typeof(bool), (object)false);
				AddColumn("TimeoutHTTP", typeof(int), (object)0);
				AddColumn("TimeoutIdle", typeof(int), (object)0);
				AddColumn("TimeoutLogin", typeof(int), (object)0);
				AddColumn("TimeoutPassiveWait", typeof(int), (object)0);
				AddColumn("TimeoutStalled", typeof(int), (object)0);
				AddColumn("WelcomeMessage", typeof(string), null);
				// CreatedTime and ModifiedTime are written by the members part's handlers: both
				// are set when a row is made, and ModifiedTime is set again when any other column
				// of an attached row changes.
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// The final true makes this the primary key, which Rows.Find in FindBySiteID and
				// in the indexer relies on. A primary key column refuses null and duplicates, so
				// each site needs its own SiteID before it is added.
				Constraints.Add(new UniqueConstraint("PK_Site", new DataColumn[] { SiteIDColumn }, true));
			}

			/// <summary>
			/// Column properties look each column up by name on every call, and every SiteRow
			/// accessor goes through them, so a misspelt name fails only when that accessor runs.
			/// </summary>
			public DataColumn SiteIDColumn { get { return Columns["SiteID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn EnabledColumn { get { return Columns["Enabled"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn SSLCertificateColumn { get { return Columns["SSLCertificate"]; } }
			public DataColumn SSLCertificatePasswordColumn { get { return Columns["SSLCertificatePassword"]; } }
			public DataColumn SSHKeyPairRSAColumn { get { return Columns["SSHKeyPairRSA"]; } }
			public DataColumn SSHKeyPairDSAColumn { get { return Columns["SSHKeyPairDSA"]; } }
			public DataColumn DefaultHomeDirIDColumn { get { return Columns["DefaultHomeDirID"]; } }
			public DataColumn FilenameFilterColumn { get { return Columns["FilenameFilter"]; } }
			public DataColumn HTMLListingTemplateColumn { get { return Columns["HTMLListingTemplate"]; } }
			public DataColumn HTMLErrorTemplateColumn { get { return Columns["HTMLErrorTemplate"]; } }
			public DataColumn FTPEnabledColumn { get { return Columns["FTPEnabled"]; } }
			public DataColumn FTPSEnabledColumn { get { return Columns["FTPSEnabled"]; } }
			public DataColumn FTPSImplicitEnabledColumn { get { return Columns["FTPSImplicitEnabled"]; } }
			public DataColumn FTPSVerifyClientColumn { get { return Columns["FTPSVerifyClient"]; } }
			public DataColumn SFTPEnabledColumn { get { return Columns["SFTPEnabled"]; } }
			public DataColumn SCPEnabledColumn { get { return Columns["SCPEnabled"]; } }
			public DataColumn SSHTerminalEnabledColumn { get { return Columns["SSHTerminalEnabled"]; } }
			public DataColumn SSHForwardingEnabledColumn { get { return Columns["SSHForwardingEnabled"]; } }
			public DataColumn HTTPEnabledColumn { get { return Columns["HTTPEnabled"]; } }
			public DataColumn HTTPSEnabledColumn { get { return Columns["HTTPSEnabled"]; } }
			public DataColumn HTTPBasicAuthColumn { get { return Columns["HTTPBasicAuth"]; } }
			public DataColumn SharingEnabledColumn { get { return Columns["SharingEnabled"]; } }
			public DataColumn JSSEnabledColumn { get { return Columns["JSSEnabled"]; } }
			public DataColumn AnonymousEnabledColumn { get { return Columns["AnonymousEnabled"]; } }
			public DataColumn AnonymousHTTPEnabledColumn { get { return Columns["AnonymousHTTPEnabled"]; } }
			public DataColumn AnonymousMaxConnectionsColumn { get { return Columns["AnonymousMaxConnections"]; } }
			public DataColumn AnonymousUserIDColumn { get { return Columns["AnonymousUserID"]; } }
			public DataColumn ArchiveNavEnabledColumn { get { return Columns["ArchiveNavEnabled"]; } }
			public DataColumn ArchiveNavSuffixColumn { get { return Columns["ArchiveNavSuffix"]; } }
			public DataColumn AutoBanDurationColumn { get { return Columns["AutoBanDuration"]; } }
			public DataColumn AutoBanTriggerCountColumn { get { return Columns["AutoBanTriggerCount"]; } }
			public DataColumn AutoBanTriggerPeriodColumn { get { return Columns["AutoBanTriggerPeriod"]; } }
			public DataColumn BackslashPathSepColumn { get { return Columns["BackslashPathSep"]; } }
			public DataColumn DefaultCultureColumn { get { return Columns["DefaultCulture"]; } }
			public DataColumn EncodingColumn { get { return Columns["Encoding"]; } }
			public DataColumn HideProductVersionColumn { get { return Columns["HideProductVersion"]; } }
			public DataColumn IPFilterIDColumn { get { return Columns["IPFilterID"]; } }
			public DataColumn ListingFormatIDColumn { get { return Columns["ListingFormatID"]; } }
			public DataColumn MaxConnectionsColumn { get { return Columns["MaxConnections"]; } }
			public DataColumn MaxConnectionsHTTPColumn { get { return Columns["MaxConnectionsHTTP"]; } }
			public DataColumn MaxConnectionsPerUserColumn { get { return Columns["MaxConnectionsPerUser"]; } }
			public DataColumn MaxLoginAttemptsColumn { get { return Columns["MaxLoginAttempts"]; } }
			public DataColumn MinimumSSLVersionColumn { get { return Columns["MinimumSSLVersion"]; } }
			public DataColumn PASVIPColumn { get { return Columns["PASVIP"]; } }
			public DataColumn PASVPortMinColumn { get { return Columns["PASVPortMin"]; } }
			public DataColumn PASVPortMaxColumn { get { return Columns["PASVPortMax"]; } }
			public DataColumn PermissionsColumn { get { return Columns["Permissions"]; } }
			public DataColumn PortFTPColumn { get { return Columns["PortFTP"]; } }
			public DataColumn PortFTPSImplicitColumn { get { return Columns["PortFTPSImplicit"]; } }
			public DataColumn PortHTTPColumn { get { return Columns["PortHTTP"]; } }
			public DataColumn PortHTTPSColumn { get { return Columns["PortHTTPS"]; } }
			public DataColumn PortSFTPColumn { get { return Columns["PortSFTP"]; } }
			public DataColumn RedirectPassiveIPSecureOnlyColumn { get { return Columns["RedirectPassiveIPSecureOnly"]; } }
			public DataColumn SSHAuthTypesColumn { get { return Columns["SSHAuthTypes"]; } }
			public DataColumn SSHCipherColumn { get { return Columns["SSHCipher"]; } }
			public DataColumn SSHCompressionColumn { get { return Columns["SSHCompression"]; } }
			public DataColumn SSHKeyAlgorithmColumn { get { return Columns["SSHKeyAlgorithm"]; } }
			public DataColumn SSHKeyExchangeColumn { get { return Columns["SSHKeyExchange"]; } }
			public DataColumn SSHMACColumn { get { return Columns["SSHMAC"]; } }
			public DataColumn SSLCipherSuitesColumn { get { return Columns["SSLCipherSuites"]; } }
			public DataColumn ShowHiddenFilesColumn { get { return Columns["ShowHiddenFiles"]; } }
			public DataColumn TimeoutHTTPColumn { get { return Columns["TimeoutHTTP"]; } }
			public DataColumn TimeoutIdleColumn { get { return Columns["TimeoutIdle"]; } }
			public DataColumn TimeoutLoginColumn { get { return Columns["TimeoutLogin"]; } }
			public DataColumn TimeoutPassiveWaitColumn { get { return Columns["TimeoutPassiveWait"]; } }
			public DataColumn TimeoutStalledColumn { get { return Columns["TimeoutStalled"]; } }
			public DataColumn WelcomeMessageColumn { get { return Columns["WelcomeMessage"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			/// <summary>
			/// ADO.NET calls this whenever the table makes a row, whether through NewRow, loading
			/// or merging, so every row in the table is a SiteRow and the casts below hold.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new SiteRow(builder);
			}

			/// <summary>
			/// Returns a detached row that is not in the table until AddSiteRow is called. Creating
			/// it raises TableNewRow, so while timestamping is on the members part stamps
			/// CreatedTime and ModifiedTime right away.
			/// </summary>
			public SiteRow NewSiteRow()
			{
				return (SiteRow)NewRow();
			}

			/// <summary>
			/// Rows.Add checks the primary key and the foreign keys, so a missing or duplicate
			/// SiteID, or a DefaultHomeDirID that names no node, throws here while constraints are
			/// enforced. The forwarded RowChanging event lets a handler veto the add by throwing.
			/// </summary>
			public void AddSiteRow(SiteRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Returns null when no row has the key; the indexer below gives the same result.
			/// </summary>
			public SiteRow FindBySiteID(Guid SiteID)
			{
				return (SiteRow)Rows.Find(new object[] { SiteID });
			}

			public SiteRow this[Guid siteID]
			{
				get { return (SiteRow)Rows.Find(siteID); }
			}
		}

		public partial class SiteRow : DataRow
		{
			/// <summary>
			/// Cached once from Table, so each accessor reaches its column through the typed table
			/// without casting again.
			/// </summary>
			private readonly SiteDataTable table;

			/// <summary>
			/// The base constructor has already bound the row to its table, so Table can be cast
			/// here.
			/// </summary>
			internal SiteRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (SiteDataTable)Table;
			}

			/// <summary>
			/// Accessors cast the stored value. A column holding DBNull throws
			/// InvalidCastException, which is why optional columns come with an IsXNull test to
			/// call first; reading a deleted row throws as well.
			/// </summary>
			public Guid SiteID { get { return (Guid)this[table.SiteIDColumn]; } set { this[table.SiteIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public bool Enabled { get { return (bool)this[table.EnabledColumn]; } set { this[table.EnabledColumn] = value; } }
			/// <summary>
			/// A member named System hides the System namespace inside this class, so code in
			/// SiteRow writes DBNull and Guid unqualified, and a qualified name here would need
			/// global::System.
			/// </summary>
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			public byte[] SSLCertificate { get { return (byte[])this[table.SSLCertificateColumn]; } set { this[table.SSLCertificateColumn] = value; } }
			public bool IsSSLCertificateNull() { return IsNull(table.SSLCertificateColumn); }
			/// <summary>
			/// SetXNull stores DBNull.Value rather than null. After it, IsSSLCertificateNull
			/// returns true and the getter throws until a value is set again.
			/// </summary>
			public void SetSSLCertificateNull() { this[table.SSLCertificateColumn] = DBNull.Value; }
			public string SSLCertificatePassword { get { return (string)this[table.SSLCertificatePasswordColumn]; } set { this[table.SSLCertificatePasswordColumn] = value; } }
			public bool IsSSLCertificatePasswordNull() { return IsNull(table.SSLCertificatePasswordColumn); }
			public void SetSSLCertificatePasswordNull() { this[table.SSLCertificatePasswordColumn] = DBNull.Value; }
			public byte[] SSHKeyPairRSA { get { return (byte[])this[table.SSHKeyPairRSAColumn]; } set { this[table.SSHKeyPairRSAColumn] = value; } }
			public bool IsSSHKeyPairRSANull() { return IsNull(table.SSHKeyPairRSAColumn); }
			public void SetSSHKeyPairRSANull() { this[table.SSHKeyPairRSAColumn] = DBNull.Value; }
			public byte[] SSHKeyPairDSA { get { return (byte[])this[table.SSHKeyPairDSAColumn]; } set { this[table.SSHKeyPairDSAColumn] = value; } }
			public bool IsSSHKeyPairDSANull() { return IsNull(table.SSHKeyPairDSAColumn); }
			public void SetSSHKeyPairDSANull() { this[table.SSHKeyPairDSAColumn] = DBNull.Value; }
			/// <summary>
			/// This column has no null test on the row. DefaultHomeDirRow below returns the node it
			/// names, or null when no node matches.
			/// </summary>
			public Guid DefaultHomeDirID { get { return (Guid)this[table.DefaultHomeDirIDColumn]; } set { this[table.DefaultHomeDirIDColumn] = value; } }
			public string FilenameFilter { get { return (string)this[table.FilenameFilterColumn]; } set { this[table.FilenameFilterColumn] = value; } }
			public bool IsFilenameFilterNull() { return IsNull(table.FilenameFilterColumn); }
			public void SetFilenameFilterNull() { this[table.FilenameFilterColumn] = DBNull.Value; }
			public string HTMLListingTemplate { get { return (string)this[table.HTMLListingTemplateColumn]; } set { this[table.HTMLListingTemplateColumn] = value; } }
			public bool IsHTMLListingTemplateNull() { return IsNull(table.HTMLListingTemplateColumn); }
			public void SetHTMLListingTemplateNull() { this[table.HTMLListingTemplateColumn] = DBNull.Value; }
			public string HTMLErrorTemplate { get { return (string)this[table.HTMLErrorTemplateColumn]; } set { this[table.HTMLErrorTemplateColumn] = value; } }
			public bool IsHTMLErrorTemplateNull() { return IsNull(table.HTMLErrorTemplateColumn); }
			public void SetHTMLErrorTemplateNull() { this[table.HTMLErrorTemplateColumn] = DBNull.Value; }
			public bool FTPEnabled { get { return (bool)this[table.FTPEnabledColumn]; } set { this[table.FTPEnabledColumn] = value; } }
			public bool FTPSEnabled { get { return (bool)this[table.FTPSEnabledColumn]; } set { this[table.FTPSEnabledColumn] = value; } }
			public bool FTPSImplicitEnabled { get { return (bool)this[table.FTPSImplicitEnabledColumn]; } set { this[table.FTPSImplicitEnabledColumn] = value; } }
			public bool FTPSVerifyClient { get { return (bool)this[table.FTPSVerifyClientColumn]; } set { this[table.FTPSVerifyClientColumn] = value; } }
			public bool SFTPEnabled { get { return (bool)this[table.SFTPEnabledColumn]; } set { this[table.SFTPEnabledColumn] = value; } }
			public bool SCPEnabled { get { return (bool)this[table.SCPEnabledColumn]; } set { this[table.SCPEnabledColumn] = value; } }
			public bool SSHTerminalEnabled { get { return (bool)this[table.SSHTerminalEnabledColumn]; } set { this[table.SSHTerminalEnabledColumn] = value; } }
			public bool SSHForwardingEnabled { get { return (bool)this[table.SSHForwardingEnabledColumn]; } set { this[table.SSHForwardingEnabledColumn] = value; } }
			public bool HTTPEnabled { get { return (bool)this[table.HTTPEnabledColumn]; } set { this[table.HTTPEnabledColumn] = value; } }
			public bool HTTPSEnabled { get { return (bool)this[table.HTTPSEnabledColumn]; } set { this[table.HTTPSEnabledColumn] = value; } }
			public bool HTTPBasicAuth { get { return (bool)this[table.HTTPBasicAuthColumn]; } set { this[table.HTTPBasicAuthColumn] = value; } }
			public bool SharingEnabled { get { return (bool)this[table.SharingEnabledColumn]; } set { this[table.SharingEnabledColumn] = value; } }
			public bool JSSEnabled { get { return (bool)this[table.JSSEnabledColumn]; } set { this[table.JSSEnabledColumn] = value; } }
			public bool AnonymousEnabled { get { return (bool)this[table.AnonymousEnabledColumn]; } set { this[table.AnonymousEnabledColumn] = value; } }
			public bool AnonymousHTTPEnabled { get { return (bool)this[table.AnonymousHTTPEnabledColumn]; } set { this[table.AnonymousHTTPEnabledColumn] = value; } }
			public int AnonymousMaxConnections { get { return (int)this[table.AnonymousMaxConnectionsColumn]; } set { this[table.AnonymousMaxConnectionsColumn] = value; } }
			/// <summary>
			/// IsAnonymousUser in the members part reads this only after IsAnonymousUserIDNull
			/// returns false, since the Guid cast throws on DBNull.
			/// </summary>
			public Guid AnonymousUserID { get { return (Guid)this[table.AnonymousUserIDColumn]; } set { this[table.AnonymousUserIDColumn] = value; } }
			public bool IsAnonymousUserIDNull() { return IsNull(table.AnonymousUserIDColumn); }
			public void SetAnonymousUserIDNull() { this[table.AnonymousUserIDColumn] = DBNull.Value; }
			public bool ArchiveNavEnabled { get { return (bool)this[table.ArchiveNavEnabledColumn]; } set { this[table.ArchiveNavEnabledColumn] = value; } }
			public string ArchiveNavSuffix { get { return (string)this[table.ArchiveNavSuffixColumn]; } set { this[table.ArchiveNavSuffixColumn] = value; } }
			public bool IsArchiveNavSuffixNull() { return IsNull(table.ArchiveNavSuffixColumn); }
			public void SetArchiveNavSuffixNull() { this[table.ArchiveNavSuffixColumn] = DBNull.Value; }
			public int AutoBanDuration { get { return (int)this[table.AutoBanDurationColumn]; } set { this[table.AutoBanDurationColumn] = value; } }
			public int AutoBanTriggerCount { get { return (int)this[table.AutoBanTriggerCountColumn]; } set { this[table.AutoBanTriggerCountColumn] = value; } }
			public int AutoBanTriggerPeriod { get { return (int)this[table.AutoBanTriggerPeriodColumn]; } set { this[table.AutoBanTriggerPeriodColumn] = value; } }
			public bool BackslashPathSep { get { return (bool)this[table.BackslashPathSepColumn]; } set { this[table.BackslashPathSepColumn] = value; } }
			public string DefaultCulture { get { return (string)this[table.DefaultCultureColumn]; } set { this[table.DefaultCultureColumn] = value; } }
			public bool IsDefaultCultureNull() { return IsNull(table.DefaultCultureColumn); }
			public void SetDefaultCultureNull() { this[table.DefaultCultureColumn] = DBNull.Value; }
			public string Encoding { get { return (string)this[table.EncodingColumn]; } set { this[table.EncodingColumn] = value; } }
			public bool IsEncodingNull() { return IsNull(table.EncodingColumn); }
			public void SetEncodingNull() { this[table.EncodingColumn] = DBNull.Value; }
			public bool HideProductVersion { get { return (bool)this[table.HideProductVersionColumn]; } set { this[table.HideProductVersionColumn] = value; } }
			/// <summary>
			/// Optional link to a filter; test IsIPFilterIDNull before reading, or use IPFilterRow
			/// below, which returns null when no filter is set.
			/// </summary>
			public Guid IPFilterID { get { return (Guid)this[table.IPFilterIDColumn]; } set { this[table.IPFilterIDColumn] = value; } }
			public bool IsIPFilterIDNull() { return IsNull(table.IPFilterIDColumn); }
			public void SetIPFilterIDNull() { this[table.IPFilterIDColumn] = DBNull.Value; }
			public int ListingFormatID { get { return (int)this[table.ListingFormatIDColumn]; } set { this[table.ListingFormatIDColumn] = value; } }
			public int MaxConnections { get { return (int)this[table.MaxConnectionsColumn]; } set { this[table.MaxConnectionsColumn] = value; } }
			public int MaxConnectionsHTTP { get { return (int)this[table.MaxConnectionsHTTPColumn]; } set { this[table.MaxConnectionsHTTPColumn] = value; } }
			public int MaxConnectionsPerUser { get { return (int)this[table.MaxConnectionsPerUserColumn]; } set { this[table.MaxConnectionsPerUserColumn] = value; } }
			public int MaxLoginAttempts { get { return (int)this[table.MaxLoginAttemptsColumn]; } set { this[table.MaxLoginAttemptsColumn] = value; } }
			public int MinimumSSLVersion { get { return (int)this[table.MinimumSSLVersionColumn]; } set { this[table.MinimumSSLVersionColumn] = value; } }
			public string PASVIP { get { return (string)this[table.PASVIPColumn]; } set { this[table.PASVIPColumn] = value; } }
			public bool IsPASVIPNull() { return IsNull(table.PASVIPColumn); }
			public void SetPASVIPNull() { this[table.PASVIPColumn] = DBNull.Value; }
			/// <summary>
			/// Read this only after IsPASVPortMinNull returns false; SetPASVPortMinNull puts the
			/// range start back to unset.
			/// </summary>
			public int PASVPortMin { get { return (int)this[table.PASVPortMinColumn]; } set { this[table.PASVPortMinColumn] = value; } }
			public bool IsPASVPortMinNull() { return IsNull(table.PASVPortMinColumn); }
			public void SetPASVPortMinNull() { this[table.PASVPortMinColumn] = DBNull.Value; }
			public int PASVPortMax { get { return (int)this[table.PASVPortMaxColumn]; } set { this[table.PASVPortMaxColumn] = value; } }
			public bool IsPASVPortMaxNull() { return IsNull(table.PASVPortMaxColumn); }
			public void SetPASVPortMaxNull() { this[table.PASVPortMaxColumn] = DBNull.Value; }
			public string Permissions { get { return (string)this[table.PermissionsColumn]; } set { this[table.PermissionsColumn] = value; } }
			public bool IsPermissionsNull() { return IsNull(table.PermissionsColumn); }
			public void SetPermissionsNull() { this[table.PermissionsColumn] = DBNull.Value; }
			public int PortFTP { get { return (int)this[table.PortFTPColumn]; } set { this[table.PortFTPColumn] = value; } }
			public int PortFTPSImplicit { get { return (int)this[table.PortFTPSImplicitColumn]; } set { this[table.PortFTPSImplicitColumn] = value; } }
			public int PortHTTP { get { return (int)this[table.PortHTTPColumn]; } set { this[table.PortHTTPColumn] = value; } }
			public int PortHTTPS { get { return (int)this[table.PortHTTPSColumn]; } set { this[table.PortHTTPSColumn] = value; } }
			public int PortSFTP { get { return (int)this[table.PortSFTPColumn]; } set { this[table.PortSFTPColumn] = value; } }
			public bool RedirectPassiveIPSecureOnly { get { return (bool)this[table.RedirectPassiveIPSecureOnlyColumn]; } set { this[table.RedirectPassiveIPSecureOnlyColumn] = value; } }
			/// <summary>
			/// The int stores an SSHAuthenticationType value, as the column's given value shows.
			/// </summary>
			public int SSHAuthTypes { get { return (int)this[table.SSHAuthTypesColumn]; } set { this[table.SSHAuthTypesColumn] = value; } }
			public int SSHCipher { get { return (int)this[table.SSHCipherColumn]; } set { this[table.SSHCipherColumn] = value; } }
			public int SSHCompression { get { return (int)this[table.SSHCompressionColumn]; } set { this[table.SSHCompressionColumn] = value; } }
			public int SSHKeyAlgorithm { get { return (int)this[table.SSHKeyAlgorithmColumn]; } set { this[table.SSHKeyAlgorithmColumn] = value; } }
			public int SSHKeyExchange { get { return (int)this[table.SSHKeyExchangeColumn]; } set { this[table.SSHKeyExchangeColumn] = value; } }
			public int SSHMAC { get { return (int)this[table.SSHMACColumn]; } set { this[table.SSHMACColumn] = value; } }
			public int SSLCipherSuites { get { return (int)this[table.SSLCipherSuitesColumn]; } set { this[table.SSLCipherSuitesColumn] = value; } }
			public bool ShowHiddenFiles { get { return (bool)this[table.ShowHiddenFilesColumn]; } set { this[table.ShowHiddenFilesColumn] = value; } }
			public int TimeoutHTTP { get { return (int)this[table.TimeoutHTTPColumn]; } set { this[table.TimeoutHTTPColumn] = value; } }
			public int TimeoutIdle { get { return (int)this[table.TimeoutIdleColumn]; } set { this[table.TimeoutIdleColumn] = value; } }
			public int TimeoutLogin { get { return (int)this[table.TimeoutLoginColumn]; } set { this[table.TimeoutLoginColumn] = value; } }
			public int TimeoutPassiveWait { get { return (int)this[table.TimeoutPassiveWaitColumn]; } set { this[table.TimeoutPassiveWaitColumn] = value; } }
			public int TimeoutStalled { get { return (int)this[table.TimeoutStalledColumn]; } set { this[table.TimeoutStalledColumn] = value; } }
			public string WelcomeMessage { get { return (string)this[table.WelcomeMessageColumn]; } set { this[table.WelcomeMessageColumn] = value; } }
			public bool IsWelcomeMessageNull() { return IsNull(table.WelcomeMessageColumn); }
			public void SetWelcomeMessageNull() { this[table.WelcomeMessageColumn] = DBNull.Value; }
			/// <summary>
			/// Set on a new row by the members part's TableNewRow handler while timestamping is on.
			/// The ColumnChanged handler leaves it alone and restamps only ModifiedTime.
			/// </summary>
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

			/// <summary>
			/// Returns the SiteUser rows whose SiteID matches through FK_Site_SiteUser, as an empty
			/// array when there are none. UserRow's members-part Sites list and indexer reach the
			/// same rows from the user side.
			/// </summary>
			public SiteUserRow[] GetSiteUserRows()
			{
				return (SiteUserRow[])GetChildRows(Table.ChildRelations["FK_Site_SiteUser"]);
			}

			public SiteWebAppRow[] GetSiteWebAppRows()
			{
				return (SiteWebAppRow[])GetChildRows(Table.ChildRelations["FK_Site_SiteWebApp"]);
			}

			public HttpHeaderRow[] GetHttpHeaderRows()
			{
				return (HttpHeaderRow[])GetChildRows(Table.ChildRelations["FK_Site_HttpHeader"]);
			}

			public MimeTypeRow[] GetMimeTypeRows()
			{
				return (MimeTypeRow[])GetChildRows(Table.ChildRelations["FK_Site_MimeType"]);
			}

			/// <summary>
			/// The members part's EnabledServersString and the Guid indexer on SiteRow both scan
			/// these links.
			/// </summary>
			public ServerSiteRow[] GetServerSiteRows()
			{
				return (ServerSiteRow[])GetChildRows(Table.ChildRelations["FK_Site_ServerSite"]);
			}

			/// <summary>
			/// The getter finds the Node row whose NodeID equals DefaultHomeDirID, or returns null.
			/// The setter copies the given node's NodeID into DefaultHomeDirID, and null writes
			/// DBNull.
			/// </summary>
			public NodeRow DefaultHomeDirRow
			{
				get { return (NodeRow)GetParentRow(Table.ParentRelations["FK_Node_Site"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Node_Site"]); }
			}

			/// <summary>
			/// Same pattern as DefaultHomeDirRow, through FK_IPFilter_Site: null when IPFilterID is
			/// unset or names no filter, and setting null clears the column.
			/// </summary>
			public IPFilterRow IPFilterRow
			{
				get { return (IPFilterRow)GetParentRow(Table.ParentRelations["FK_IPFilter_Site"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_IPFilter_Site"]); }
			}
		}

		public partial class UserDataTable : TypedDataTable<UserRow>
		{
			/// <summary>
			/// User columns. Enabled and the FTP, FTPS, SFTP, SCP, HTTP and HTTPS flags are given
			/// true, while JSS, sharing and the SSH terminal and forwarding flags are given false.
			/// </summary>
			public UserDataTable()
				: base("User")
			{
				AddColumn("UserID", typeof(Guid), null);
				AddColumn("UserName", typeof(string), null);
				AddColumn("Password", typeof(string), null);
				AddColumn("PasswordHash", typeof(string), null);
				AddColumn("FullName", typeof(string), null);
				AddColumn("Email", typeof(string), null);
				AddColumn("Description", typeof(string), null);
				AddColumn("Enabled", typeof(bool), (object)true);
				AddColumn("System", typeof(bool), (object)false);
				AddColumn("ExpiryDate", typeof(DateTime), null);
				AddColumn("FTPEnabled", typeof(bool), (object)true);
				AddColumn("FTPSEnabled", typeof(bool), (object)true);
				AddColumn("SFTPEnabled", typeof(bool), (object)true);
				AddColumn("SCPEnabled", typeof(bool), (object)true);
				AddColumn("HTTPEnabled", typeof(bool), (object)true);
				AddColumn("HTTPSEnabled", typeof(bool), (object)true);
				AddColumn("JSSEnabled", typeof(bool), (object)false);
				AddColumn("SharingEnabled", typeof(bool), (object)false);
				AddColumn("SSHForwardingEnabled", typeof(bool), (object)false);
				AddColumn("SSHTerminalEnabled", typeof(bool), (object)false);
				AddColumn("SSHTerminalShell", typeof(string), null);
				// The column is given SSHAuthenticationType.All as an int, like the Site table's
				// column of the same name.
				AddColumn("SSHAuthTypes", typeof(int), (object)(int)EnterpriseDT.Net.Ssh.SSHAuthenticationType.All);
				AddColumn("LanguageID", typeof(int), null);
				AddColumn("Permissions", typeof(string), null);
				// The quota columns are long and given null, and each has an IsXNull test on
				// UserRow.
				AddColumn("QuotaStorage", typeof(long), null);
				AddColumn("QuotaSpeedUpload", typeof(long), null);
				AddColumn("QuotaSpeedDownload", typeof(long), null);
				AddColumn("SSHPublicKeyRSA", typeof(byte[]), null);
				AddColumn("SSHPublicKeyDSA", typeof(byte[]), null);
				// IsWindowsUser in the members part compares this to "WINDOWS" with ordinal string
				// equality, so case matters there.
				AddColumn("AuthenticationTypeID", typeof(string), null);
				AddColumn("AuthorizationTypeID", typeof(string), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// UserID is the primary key, used by FindByUserID, the indexer, and every relation
				// where User is the parent.
				Constraints.Add(new UniqueConstraint("PK_User", new DataColumn[] { UserIDColumn }, true));
				// This constraint makes UserName unique without being a key. Adding a user, or
				// renaming one, to a name another row already has throws ConstraintException while
				// constraints are enforced. Comparison follows the table's CaseSensitive setting,
				// false unless changed, so "Ann" and "ann" clash.
				Constraints.Add(new UniqueConstraint("UK_UserName", new DataColumn[] { UserNameColumn }));
			}

			public DataColumn UserIDColumn { get { return Columns["UserID"]; } }
			public DataColumn UserNameColumn { get { return Columns["UserName"]; } }
			public DataColumn PasswordColumn { get { return Columns["Password"]; } }
			public DataColumn PasswordHashColumn { get { return Columns["PasswordHash"]; } }
			public DataColumn FullNameColumn { get { return Columns["FullName"]; } }
			public DataColumn EmailColumn { get { return Columns["Email"]; } }
			public DataColumn DescriptionColumn { get { return Columns["Description"]; } }
			public DataColumn EnabledColumn { get { return Columns["Enabled"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn ExpiryDateColumn { get { return Columns["ExpiryDate"]; } }
			public DataColumn FTPEnabledColumn { get { return Columns["FTPEnabled"]; } }
			public DataColumn FTPSEnabledColumn { get { return Columns["FTPSEnabled"]; } }
			public DataColumn SFTPEnabledColumn { get { return Columns["SFTPEnabled"]; } }
			public DataColumn SCPEnabledColumn { get { return Columns["SCPEnabled"]; } }
			public DataColumn HTTPEnabledColumn { get { return Columns["HTTPEnabled"]; } }
			public DataColumn HTTPSEnabledColumn { get { return Columns["HTTPSEnabled"]; } }
			public DataColumn JSSEnabledColumn { get { return Columns["JSSEnabled"]; } }
			public DataColumn SharingEnabledColumn { get { return Columns["SharingEnabled"]; } }
			public DataColumn SSHForwardingEnabledColumn { get { return Columns["SSHForwardingEnabled"]; } }
			public DataColumn SSHTerminalEnabledColumn { get { return Columns["SSHTerminalEnabled"]; } }
			public DataColumn SSHTerminalShellColumn { get { return Columns["SSHTerminalShell"]; } }
			public DataColumn SSHAuthTypesColumn { get { return Columns["SSHAuthTypes"]; } }
			public DataColumn LanguageIDColumn { get { return Columns["LanguageID"]; } }
			public DataColumn PermissionsColumn { get { return Columns["Permissions"]; } }
			public DataColumn QuotaStorageColumn { get { return Columns["QuotaStorage"]; } }
			public DataColumn QuotaSpeedUploadColumn { get { return Columns["QuotaSpeedUpload"]; } }
			public DataColumn QuotaSpeedDownloadColumn { get { return Columns["QuotaSpeedDownload"]; } }
			public DataColumn SSHPublicKeyRSAColumn { get { return Columns["SSHPublicKeyRSA"]; } }
			public DataColumn SSHPublicKeyDSAColumn { get { return Columns["SSHPublicKeyDSA"]; } }
			public DataColumn AuthenticationTypeIDColumn { get { return Columns["AuthenticationTypeID"]; } }
			public DataColumn AuthorizationTypeIDColumn { get { return Columns["AuthorizationTypeID"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			/// <summary>
			/// Makes every row of the table a UserRow, so NewUserRow and the Find methods can cast.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new UserRow(builder);
			}

			/// <summary>
			/// Returns a detached row already stamped with CreatedTime and ModifiedTime when
			/// timestamping is on; it gets no UserID here, so the caller must set one before
			/// AddUserRow.
			/// </summary>
			public UserRow NewUserRow()
			{
				return (UserRow)NewRow();
			}

			/// <summary>
			/// Throws on a missing or duplicate UserID or a duplicate UserName while constraints
			/// are enforced.
			/// </summary>
			public void AddUserRow(UserRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Returns null when no user has this ID; the indexer below does the same lookup.
			/// </summary>
			public UserRow FindByUserID(Guid UserID)
			{
				return (UserRow)Rows.Find(new object[] { UserID });
			}

			public UserRow this[Guid userID]
			{
				get { return (UserRow)Rows.Find(userID); }
			}
		}

		public partial class UserRow : DataRow
		{
			private readonly UserDataTable table;

			internal UserRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (UserDataTable)Table;
			}

			/// <summary>
			/// Changing UserID on an added user cascades the new value to its SiteUser,
			/// IPFilterRule, Membership, Node.OwnerID and Authenticator rows under the relations'
			/// default update rule.
			/// </summary>
			public Guid UserID { get { return (Guid)this[table.UserIDColumn]; } set { this[table.UserIDColumn] = value; } }
			public string UserName { get { return (string)this[table.UserNameColumn]; } set { this[table.UserNameColumn] = value; } }
			/// <summary>
			/// Password and PasswordHash are separate optional columns, each with its own null
			/// test.
			/// </summary>
			public string Password { get { return (string)this[table.PasswordColumn]; } set { this[table.PasswordColumn] = value; } }
			public bool IsPasswordNull() { return IsNull(table.PasswordColumn); }
			public void SetPasswordNull() { this[table.PasswordColumn] = DBNull.Value; }
			public string PasswordHash { get { return (string)this[table.PasswordHashColumn]; } set { this[table.PasswordHashColumn] = value; } }
			public bool IsPasswordHashNull() { return IsNull(table.PasswordHashColumn); }
			public void SetPasswordHashNull() { this[table.PasswordHashColumn] = DBNull.Value; }
			public string FullName { get { return (string)this[table.FullNameColumn]; } set { this[table.FullNameColumn] = value; } }
			public bool IsFullNameNull() { return IsNull(table.FullNameColumn); }
			public void SetFullNameNull() { this[table.FullNameColumn] = DBNull.Value; }
			public string Email { get { return (string)this[table.EmailColumn]; } set { this[table.EmailColumn] = value; } }
			public bool IsEmailNull() { return IsNull(table.EmailColumn); }
			public void SetEmailNull() { this[table.EmailColumn] = DBNull.Value; }
			public string Description { get { return (string)this[table.DescriptionColumn]; } set { this[table.DescriptionColumn] = value; } }
			public bool IsDescriptionNull() { return IsNull(table.DescriptionColumn); }
			public void SetDescriptionNull() { this[table.DescriptionColumn] = DBNull.Value; }
			public bool Enabled { get { return (bool)this[table.EnabledColumn]; } set { this[table.EnabledColumn] = value; } }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			/// <summary>
			/// Test IsExpiryDateNull before reading, because the DateTime cast throws when the
			/// column is unset.
			/// </summary>
			public DateTime ExpiryDate { get { return (DateTime)this[table.ExpiryDateColumn]; } set { this[table.ExpiryDateColumn] = value; } }
			public bool IsExpiryDateNull() { return IsNull(table.ExpiryDateColumn); }
			public void SetExpiryDateNull() { this[table.ExpiryDateColumn] = DBNull.Value; }
			public bool FTPEnabled { get { return (bool)this[table.FTPEnabledColumn]; } set { this[table.FTPEnabledColumn] = value; } }
			public bool FTPSEnabled { get { return (bool)this[table.FTPSEnabledColumn]; } set { this[table.FTPSEnabledColumn] = value; } }
			public bool SFTPEnabled { get { return (bool)this[table.SFTPEnabledColumn]; } set { this[table.SFTPEnabledColumn] = value; } }
			public bool SCPEnabled { get { return (bool)this[table.SCPEnabledColumn]; } set { this[table.SCPEnabledColumn] = value; } }
			public bool HTTPEnabled { get { return (bool)this[table.HTTPEnabledColumn]; } set { this[table.HTTPEnabledColumn] = value; } }
			public bool HTTPSEnabled { get { return (bool)this[table.HTTPSEnabledColumn]; } set { this[table.HTTPSEnabledColumn] = value; } }
			public bool JSSEnabled { get { return (bool)this[table.JSSEnabledColumn]; } set { this[table.JSSEnabledColumn] = value; } }
			public bool SharingEnabled { get { return (bool)this[table.SharingEnabledColumn]; } set { this[table.SharingEnabledColumn] = value; } }
			public bool SSHForwardingEnabled { get { return (bool)this[table.SSHForwardingEnabledColumn]; } set { this[table.SSHForwardingEnabledColumn] = value; } }
			public bool SSHTerminalEnabled { get { return (bool)this[table.SSHTerminalEnabledColumn]; } set { this[table.SSHTerminalEnabledColumn] = value; } }
			public string SSHTerminalShell { get { return (string)this[table.SSHTerminalShellColumn]; } set { this[table.SSHTerminalShellColumn] = value; } }
			public bool IsSSHTerminalShellNull() { return IsNull(table.SSHTerminalShellColumn); }
			public void SetSSHTerminalShellNull() { this[table.SSHTerminalShellColumn] = DBNull.Value; }
			public int SSHAuthTypes { get { return (int)this[table.SSHAuthTypesColumn]; } set { this[table.SSHAuthTypesColumn] = value; } }
			/// <summary>
			/// This is a nullable int with no relation to Language, so the value is not checked
			/// against Language rows.
			/// </summary>
			public int LanguageID { get { return (int)this[table.LanguageIDColumn]; } set { this[table.LanguageIDColumn] = value; } }
			public bool IsLanguageIDNull() { return IsNull(table.LanguageIDColumn); }
			public void SetLanguageIDNull() { this[table.LanguageIDColumn] = DBNull.Value; }
			public string Permissions { get { return (string)this[table.PermissionsColumn]; } set { this[table.PermissionsColumn] = value; } }
			public bool IsPermissionsNull() { return IsNull(table.PermissionsColumn); }
			public void SetPermissionsNull() { this[table.PermissionsColumn] = DBNull.Value; }
			/// <summary>
			/// Stored as long, so values beyond the int range fit. Test IsQuotaStorageNull before
			/// reading.
			/// </summary>
			public long QuotaStorage { get { return (long)this[table.QuotaStorageColumn]; } set { this[table.QuotaStorageColumn] = value; } }
			public bool IsQuotaStorageNull() { return IsNull(table.QuotaStorageColumn); }
			public void SetQuotaStorageNull() { this[table.QuotaStorageColumn] = DBNull.Value; }
			public long QuotaSpeedUpload { get { return (long)this[table.QuotaSpeedUploadColumn]; } set { this[table.QuotaSpeedUploadColumn] = value; } }
			public bool IsQuotaSpeedUploadNull() { return IsNull(table.QuotaSpeedUploadColumn); }
			public void SetQuotaSpeedUploadNull() { this[table.QuotaSpeedUploadColumn] = DBNull.Value; }
			public long QuotaSpeedDownload { get { return (long)this[table.QuotaSpeedDownloadColumn]; } set { this[table.QuotaSpeedDownloadColumn] = value; } }
			public bool IsQuotaSpeedDownloadNull() { return IsNull(table.QuotaSpeedDownloadColumn); }
			public void SetQuotaSpeedDownloadNull() { this[table.QuotaSpeedDownloadColumn] = DBNull.Value; }
			public byte[] SSHPublicKeyRSA { get { return (byte[])this[table.SSHPublicKeyRSAColumn]; } set { this[table.SSHPublicKeyRSAColumn] = value; } }
			public bool IsSSHPublicKeyRSANull() { return IsNull(table.SSHPublicKeyRSAColumn); }
			public void SetSSHPublicKeyRSANull() { this[table.SSHPublicKeyRSAColumn] = DBNull.Value; }
			public byte[] SSHPublicKeyDSA { get { return (byte[])this[table.SSHPublicKeyDSAColumn]; } set { this[table.SSHPublicKeyDSAColumn] = value; } }
			public bool IsSSHPublicKeyDSANull() { return IsNull(table.SSHPublicKeyDSAColumn); }
			public void SetSSHPublicKeyDSANull() { this[table.SSHPublicKeyDSAColumn] = DBNull.Value; }
			/// <summary>
			/// No null test is paired with this column; reading it while it holds DBNull throws.
			/// </summary>
			public string AuthenticationTypeID { get { return (string)this[table.AuthenticationTypeIDColumn]; } set { this[table.AuthenticationTypeIDColumn] = value; } }
			public string AuthorizationTypeID { get { return (string)this[table.AuthorizationTypeIDColumn]; } set { this[table.AuthorizationTypeIDColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

			/// <summary>
			/// The SiteUser links of this user, used by the members part's Sites list and its
			/// SiteRow indexer.
			/// </summary>
			public SiteUserRow[] GetSiteUserRows()
			{
				return (SiteUserRow[])GetChildRows(Table.ChildRelations["FK_User_SiteUser"]);
			}

			/// <summary>
			/// The IP filter rules tied to this user through IPFilterRule.UserID.
			/// </summary>
			public IPFilterRuleRow[] GetIPFilterRuleRows()
			{
				return (IPFilterRuleRow[])GetChildRows(Table.ChildRelations["FK_User_IPFilterRule"]);
			}

			/// <summary>
			/// The user's memberships; each MembershipRow.GroupRow leads on to a group.
			/// </summary>
			public MembershipRow[] GetMembershipRows()
			{
				return (MembershipRow[])GetChildRows(Table.ChildRelations["FK_User_Membership"]);
			}
		}

		public partial class NodeDataTable : TypedDataTable<NodeRow>
		{
			/// <summary>
			/// Folder tree rows. Each node has a type, an optional parent, an owner, a group, and
			/// optional configuration and permission strings; System and Hidden are given false.
			/// </summary>
			public NodeDataTable()
				: base("Node")
			{
				AddColumn("NodeID", typeof(Guid), null);
				// Null for a root. FK_Node_Node checks a non-null value against NodeID, so a
				// parent must be added before its children.
				AddColumn("ParentNodeID", typeof(Guid), null);
				// A non-null value must name a NodeType row through FK_NodeType_Node, so node
				// types are added before nodes.
				AddColumn("NodeTypeID", typeof(Guid), null);
				AddColumn("Name", typeof(string), null);
				AddColumn("Configuration", typeof(string), null);
				AddColumn("OwnerID", typeof(Guid), null);
				AddColumn("GroupID", typeof(Guid), null);
				AddColumn("Permissions", typeof(string), null);
				AddColumn("System", typeof(bool), (object)false);
				AddColumn("Hidden", typeof(bool), (object)false);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// NodeID is the primary key. WithSubFolders in the members part selects child
				// nodes by quoting this value into a ParentNodeID filter string.
				Constraints.Add(new UniqueConstraint("PK_Node", new DataColumn[] { NodeIDColumn }, true));
			}

			public DataColumn NodeIDColumn { get { return Columns["NodeID"]; } }
			public DataColumn ParentNodeIDColumn { get { return Columns["ParentNodeID"]; } }
			public DataColumn NodeTypeIDColumn { get { return Columns["NodeTypeID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn ConfigurationColumn { get { return Columns["Configuration"]; } }
			public DataColumn OwnerIDColumn { get { return Columns["OwnerID"]; } }
			public DataColumn GroupIDColumn { get { return Columns["GroupID"]; } }
			public DataColumn PermissionsColumn { get { return Columns["Permissions"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn HiddenColumn { get { return Columns["Hidden"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new NodeRow(builder);
			}

			public NodeRow NewNodeRow()
			{
				return (NodeRow)NewRow();
			}

			/// <summary>
			/// Rows.Add runs the primary key and the four foreign keys on ParentNodeID, NodeTypeID,
			/// OwnerID and GroupID. While constraints are enforced, any non-null value that names
			/// no row makes it throw.
			/// </summary>
			public void AddNodeRow(NodeRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Returns null when no node has this ID.
			/// </summary>
			public NodeRow FindByNodeID(Guid NodeID)
			{
				return (NodeRow)Rows.Find(new object[] { NodeID });
			}
		}

		public partial class NodeRow : DataRow
		{
			private readonly NodeDataTable table;

			internal NodeRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (NodeDataTable)Table;
			}

			/// <summary>
			/// Changing NodeID on an added node cascades the new value to the child nodes'
			/// ParentNodeID, to SiteUser.NodeID and to Site.DefaultHomeDirID.
			/// </summary>
			public Guid NodeID { get { return (Guid)this[table.NodeIDColumn]; } set { this[table.NodeIDColumn] = value; } }
			/// <summary>
			/// Test IsParentNodeIDNull first. A root node holds DBNull here, and the Guid cast
			/// would throw.
			/// </summary>
			public Guid ParentNodeID { get { return (Guid)this[table.ParentNodeIDColumn]; } set { this[table.ParentNodeIDColumn] = value; } }
			public bool IsParentNodeIDNull() { return IsNull(table.ParentNodeIDColumn); }
			public void SetParentNodeIDNull() { this[table.ParentNodeIDColumn] = DBNull.Value; }
			public Guid NodeTypeID { get { return (Guid)this[table.NodeTypeIDColumn]; } set { this[table.NodeTypeIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public string Configuration { get { return (string)this[table.ConfigurationColumn]; } set { this[table.ConfigurationColumn] = value; } }
			public bool IsConfigurationNull() { return IsNull(table.ConfigurationColumn); }
			public void SetConfigurationNull() { this[table.ConfigurationColumn] = DBNull.Value; }
			/// <summary>
			/// Optional owner. UserRow below reads the owning user through FK_User_Node and returns
			/// null while this column is unset.
			/// </summary>
			public Guid OwnerID { get { return (Guid)this[table.OwnerIDColumn]; } set { this[table.OwnerIDColumn] = value; } }
			public bool IsOwnerIDNull() { return IsNull(table.OwnerIDColumn); }
			public void SetOwnerIDNull() { this[table.OwnerIDColumn] = DBNull.Value; }
			public Guid GroupID { get { return (Guid)this[table.GroupIDColumn]; } set { this[table.GroupIDColumn] = value; } }
			public bool IsGroupIDNull() { return IsNull(table.GroupIDColumn); }
			public void SetGroupIDNull() { this[table.GroupIDColumn] = DBNull.Value; }
			public string Permissions { get { return (string)this[table.PermissionsColumn]; } set { this[table.PermissionsColumn] = value; } }
			public bool IsPermissionsNull() { return IsNull(table.PermissionsColumn); }
			public void SetPermissionsNull() { this[table.PermissionsColumn] = DBNull.Value; }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			public bool Hidden { get { return (bool)this[table.HiddenColumn]; } set { this[table.HiddenColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

			/// <summary>
			/// The type of this node, or null when NodeTypeID names no NodeType row.
			/// </summary>
			public NodeTypeRow NodeTypeRow
			{
				get { return (NodeTypeRow)GetParentRow(Table.ParentRelations["FK_NodeType_Node"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_NodeType_Node"]); }
			}

			/// <summary>
			/// Walks one level up the tree and returns null for a root. Setting null writes DBNull
			/// to ParentNodeID, which makes the node a root.
			/// </summary>
			public NodeRow ParentNodeRow
			{
				get { return (NodeRow)GetParentRow(Table.ParentRelations["FK_Node_Node"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Node_Node"]); }
			}

			/// <summary>
			/// The owner through OwnerID, despite the generic name; the node's group has no
			/// accessor here and is read through GroupID.
			/// </summary>
			public UserRow UserRow
			{
				get { return (UserRow)GetParentRow(Table.ParentRelations["FK_User_Node"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_User_Node"]); }
			}
		}

		public partial class NodeTypeDataTable : TypedDataTable<NodeTypeRow>
		{
			/// <summary>
			/// Node types: a name, whether nodes of the type may have children, the plug-in behind
			/// it, and System and Visible flags.
			/// </summary>
			public NodeTypeDataTable()
				: base("NodeType")
			{
				AddColumn("NodeTypeID", typeof(Guid), null);
				AddColumn("Name", typeof(string), null);
				AddColumn("CanHaveChildren", typeof(bool), (object)false);
				// Optional plug-in; PlugInRow on the row returns null while this is unset.
				AddColumn("PlugInID", typeof(Guid), null);
				AddColumn("System", typeof(bool), (object)false);
				AddColumn("Visible", typeof(bool), (object)false);
				AddColumn("ChangeSetID", typeof(Guid), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// NodeTypeID is the primary key, used by FindByNodeTypeID and as the parent key of
				// FK_NodeType_Node.
				Constraints.Add(new UniqueConstraint("PK_NodeType", new DataColumn[] { NodeTypeIDColumn }, true));
			}

			public DataColumn NodeTypeIDColumn { get { return Columns["NodeTypeID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn CanHaveChildrenColumn { get { return Columns["CanHaveChildren"]; } }
			public DataColumn PlugInIDColumn { get { return Columns["PlugInID"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn VisibleColumn { get { return Columns["Visible"]; } }
			public DataColumn ChangeSetIDColumn { get { return Columns["ChangeSetID"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new NodeTypeRow(builder);
			}

			public NodeTypeRow NewNodeTypeRow()
			{
				return (NodeTypeRow)NewRow();
			}

			public void AddNodeTypeRow(NodeTypeRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Builds and adds a row in one step; the parameter order differs from the column
			/// order, with System and Visible after the two times. NewNodeTypeRow raises
			/// TableNewRow, whose handler stamps both times with now. The explicit CreatedTime and
			/// ModifiedTime then overwrite them, and because the row is still Detached the
			/// ColumnChanged handler does not restamp, so Rows.Add stores exactly the times given.
			/// </summary>
			public NodeTypeRow AddNodeTypeRow(Guid NodeTypeID, string Name, bool CanHaveChildren, PlugInRow parentPlugInRow, DateTime CreatedTime, DateTime ModifiedTime, bool System, bool Visible, ChangeSetRow parentChangeSetRow)
			{
				NodeTypeRow row = NewNodeTypeRow();
				row[NodeTypeIDColumn] = NodeTypeID;
				// The cast to object lets ?? choose between the string and DBNull.Value, so a null
				// name is stored as DBNull.
				row[NameColumn] = (object)Name ?? DBNull.Value;
				row[CanHaveChildrenColumn] = CanHaveChildren;
				// PlugInID is copied from the plug-in row only when one is given; with null the
				// column is not written.
				if (parentPlugInRow != null)
					row[PlugInIDColumn] = parentPlugInRow["PlugInID"];
				row[CreatedTimeColumn] = CreatedTime;
				row[ModifiedTimeColumn] = ModifiedTime;
				row[SystemColumn] = System;
				row[VisibleColumn] = Visible;
				// Throws while constraints are enforced if NodeTypeID is already in the table, or
				// if the copied PlugInID names no plug-in.
				Rows.Add(row);
				return row;
			}

			/// <summary>
			/// Returns null when no type has this ID.
			/// </summary>
			public NodeTypeRow FindByNodeTypeID(Guid NodeTypeID)
			{
				return (NodeTypeRow)Rows.Find(new object[] { NodeTypeID });
			}
		}

		public partial class NodeTypeRow : DataRow
		{
			private readonly NodeTypeDataTable table;

			internal NodeTypeRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (NodeTypeDataTable)Table;
			}

			public Guid NodeTypeID { get { return (Guid)this[table.NodeTypeIDColumn]; } set { this[table.NodeTypeIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public bool CanHaveChildren { get { return (bool)this[table.CanHaveChildrenColumn]; } set { this[table.CanHaveChildrenColumn] = value; } }
			/// <summary>
			/// No null test is paired with this column, so reading it while it holds DBNull throws;
			/// PlugInRow below returns null in that case instead.
			/// </summary>
			public Guid PlugInID { get { return (Guid)this[table.PlugInIDColumn]; } set { this[table.PlugInIDColumn] = value; } }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			public bool Visible { get { return (bool)this[table.VisibleColumn]; } set { this[table.VisibleColumn] = value; } }
			/// <summary>
			/// Optional, and not linked by any relation to the ChangeSet table.
			/// </summary>
			public Guid ChangeSetID { get { return (Guid)this[table.ChangeSetIDColumn]; } set { this[table.ChangeSetIDColumn] = value; } }
			public bool IsChangeSetIDNull() { return IsNull(table.ChangeSetIDColumn); }
			public void SetChangeSetIDNull() { this[table.ChangeSetIDColumn] = DBNull.Value; }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

			/// <summary>
			/// The nodes of this type. Deleting the type cascades to them and on down their
			/// subtrees.
			/// </summary>
			public NodeRow[] GetNodeRows()
			{
				return (NodeRow[])GetChildRows(Table.ChildRelations["FK_NodeType_Node"]);
			}

			/// <summary>
			/// NodeTypeRow.PlugInName in the members part reads this and maps a missing plug-in to
			/// a null name.
			/// </summary>
			public PlugInRow PlugInRow
			{
				get { return (PlugInRow)GetParentRow(Table.ParentRelations["FK_PlugIn_NodeType"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_PlugIn_NodeType"]); }
			}
		}

		public partial class ServerDataTable : TypedDataTable<ServerRow>
		{
			/// <summary>
			/// One row per server. The DataSet's MachineServerRow finds the connected server here
			/// by ServerID.
			/// </summary>
			public ServerDataTable()
				: base("Server")
			{
				AddColumn("ServerID", typeof(Guid), null);
				AddColumn("Name", typeof(string), null);
				// Optional. ServerRow.GetMachineID returns it when it is set and falls back to
				// Name when it holds DBNull.
				AddColumn("MachineName", typeof(string), null);
				AddColumn("IsPrimary", typeof(bool), (object)false);
				// When this column changes on the row that MachineServerRow returns, the members
				// part raises the set's LogLevelChanged; changes on other servers' rows raise
				// nothing.
				AddColumn("LogLevel", typeof(string), null);
				AddColumn("ConnectionInfo", typeof(string), null);
				AddColumn("IPAddresses", typeof(string), null);
				// Optional, and read two ways by the members part. With the column null,
				// GetLicense returns null and IsDeactivated is false. With "" both report no
				// licence, but IsDeactivated is true. With "  " GetLicense returns null after
				// trimming while IsDeactivated stays false, since the length is 2.
				AddColumn("ActivationKey", typeof(string), null);
				AddColumn("SyncEnabled", typeof(bool), (object)false);
				AddColumn("SyncPeriod", typeof(int), (object)0);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// ServerID is the primary key, which MachineServerRow's Rows.Find(serverID) needs.
				Constraints.Add(new UniqueConstraint("PK_Server", new DataColumn[] { ServerIDColumn }, true));
			}

			public DataColumn ServerIDColumn { get { return Columns["ServerID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn MachineNameColumn { get { return Columns["MachineName"]; } }
			public DataColumn IsPrimaryColumn { get { return Columns["IsPrimary"]; } }
			public DataColumn LogLevelColumn { get { return Columns["LogLevel"]; } }
			public DataColumn ConnectionInfoColumn { get { return Columns["ConnectionInfo"]; } }
			public DataColumn IPAddressesColumn { get { return Columns["IPAddresses"]; } }
			public DataColumn ActivationKeyColumn { get { return Columns["ActivationKey"]; } }
			public DataColumn SyncEnabledColumn { get { return Columns["SyncEnabled"]; } }
			public DataColumn SyncPeriodColumn { get { return Columns["SyncPeriod"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ServerRow(builder);
			}

			public ServerRow NewServerRow()
			{
				return (ServerRow)NewRow();
			}

			/// <summary>
			/// Adding raises RowChanged, which the members part relays to this row's Changed event.
			/// So do later edits, deletion and the Commit action raised by AcceptChanges.
			/// </summary>
			public void AddServerRow(ServerRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class ServerRow : DataRow
		{
			private readonly ServerDataTable table;

			internal ServerRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (ServerDataTable)Table;
			}

			/// <summary>
			/// Changing it on an added server cascades to its ServerSite links, and
			/// MachineServerRow then finds the row only if the set's ServerID matches the new
			/// value.
			/// </summary>
			public Guid ServerID { get { return (Guid)this[table.ServerIDColumn]; } set { this[table.ServerIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			/// <summary>
			/// Test IsMachineNameNull first, or use GetMachineID, which does.
			/// </summary>
			public string MachineName { get { return (string)this[table.MachineNameColumn]; } set { this[table.MachineNameColumn] = value; } }
			public bool IsMachineNameNull() { return IsNull(table.MachineNameColumn); }
			public void SetMachineNameNull() { this[table.MachineNameColumn] = DBNull.Value; }
			public bool IsPrimary { get { return (bool)this[table.IsPrimaryColumn]; } set { this[table.IsPrimaryColumn] = value; } }
			public string LogLevel { get { return (string)this[table.LogLevelColumn]; } set { this[table.LogLevelColumn] = value; } }
			public string ConnectionInfo { get { return (string)this[table.ConnectionInfoColumn]; } set { this[table.ConnectionInfoColumn] = value; } }
			public bool IsConnectionInfoNull() { return IsNull(table.ConnectionInfoColumn); }
			public void SetConnectionInfoNull() { this[table.ConnectionInfoColumn] = DBNull.Value; }
			public string IPAddresses { get { return (string)this[table.IPAddressesColumn]; } set { this[table.IPAddressesColumn] = value; } }
			public bool IsIPAddressesNull() { return IsNull(table.IPAddressesColumn); }
			public void SetIPAddressesNull() { this[table.IPAddressesColumn] = DBNull.Value; }
			/// <summary>
			/// Test IsActivationKeyNull before reading. As the column comment above shows, null and
			/// an empty string mean different things to IsDeactivated.
			/// </summary>
			public string ActivationKey { get { return (string)this[table.ActivationKeyColumn]; } set { this[table.ActivationKeyColumn] = value; } }
			public bool IsActivationKeyNull() { return IsNull(table.ActivationKeyColumn); }
			public void SetActivationKeyNull() { this[table.ActivationKeyColumn] = DBNull.Value; }
			public bool SyncEnabled { get { return (bool)this[table.SyncEnabledColumn]; } set { this[table.SyncEnabledColumn] = value; } }
			public int SyncPeriod { get { return (int)this[table.SyncPeriodColumn]; } set { this[table.SyncPeriodColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

			/// <summary>
			/// The site links of this server, scanned by EnabledSitesString and by the Guid indexer
			/// in the members part.
			/// </summary>
			public ServerSiteRow[] GetServerSiteRows()
			{
				return (ServerSiteRow[])GetChildRows(Table.ChildRelations["FK_Server_ServerSite"]);
			}
		}

		public partial class ServerSiteDataTable : TypedDataTable<ServerSiteRow>
		{
			/// <summary>
			/// Link rows between servers and sites, each with its own enabled flag and lists of
			/// FTP, SFTP and HTTP interfaces.
			/// </summary>
			public ServerSiteDataTable()
				: base("ServerSite")
			{
				AddColumn("ServerID", typeof(Guid), null);
				AddColumn("SiteID", typeof(Guid), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// Each interface list is kept as one comma-separated string. The members part's
				// GetXInterfaces splits it into an array and returns null for DBNull, and
				// SetXInterfaces joins an array back or writes DBNull for a null array.
				AddColumn("FTPInterfaces", typeof(string), null);
				AddColumn("SFTPInterfaces", typeof(string), null);
				AddColumn("HTTPInterfaces", typeof(string), null);
				// Not linked by any relation to the ChangeSet table.
				AddColumn("ChangeSetID", typeof(Guid), null);
				// EnabledServersString and EnabledSitesString in the members part list only links
				// whose Enabled is true.
				AddColumn("Enabled", typeof(bool), (object)false);
				// A two-column key, so a site can be linked to each server once. Rows.Find takes
				// the values in this column order, ServerID first, which is the order
				// FindByServerIDSiteID passes.
				Constraints.Add(new UniqueConstraint("PK_ServerSite", new DataColumn[] { ServerIDColumn, SiteIDColumn }, true));
			}

			public DataColumn ServerIDColumn { get { return Columns["ServerID"]; } }
			public DataColumn SiteIDColumn { get { return Columns["SiteID"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }
			public DataColumn FTPInterfacesColumn { get { return Columns["FTPInterfaces"]; } }
			public DataColumn SFTPInterfacesColumn { get { return Columns["SFTPInterfaces"]; } }
			public DataColumn HTTPInterfacesColumn { get { return Columns["HTTPInterfaces"]; } }
			public DataColumn ChangeSetIDColumn { get { return Columns["ChangeSetID"]; } }
			public DataColumn EnabledColumn { get { return Columns["Enabled"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ServerSiteRow(builder);
			}

			public ServerSiteRow NewServerSiteRow()
			{
				return (ServerSiteRow)NewRow();
			}

			public void AddServerSiteRow(ServerSiteRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Copies ServerID and SiteID from the parent rows; a null parent leaves that key
			/// column unwritten. Null interface strings go in as DBNull, which GetFTPInterfaces and
			/// its siblings read back as a null array rather than an empty one. The explicit times
			/// survive for the same reason as in AddNodeTypeRow.
			/// </summary>
			public ServerSiteRow AddServerSiteRow(ServerRow parentServerRow, SiteRow parentSiteRow, DateTime CreatedTime, DateTime ModifiedTime, string FTPInterfaces, string SFTPInterfaces, string HTTPInterfaces, ChangeSetRow parentChangeSetRow, bool Enabled)
			{
				ServerSiteRow row = NewServerSiteRow();
				if (parentServerRow != null)
					row[ServerIDColumn] = parentServerRow["ServerID"];
				if (parentSiteRow != null)
					row[SiteIDColumn] = parentSiteRow["SiteID"];
				row[CreatedTimeColumn] = CreatedTime;
				row[ModifiedTimeColumn] = ModifiedTime;
				row[FTPInterfacesColumn] = (object)FTPInterfaces ?? DBNull.Value;
				row[SFTPInterfacesColumn] = (object)SFTPInterfaces ?? DBNull.Value;
				row[HTTPInterfacesColumn] = (object)HTTPInterfaces ?? DBNull.Value;
				row[EnabledColumn] = Enabled;
				Rows.Add(row);
				return row;
			}

			/// <summary>
			/// Returns null when the pair is absent. The arguments must be in key order, server
			/// first.
			/// </summary>
			public ServerSiteRow FindByServerIDSiteID(Guid ServerID, Guid SiteID)
			{
				return (ServerSiteRow)Rows.Find(new object[] { ServerID, SiteID });
			}
		}

		public partial class ServerSiteRow : DataRow
		{
			private readonly ServerSiteDataTable table;

			internal ServerSiteRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (ServerSiteDataTable)Table;
			}

			public Guid ServerID { get { return (Guid)this[table.ServerIDColumn]; } set { this[table.ServerIDColumn] = value; } }
			public Guid SiteID { get { return (Guid)this[table.SiteIDColumn]; } set { this[table.SiteIDColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }
			/// <summary>
			/// The raw comma-separated string; the members part's Get and Set methods for each list
			/// convert it to and from an array.
			/// </summary>
			public string FTPInterfaces { get { return (string)this[table.FTPInterfacesColumn]; } set { this[table.FTPInterfacesColumn] = value; } }
			public bool IsFTPInterfacesNull() { return IsNull(table.FTPInterfacesColumn); }
			public void SetFTPInterfacesNull() { this[table.FTPInterfacesColumn] = DBNull.Value; }
			public string SFTPInterfaces { get { return (string)this[table.SFTPInterfacesColumn]; } set { this[table.SFTPInterfacesColumn] = value; } }
			public bool IsSFTPInterfacesNull() { return IsNull(table.SFTPInterfacesColumn); }
			public void SetSFTPInterfacesNull() { this[table.SFTPInterfacesColumn] = DBNull.Value; }
			public string HTTPInterfaces { get { return (string)this[table.HTTPInterfacesColumn]; } set { this[table.HTTPInterfacesColumn] = value; } }
			public bool IsHTTPInterfacesNull() { return IsNull(table.HTTPInterfacesColumn); }
			public void SetHTTPInterfacesNull() { this[table.HTTPInterfacesColumn] = DBNull.Value; }
			public Guid ChangeSetID { get { return (Guid)this[table.ChangeSetIDColumn]; } set { this[table.ChangeSetIDColumn] = value; } }
			public bool IsChangeSetIDNull() { return IsNull(table.ChangeSetIDColumn); }
			public void SetChangeSetIDNull() { this[table.ChangeSetIDColumn] = DBNull.Value; }
			public bool Enabled { get { return (bool)this[table.EnabledColumn]; } set { this[table.EnabledColumn] = value; } }

			/// <summary>
			/// The linked site, or null when SiteID names no site.
			/// </summary>
			public SiteRow SiteRow
			{
				get { return (SiteRow)GetParentRow(Table.ParentRelations["FK_Site_ServerSite"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Site_ServerSite"]); }
			}

			/// <summary>
			/// The linked server. EnabledServersString in the members part skips links where this
			/// is null.
			/// </summary>
			public ServerRow ServerRow
			{
				get { return (ServerRow)GetParentRow(Table.ParentRelations["FK_Server_ServerSite"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Server_ServerSite"]); }
			}
		}

		public partial class PlugInDataTable : TypedDataTable<PlugInRow>
		{
			/// <summary>
			/// Extension rows: name, type, configuration, class and assembly, minimum edition and
			/// editor class.
			/// </summary>
			public PlugInDataTable()
				: base("PlugIn")
			{
				AddColumn("PlugInID", typeof(Guid), null);
				AddColumn("Name", typeof(string), null);
				AddColumn("System", typeof(bool), (object)false);
				// Inline configuration and a configuration path are separate optional columns,
				// each with a null test on the row.
				AddColumn("Configuration", typeof(string), null);
				AddColumn("ConfigurationPath", typeof(string), null);
				// Given 0. IsJss in the members part tests this value against a fixed set of type
				// IDs together with IsAssemblyPathNull.
				AddColumn("PlugInTypeID", typeof(int), (object)0);
				AddColumn("ClassName", typeof(string), null);
				// IsJss counts a plug-in as script-based only when this is null, even when its
				// type is one of the script types.
				AddColumn("AssemblyPath", typeof(string), null);
				// A nullable int with its own null test on the row.
				AddColumn("MinimumEdition", typeof(int), null);
				AddColumn("EditorClassName", typeof(string), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// PlugInID is the primary key and the parent key for node types, authenticators,
				// web apps and group permissions.
				Constraints.Add(new UniqueConstraint("PK_PlugIn", new DataColumn[] { PlugInIDColumn }, true));
			}

			public DataColumn PlugInIDColumn { get { return Columns["PlugInID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn ConfigurationColumn { get { return Columns["Configuration"]; } }
			public DataColumn ConfigurationPathColumn { get { return Columns["ConfigurationPath"]; } }
			public DataColumn PlugInTypeIDColumn { get { return Columns["PlugInTypeID"]; } }
			public DataColumn ClassNameColumn { get { return Columns["ClassName"]; } }
			public DataColumn AssemblyPathColumn { get { return Columns["AssemblyPath"]; } }
			public DataColumn MinimumEditionColumn { get { return Columns["MinimumEdition"]; } }
			public DataColumn EditorClassNameColumn { get { return Columns["EditorClassName"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new PlugInRow(builder);
			}

			public PlugInRow NewPlugInRow()
			{
				return (PlugInRow)NewRow();
			}

			/// <summary>
			/// Throws while constraints are enforced when PlugInID is duplicated or PlugInTypeID
			/// names no loaded type.
			/// </summary>
			public void AddPlugInRow(PlugInRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Returns null when no plug-in has this ID.
			/// </summary>
			public PlugInRow FindByPlugInID(Guid PlugInID)
			{
				return (PlugInRow)Rows.Find(new object[] { PlugInID });
			}
		}

		public partial class PlugInRow : DataRow
		{
			private readonly PlugInDataTable table;

			internal PlugInRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (PlugInDataTable)Table;
			}

			/// <summary>
			/// Changing it on an added plug-in cascades to the NodeType, Authenticator, WebApp and
			/// GroupPlugInPermission rows that name it. UserPlugInPermission rows keep the old ID,
			/// since no relation links them.
			/// </summary>
			public Guid PlugInID { get { return (Guid)this[table.PlugInIDColumn]; } set { this[table.PlugInIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			public string Configuration { get { return (string)this[table.ConfigurationColumn]; } set { this[table.ConfigurationColumn] = value; } }
			public bool IsConfigurationNull() { return IsNull(table.ConfigurationColumn); }
			public void SetConfigurationNull() { this[table.ConfigurationColumn] = DBNull.Value; }
			public string ConfigurationPath { get { return (string)this[table.ConfigurationPathColumn]; } set { this[table.ConfigurationPathColumn] = value; } }
			public bool IsConfigurationPathNull() { return IsNull(table.ConfigurationPathColumn); }
			public void SetConfigurationPathNull() { this[table.ConfigurationPathColumn] = DBNull.Value; }
			/// <summary>
			/// A foreign key to PlugInType through FK_PlugInType_PlugIn, so the type row must be in
			/// the table first.
			/// </summary>
			public int PlugInTypeID { get { return (int)this[table.PlugInTypeIDColumn]; } set { this[table.PlugInTypeIDColumn] = value; } }
			public string ClassName { get { return (string)this[table.ClassNameColumn]; } set { this[table.ClassNameColumn] = value; } }
			public bool IsClassNameNull() { return IsNull(table.ClassNameColumn); }
			public void SetClassNameNull() { this[table.ClassNameColumn] = DBNull.Value; }
			/// <summary>
			/// Test IsAssemblyPathNull before reading; IsJss depends on that same test.
			/// </summary>
			public string AssemblyPath { get { return (string)this[table.AssemblyPathColumn]; } set { this[table.AssemblyPathColumn] = value; } }
			public bool IsAssemblyPathNull() { return IsNull(table.AssemblyPathColumn); }
			public void SetAssemblyPathNull() { this[table.AssemblyPathColumn] = DBNull.Value; }
			/// <summary>
			/// Test IsMinimumEditionNull before reading, because the int cast throws on DBNull.
			/// </summary>
			public int MinimumEdition { get { return (int)this[table.MinimumEditionColumn]; } set { this[table.MinimumEditionColumn] = value; } }
			public bool IsMinimumEditionNull() { return IsNull(table.MinimumEditionColumn); }
			public void SetMinimumEditionNull() { this[table.MinimumEditionColumn] = DBNull.Value; }
			public string EditorClassName { get { return (string)this[table.EditorClassNameColumn]; } set { this[table.EditorClassNameColumn] = value; } }
			public bool IsEditorClassNameNull() { return IsNull(table.EditorClassNameColumn); }
			public void SetEditorClassNameNull() { this[table.EditorClassNameColumn] = DBNull.Value; }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

			/// <summary>
			/// The node types this plug-in implements; deleting the plug-in cascades to them and
			/// then to their nodes.
			/// </summary>
			public NodeTypeRow[] GetNodeTypeRows()
			{
				return (NodeTypeRow[])GetChildRows(Table.ChildRelations["FK_PlugIn_NodeType"]);
			}

			/// <summary>
			/// The plug-in's type row, or null when PlugInTypeID names none.
			/// </summary>
			public PlugInTypeRow PlugInTypeRow
			{
				get { return (PlugInTypeRow)GetParentRow(Table.ParentRelations["FK_PlugInType_PlugIn"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_PlugInType_PlugIn"]); }
			}
		}

		public partial class PlugInTypeDataTable : TypedDataTable<PlugInTypeRow>
		{
			/// <summary>
			/// A lookup table of plug-in types keyed by int, with only a name besides the key.
			/// </summary>
			public PlugInTypeDataTable()
				: base("PlugInType")
			{
				AddColumn("PlugInTypeID", typeof(int), (object)0);
				AddColumn("Name", typeof(string), null);
				// The int primary key is what FK_PlugInType_PlugIn uses as its parent key.
				Constraints.Add(new UniqueConstraint("PK_PlugInType", new DataColumn[] { PlugInTypeIDColumn }, true));
			}

			public DataColumn PlugInTypeIDColumn { get { return Columns["PlugInTypeID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new PlugInTypeRow(builder);
			}

			public PlugInTypeRow NewPlugInTypeRow()
			{
				return (PlugInTypeRow)NewRow();
			}

			/// <summary>
			/// There is no Find helper for this table; Rows.Find with an int works through the
			/// primary key above.
			/// </summary>
			public void AddPlugInTypeRow(PlugInTypeRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class PlugInTypeRow : DataRow
		{
			private readonly PlugInTypeDataTable table;

			internal PlugInTypeRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (PlugInTypeDataTable)Table;
			}

			public int PlugInTypeID { get { return (int)this[table.PlugInTypeIDColumn]; } set { this[table.PlugInTypeIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }

		}

		public partial class GroupDataTable : TypedDataTable<GroupRow>
		{
			/// <summary>
			/// Groups have a name and a System flag. NonSystemGroups in the members part filters on
			/// that flag, and the name indexer there finds a group by Name.
			/// </summary>
			public GroupDataTable()
				: base("Group")
			{
				AddColumn("GroupID", typeof(Guid), null);
				AddColumn("Name", typeof(string), null);
				AddColumn("System", typeof(bool), (object)false);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// GroupID is the primary key. The members part's TableNewRow handler fills it with
				// a new Guid on every row the table makes.
				Constraints.Add(new UniqueConstraint("PK_Group", new DataColumn[] { GroupIDColumn }, true));
			}

			public DataColumn GroupIDColumn { get { return Columns["GroupID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new GroupRow(builder);
			}

			/// <summary>
			/// NewRow raises TableNewRow, and two handlers run in the order Initialize attached
			/// them. First the per-table one sets CreatedTime and ModifiedTime while timestamping
			/// is on, then the Group one sets GroupID to a new Guid, so the returned row already
			/// has a unique key.
			/// </summary>
			public GroupRow NewGroupRow()
			{
				return (GroupRow)NewRow();
			}

			/// <summary>
			/// Because NewGroupRow filled in GroupID, a row made there needs only a Name before it
			/// is added.
			/// </summary>
			public void AddGroupRow(GroupRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Returns null when no group has this ID; the Guid indexer below does the same lookup.
			/// </summary>
			public GroupRow FindByGroupID(Guid GroupID)
			{
				return (GroupRow)Rows.Find(new object[] { GroupID });
			}

			public GroupRow this[Guid groupID]
			{
				get { return (GroupRow)Rows.Find(groupID); }
			}
		}

		public partial class GroupRow : DataRow
		{
			private readonly GroupDataTable table;

			internal GroupRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (GroupDataTable)Table;
			}

			/// <summary>
			/// Changing it on an added group cascades to its Membership, Node.GroupID and
			/// GroupPlugInPermission rows.
			/// </summary>
			public Guid GroupID { get { return (Guid)this[table.GroupIDColumn]; } set { this[table.GroupIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

			/// <summary>
			/// The memberships of this group; each MembershipRow.UserRow leads on to a user.
			/// </summary>
			public MembershipRow[] GetMembershipRows()
			{
				return (MembershipRow[])GetChildRows(Table.ChildRelations["FK_Group_Membership"]);
			}

			/// <summary>
			/// The nodes whose GroupID names this group.
			/// </summary>
			public NodeRow[] GetNodeRows()
			{
				return (NodeRow[])GetChildRows(Table.ChildRelations["FK_Group_Node"]);
			}
		}

		public partial class MembershipDataTable : TypedDataTable<MembershipRow>
		{
			/// <summary>
			/// Link rows between users and groups, with times and an optional change set ID.
			/// </summary>
			public MembershipDataTable()
				: base("Membership")
			{
				AddColumn("UserID", typeof(Guid), null);
				AddColumn("GroupID", typeof(Guid), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				AddColumn("ChangeSetID", typeof(Guid), null);
				// The two-column key lets a user join a group only once; a second row for the same
				// pair throws on add.
				Constraints.Add(new UniqueConstraint("PK_Membership", new DataColumn[] { UserIDColumn, GroupIDColumn }, true));
			}

			public DataColumn UserIDColumn { get { return Columns["UserID"]; } }
			public DataColumn GroupIDColumn { get { return Columns["GroupID"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }
			public DataColumn ChangeSetIDColumn { get { return Columns["ChangeSetID"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new MembershipRow(builder);
			}

			public MembershipRow NewMembershipRow()
			{
				return (MembershipRow)NewRow();
			}

			public void AddMembershipRow(MembershipRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Copies the key values from the parent rows and leaves a column unwritten when its
			/// parent is null. The explicit times survive, as in AddNodeTypeRow, because the row is
			/// Detached while they are set.
			/// </summary>
			public MembershipRow AddMembershipRow(UserRow parentUserRow, GroupRow parentGroupRow, DateTime CreatedTime, DateTime ModifiedTime, ChangeSetRow parentChangeSetRow)
			{
				MembershipRow row = NewMembershipRow();
				if (parentUserRow != null)
					row[UserIDColumn] = parentUserRow["UserID"];
				if (parentGroupRow != null)
					row[GroupIDColumn] = parentGroupRow["GroupID"];
				row[CreatedTimeColumn] = CreatedTime;
				row[ModifiedTimeColumn] = ModifiedTime;
				Rows.Add(row);
				return row;
			}
		}

		public partial class MembershipRow : DataRow
		{
			private readonly MembershipDataTable table;

			internal MembershipRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (MembershipDataTable)Table;
			}

			public Guid UserID { get { return (Guid)this[table.UserIDColumn]; } set { this[table.UserIDColumn] = value; } }
			public Guid GroupID { get { return (Guid)this[table.GroupIDColumn]; } set { this[table.GroupIDColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }
			public Guid ChangeSetID { get { return (Guid)this[table.ChangeSetIDColumn]; } set { this[table.ChangeSetIDColumn] = value; } }
			public bool IsChangeSetIDNull() { return IsNull(table.ChangeSetIDColumn); }
			public void SetChangeSetIDNull() { this[table.ChangeSetIDColumn] = DBNull.Value; }

			/// <summary>
			/// The member user through FK_User_Membership, or null when UserID names none.
			/// </summary>
			public UserRow UserRow
			{
				get { return (UserRow)GetParentRow(Table.ParentRelations["FK_User_Membership"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_User_Membership"]); }
			}

			/// <summary>
			/// The group through FK_Group_Membership, or null when GroupID names none.
			/// </summary>
			public GroupRow GroupRow
			{
				get { return (GroupRow)GetParentRow(Table.ParentRelations["FK_Group_Membership"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Group_Membership"]); }
			}
		}

		public partial class SiteUserDataTable : TypedDataTable<SiteUserRow>
		{
			/// <summary>
			/// Link rows between sites and users, each with an optional NodeID and an Enabled flag.
			/// </summary>
			public SiteUserDataTable()
				: base("SiteUser")
			{
				AddColumn("SiteID", typeof(Guid), null);
				AddColumn("UserID", typeof(Guid), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// Optional. GetRelatedSiteUserRows in the members part checks IsNodeIDNull before
				// comparing this value with a node's ID.
				AddColumn("NodeID", typeof(Guid), null);
				// UserRow.Sites in the members part lists only links that are enabled and whose
				// site is not a system site.
				AddColumn("Enabled", typeof(bool), (object)false);
				AddColumn("ChangeSetID", typeof(Guid), null);
				// The key is SiteID then UserID, which is the order Rows.Find expects; a user can
				// be linked to a site once.
				Constraints.Add(new UniqueConstraint("PK_SiteUser", new DataColumn[] { SiteIDColumn, UserIDColumn }, true));
			}

			public DataColumn SiteIDColumn { get { return Columns["SiteID"]; } }
			public DataColumn UserIDColumn { get { return Columns["UserID"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }
			public DataColumn NodeIDColumn { get { return Columns["NodeID"]; } }
			public DataColumn EnabledColumn { get { return Columns["Enabled"]; } }
			public DataColumn ChangeSetIDColumn { get { return Columns["ChangeSetID"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new SiteUserRow(builder);
			}

			public SiteUserRow NewSiteUserRow()
			{
				return (SiteUserRow)NewRow();
			}

			public void AddSiteUserRow(SiteUserRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// The key columns come from the site and user rows, and NodeID from the node row only
			/// when one is given. With a null node the column is not written, so the link has no
			/// node.
			/// </summary>
			public SiteUserRow AddSiteUserRow(SiteRow parentSiteRow, UserRow parentUserRow, DateTime CreatedTime, DateTime ModifiedTime, NodeRow parentNodeRow, bool Enabled, ChangeSetRow parentChangeSetRow)
			{
				SiteUserRow row = NewSiteUserRow();
				if (parentSiteRow != null)
					row[SiteIDColumn] = parentSiteRow["SiteID"];
				if (parentUserRow != null)
					row[UserIDColumn] = parentUserRow["UserID"];
				row[CreatedTimeColumn] = CreatedTime;
				row[ModifiedTimeColumn] = ModifiedTime;
				if (parentNodeRow != null)
					row[NodeIDColumn] = parentNodeRow["NodeID"];
				row[EnabledColumn] = Enabled;
				Rows.Add(row);
				return row;
			}
		}

		public partial class SiteUserRow : DataRow
		{
			private readonly SiteUserDataTable table;

			internal SiteUserRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (SiteUserDataTable)Table;
			}

			public Guid SiteID { get { return (Guid)this[table.SiteIDColumn]; } set { this[table.SiteIDColumn] = value; } }
			public Guid UserID { get { return (Guid)this[table.UserIDColumn]; } set { this[table.UserIDColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }
			/// <summary>
			/// Test IsNodeIDNull first, or use NodeRow below, which returns null when the column is
			/// unset.
			/// </summary>
			public Guid NodeID { get { return (Guid)this[table.NodeIDColumn]; } set { this[table.NodeIDColumn] = value; } }
			public bool IsNodeIDNull() { return IsNull(table.NodeIDColumn); }
			public void SetNodeIDNull() { this[table.NodeIDColumn] = DBNull.Value; }
			public bool Enabled { get { return (bool)this[table.EnabledColumn]; } set { this[table.EnabledColumn] = value; } }
			public Guid ChangeSetID { get { return (Guid)this[table.ChangeSetIDColumn]; } set { this[table.ChangeSetIDColumn] = value; } }
			public bool IsChangeSetIDNull() { return IsNull(table.ChangeSetIDColumn); }
			public void SetChangeSetIDNull() { this[table.ChangeSetIDColumn] = DBNull.Value; }

			/// <summary>
			/// The linked site; the members part's Sites list skips links where this is null.
			/// </summary>
			public SiteRow SiteRow
			{
				get { return (SiteRow)GetParentRow(Table.ParentRelations["FK_Site_SiteUser"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Site_SiteUser"]); }
			}

			public UserRow UserRow
			{
				get { return (UserRow)GetParentRow(Table.ParentRelations["FK_User_SiteUser"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_User_SiteUser"]); }
			}

			/// <summary>
			/// The node named by NodeID through FK_Node_SiteUser, or null.
			/// </summary>
			public NodeRow NodeRow
			{
				get { return (NodeRow)GetParentRow(Table.ParentRelations["FK_Node_SiteUser"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Node_SiteUser"]); }
			}
		}

		public partial class IPFilterDataTable : TypedDataTable<IPFilterRow>
		{
			/// <summary>
			/// IP filters have a name, an IsDenyBeforeAllow flag and a System flag; the rules hang
			/// off them through IPFilter_IPFilterRule.
			/// </summary>
			public IPFilterDataTable()
				: base("IPFilter")
			{
				AddColumn("IPFilterID", typeof(Guid), null);
				AddColumn("Name", typeof(string), null);
				// IPFilterRow.ToString in the members part falls back to "Deny all" when this is
				// true and to "Allow all" when it is false, but only while the filter has no
				// rules.
				AddColumn("IsDenyBeforeAllow", typeof(bool), (object)false);
				AddColumn("System", typeof(bool), (object)false);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// IPFilterID is the primary key and the parent key of both the site and the rule
				// relations.
				Constraints.Add(new UniqueConstraint("PK_IPFilter", new DataColumn[] { IPFilterIDColumn }, true));
			}

			public DataColumn IPFilterIDColumn { get { return Columns["IPFilterID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn IsDenyBeforeAllowColumn { get { return Columns["IsDenyBeforeAllow"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new IPFilterRow(builder);
			}

			public IPFilterRow NewIPFilterRow()
			{
				return (IPFilterRow)NewRow();
			}

			/// <summary>
			/// Add a filter before any site or rule that names it, since both foreign keys check it
			/// while constraints are enforced.
			/// </summary>
			public void AddIPFilterRow(IPFilterRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class IPFilterRow : DataRow
		{
			private readonly IPFilterDataTable table;

			internal IPFilterRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (IPFilterDataTable)Table;
			}

			public Guid IPFilterID { get { return (Guid)this[table.IPFilterIDColumn]; } set { this[table.IPFilterIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public bool IsDenyBeforeAllow { get { return (bool)this[table.IsDenyBeforeAllowColumn]; } set { this[table.IsDenyBeforeAllowColumn] = value; } }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

			/// <summary>
			/// ToString in the members part joins the ToString of each of these rules with ", ".
			/// </summary>
			public IPFilterRuleRow[] GetIPFilterRuleRows()
			{
				return (IPFilterRuleRow[])GetChildRows(Table.ChildRelations["IPFilter_IPFilterRule"]);
			}
		}

		public partial class IPFilterRuleDataTable : TypedDataTable<IPFilterRuleRow>
		{
			/// <summary>
			/// Rule rows: the filter and the user each rule belongs to, an address mask, an int
			/// action and a System flag.
			/// </summary>
			public IPFilterRuleDataTable()
				: base("IPFilterRule")
			{
				AddColumn("IPFilterRuleID", typeof(Guid), null);
				AddColumn("IPFilterID", typeof(Guid), null);
				// Optional. IPFilterRuleRow.ToString in the members part shows "all addresses"
				// when the mask is DBNull or blank after trimming.
				AddColumn("Mask", typeof(string), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				AddColumn("ChangeSetID", typeof(Guid), null);
				// Given 0. ToString in the members part casts it to IPFilterAction and uses that
				// value's description.
				AddColumn("Action", typeof(int), (object)0);
				// Optional owner; deleting the user cascades to the rule through
				// FK_User_IPFilterRule.
				AddColumn("UserID", typeof(Guid), null);
				AddColumn("System", typeof(bool), (object)false);
				// Only IPFilterRuleID is unique, so one filter may hold several rules with the
				// same mask.
				Constraints.Add(new UniqueConstraint("PK_IPFilterRule", new DataColumn[] { IPFilterRuleIDColumn }, true));
			}

			public DataColumn IPFilterRuleIDColumn { get { return Columns["IPFilterRuleID"]; } }
			public DataColumn IPFilterIDColumn { get { return Columns["IPFilterID"]; } }
			public DataColumn MaskColumn { get { return Columns["Mask"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }
			public DataColumn ChangeSetIDColumn { get { return Columns["ChangeSetID"]; } }
			public DataColumn ActionColumn { get { return Columns["Action"]; } }
			public DataColumn UserIDColumn { get { return Columns["UserID"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new IPFilterRuleRow(builder);
			}

			public IPFilterRuleRow NewIPFilterRuleRow()
			{
				return (IPFilterRuleRow)NewRow();
			}

			public void AddIPFilterRuleRow(IPFilterRuleRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// The key comes from the argument, and the filter and user IDs from the parent rows
			/// when those are given. A null Mask becomes DBNull, which ToString shows as "all
			/// addresses".
			/// </summary>
			public IPFilterRuleRow AddIPFilterRuleRow(Guid IPFilterRuleID, IPFilterRow parentIPFilterRow, string Mask, DateTime CreatedTime, DateTime ModifiedTime, ChangeSetRow parentChangeSetRow, int Action, UserRow parentUserRow, bool System)
			{
				IPFilterRuleRow row = NewIPFilterRuleRow();
				row[IPFilterRuleIDColumn] = IPFilterRuleID;
				if (parentIPFilterRow != null)
					row[IPFilterIDColumn] = parentIPFilterRow["IPFilterID"];
				row[MaskColumn] = (object)Mask ?? DBNull.Value;
				row[CreatedTimeColumn] = CreatedTime;
				row[ModifiedTimeColumn] = ModifiedTime;
				row[ActionColumn] = Action;
				if (parentUserRow != null)
					row[UserIDColumn] = parentUserRow["UserID"];
				row[SystemColumn] = System;
				Rows.Add(row);
				return row;
			}
		}

		public partial class IPFilterRuleRow : DataRow
		{
			private readonly IPFilterRuleDataTable table;

			internal IPFilterRuleRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (IPFilterRuleDataTable)Table;
			}

			public Guid IPFilterRuleID { get { return (Guid)this[table.IPFilterRuleIDColumn]; } set { this[table.IPFilterRuleIDColumn] = value; } }
			public Guid IPFilterID { get { return (Guid)this[table.IPFilterIDColumn]; } set { this[table.IPFilterIDColumn] = value; } }
			/// <summary>
			/// There is no IsMaskNull helper; ToString in the members part calls IsNull on the Mask
			/// column before reading this.
			/// </summary>
			public string Mask { get { return (string)this[table.MaskColumn]; } set { this[table.MaskColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }
			public Guid ChangeSetID { get { return (Guid)this[table.ChangeSetIDColumn]; } set { this[table.ChangeSetIDColumn] = value; } }
			public bool IsChangeSetIDNull() { return IsNull(table.ChangeSetIDColumn); }
			public void SetChangeSetIDNull() { this[table.ChangeSetIDColumn] = DBNull.Value; }
			public int Action { get { return (int)this[table.ActionColumn]; } set { this[table.ActionColumn] = value; } }
			/// <summary>
			/// Test IsUserIDNull first; rules that belong only to a filter hold DBNull here.
			/// </summary>
			public Guid UserID { get { return (Guid)this[table.UserIDColumn]; } set { this[table.UserIDColumn] = value; } }
			public bool IsUserIDNull() { return IsNull(table.UserIDColumn); }
			public void SetUserIDNull() { this[table.UserIDColumn] = DBNull.Value; }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }

			/// <summary>
			/// The owning filter, or null for a rule that names none.
			/// </summary>
			public IPFilterRow IPFilterRow
			{
				get { return (IPFilterRow)GetParentRow(Table.ParentRelations["IPFilter_IPFilterRule"]); }
				set { SetParentRow(value, Table.ParentRelations["IPFilter_IPFilterRule"]); }
			}
		}

		public partial class HttpHeaderDataTable : TypedDataTable<HttpHeaderRow>
		{
			/// <summary>
			/// Extra HTTP headers for a site, one field name and value per row.
			/// </summary>
			public HttpHeaderDataTable()
				: base("HttpHeader")
			{
				AddColumn("HttpHeaderID", typeof(Guid), null);
				AddColumn("SiteID", typeof(Guid), null);
				// Neither field has a null test on the row, so reading one that holds DBNull
				// throws.
				AddColumn("FieldName", typeof(string), null);
				AddColumn("FieldValue", typeof(string), null);
				AddColumn("ChangeSetID", typeof(Guid), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// Only HttpHeaderID is unique, so a site may hold several rows with the same
				// FieldName.
				Constraints.Add(new UniqueConstraint("PK_HttpHeader", new DataColumn[] { HttpHeaderIDColumn }, true));
			}

			public DataColumn HttpHeaderIDColumn { get { return Columns["HttpHeaderID"]; } }
			public DataColumn SiteIDColumn { get { return Columns["SiteID"]; } }
			public DataColumn FieldNameColumn { get { return Columns["FieldName"]; } }
			public DataColumn FieldValueColumn { get { return Columns["FieldValue"]; } }
			public DataColumn ChangeSetIDColumn { get { return Columns["ChangeSetID"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new HttpHeaderRow(builder);
			}

			public HttpHeaderRow NewHttpHeaderRow()
			{
				return (HttpHeaderRow)NewRow();
			}

			public void AddHttpHeaderRow(HttpHeaderRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// The key comes from the argument and SiteID from the site row when one is given. Null
			/// field strings are stored as DBNull, and the times survive as in AddNodeTypeRow.
			/// </summary>
			public HttpHeaderRow AddHttpHeaderRow(Guid HttpHeaderID, SiteRow parentSiteRow, string FieldName, string FieldValue, ChangeSetRow parentChangeSetRow, DateTime CreatedTime, DateTime ModifiedTime)
			{
				HttpHeaderRow row = NewHttpHeaderRow();
				row[HttpHeaderIDColumn] = HttpHeaderID;
				if (parentSiteRow != null)
					row[SiteIDColumn] = parentSiteRow["SiteID"];
				row[FieldNameColumn] = (object)FieldName ?? DBNull.Value;
				row[FieldValueColumn] = (object)FieldValue ?? DBNull.Value;
				row[CreatedTimeColumn] = CreatedTime;
				row[ModifiedTimeColumn] = ModifiedTime;
				Rows.Add(row);
				return row;
			}
		}

		public partial class HttpHeaderRow : DataRow
		{
			private readonly HttpHeaderDataTable table;

			internal HttpHeaderRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (HttpHeaderDataTable)Table;
			}

			public Guid HttpHeaderID { get { return (Guid)this[table.HttpHeaderIDColumn]; } set { this[table.HttpHeaderIDColumn] = value; } }
			public Guid SiteID { get { return (Guid)this[table.SiteIDColumn]; } set { this[table.SiteIDColumn] = value; } }
			public string FieldName { get { return (string)this[table.FieldNameColumn]; } set { this[table.FieldNameColumn] = value; } }
			public string FieldValue { get { return (string)this[table.FieldValueColumn]; } set { this[table.FieldValueColumn] = value; } }
			public Guid ChangeSetID { get { return (Guid)this[table.ChangeSetIDColumn]; } set { this[table.ChangeSetIDColumn] = value; } }
			public bool IsChangeSetIDNull() { return IsNull(table.ChangeSetIDColumn); }
			public void SetChangeSetIDNull() { this[table.ChangeSetIDColumn] = DBNull.Value; }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

		}

		public partial class MimeTypeDataTable : TypedDataTable<MimeTypeRow>
		{
			/// <summary>
			/// Per-site MIME type mappings keyed by site and extension.
			/// </summary>
			public MimeTypeDataTable()
				: base("MimeType")
			{
				AddColumn("SiteID", typeof(Guid), null);
				AddColumn("Extension", typeof(string), null);
				AddColumn("MimeType", typeof(string), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// Each extension appears once per site. The comparison follows the table's
				// CaseSensitive setting, false unless changed, so ".TXT" and ".txt" for the same
				// site clash.
				Constraints.Add(new UniqueConstraint("PK_MimeType", new DataColumn[] { SiteIDColumn, ExtensionColumn }, true));
			}

			public DataColumn SiteIDColumn { get { return Columns["SiteID"]; } }
			public DataColumn ExtensionColumn { get { return Columns["Extension"]; } }
			public DataColumn MimeTypeColumn { get { return Columns["MimeType"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new MimeTypeRow(builder);
			}

			public MimeTypeRow NewMimeTypeRow()
			{
				return (MimeTypeRow)NewRow();
			}

			/// <summary>
			/// Throws on a duplicate site and extension pair, or on a SiteID that names no site,
			/// while constraints are enforced.
			/// </summary>
			public void AddMimeTypeRow(MimeTypeRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class MimeTypeRow : DataRow
		{
			private readonly MimeTypeDataTable table;

			internal MimeTypeRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (MimeTypeDataTable)Table;
			}

			public Guid SiteID { get { return (Guid)this[table.SiteIDColumn]; } set { this[table.SiteIDColumn] = value; } }
			/// <summary>
			/// Extension is part of the key, so changing it is a key change, checked against the
			/// site's other extensions.
			/// </summary>
			public string Extension { get { return (string)this[table.ExtensionColumn]; } set { this[table.ExtensionColumn] = value; } }
			public string MimeType { get { return (string)this[table.MimeTypeColumn]; } set { this[table.MimeTypeColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

		}

		public partial class AuthenticatorDataTable : TypedDataTable<AuthenticatorRow>
		{
			/// <summary>
			/// Authenticator settings tying a plug-in to a site, with a user, an optional
			/// configuration string and an Enabled flag.
			/// </summary>
			public AuthenticatorDataTable()
				: base("Authenticator")
			{
				AddColumn("PlugInID", typeof(Guid), null);
				AddColumn("SiteID", typeof(Guid), null);
				// UserID is outside the key but still a foreign key, through
				// FK_User_Authenticator.
				AddColumn("UserID", typeof(Guid), null);
				AddColumn("Configuration", typeof(string), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				AddColumn("Enabled", typeof(bool), (object)false);
				AddColumn("ChangeSetID", typeof(Guid), null);
				// The key is PlugInID then SiteID, so a plug-in has at most one authenticator row
				// per site.
				Constraints.Add(new UniqueConstraint("PK_Authenticator", new DataColumn[] { PlugInIDColumn, SiteIDColumn }, true));
			}

			public DataColumn PlugInIDColumn { get { return Columns["PlugInID"]; } }
			public DataColumn SiteIDColumn { get { return Columns["SiteID"]; } }
			public DataColumn UserIDColumn { get { return Columns["UserID"]; } }
			public DataColumn ConfigurationColumn { get { return Columns["Configuration"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }
			public DataColumn EnabledColumn { get { return Columns["Enabled"]; } }
			public DataColumn ChangeSetIDColumn { get { return Columns["ChangeSetID"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new AuthenticatorRow(builder);
			}

			public AuthenticatorRow NewAuthenticatorRow()
			{
				return (AuthenticatorRow)NewRow();
			}

			public void AddAuthenticatorRow(AuthenticatorRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Rows.Remove takes the row out at once instead of marking it Deleted, so the removal
			/// is not a pending change: UndoChanges cannot bring it back, and it does not appear
			/// among the set's changes.
			/// </summary>
			public void RemoveAuthenticatorRow(AuthenticatorRow row)
			{
				Rows.Remove(row);
			}

			/// <summary>
			/// Copies the three parent keys when those rows are given. A null Configuration becomes
			/// DBNull, and the times survive as in AddNodeTypeRow.
			/// </summary>
			public AuthenticatorRow AddAuthenticatorRow(PlugInRow parentPlugInRow, SiteRow parentSiteRow, UserRow parentUserRow, string Configuration, DateTime CreatedTime, DateTime ModifiedTime, bool Enabled, ChangeSetRow parentChangeSetRow)
			{
				AuthenticatorRow row = NewAuthenticatorRow();
				if (parentPlugInRow != null)
					row[PlugInIDColumn] = parentPlugInRow["PlugInID"];
				if (parentSiteRow != null)
					row[SiteIDColumn] = parentSiteRow["SiteID"];
				if (parentUserRow != null)
					row[UserIDColumn] = parentUserRow["UserID"];
				row[ConfigurationColumn] = (object)Configuration ?? DBNull.Value;
				row[CreatedTimeColumn] = CreatedTime;
				row[ModifiedTimeColumn] = ModifiedTime;
				row[EnabledColumn] = Enabled;
				Rows.Add(row);
				return row;
			}
		}

		public partial class AuthenticatorRow : DataRow
		{
			private readonly AuthenticatorDataTable table;

			internal AuthenticatorRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (AuthenticatorDataTable)Table;
			}

			public Guid PlugInID { get { return (Guid)this[table.PlugInIDColumn]; } set { this[table.PlugInIDColumn] = value; } }
			public Guid SiteID { get { return (Guid)this[table.SiteIDColumn]; } set { this[table.SiteIDColumn] = value; } }
			/// <summary>
			/// No null test is paired with this column; the row offers parent accessors only for
			/// the plug-in and the site.
			/// </summary>
			public Guid UserID { get { return (Guid)this[table.UserIDColumn]; } set { this[table.UserIDColumn] = value; } }
			public string Configuration { get { return (string)this[table.ConfigurationColumn]; } set { this[table.ConfigurationColumn] = value; } }
			public bool IsConfigurationNull() { return IsNull(table.ConfigurationColumn); }
			public void SetConfigurationNull() { this[table.ConfigurationColumn] = DBNull.Value; }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }
			public bool Enabled { get { return (bool)this[table.EnabledColumn]; } set { this[table.EnabledColumn] = value; } }
			public Guid ChangeSetID { get { return (Guid)this[table.ChangeSetIDColumn]; } set { this[table.ChangeSetIDColumn] = value; } }
			public bool IsChangeSetIDNull() { return IsNull(table.ChangeSetIDColumn); }
			public void SetChangeSetIDNull() { this[table.ChangeSetIDColumn] = DBNull.Value; }

			/// <summary>
			/// The plug-in behind this authenticator, or null when PlugInID names none.
			/// </summary>
			public PlugInRow PlugInRow
			{
				get { return (PlugInRow)GetParentRow(Table.ParentRelations["FK_PlugIn_Authenticator"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_PlugIn_Authenticator"]); }
			}

			public SiteRow SiteRow
			{
				get { return (SiteRow)GetParentRow(Table.ParentRelations["FK_Site_Authenticator"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Site_Authenticator"]); }
			}
		}

		public partial class WebAppDataTable : TypedDataTable<WebAppRow>
		{
			/// <summary>
			/// Web apps have a name, the plug-in that serves them, an optional NodeID and a System
			/// flag.
			/// </summary>
			public WebAppDataTable()
				: base("WebApp")
			{
				AddColumn("WebAppID", typeof(Guid), null);
				AddColumn("Name", typeof(string), null);
				AddColumn("PlugInID", typeof(Guid), null);
				// Optional, and not linked by any relation, so the value is not checked against
				// Node rows.
				AddColumn("NodeID", typeof(Guid), null);
				AddColumn("System", typeof(bool), (object)false);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// WebAppID is the primary key and the parent key of FK_WebApp_SiteWebApp.
				Constraints.Add(new UniqueConstraint("PK_WebApp", new DataColumn[] { WebAppIDColumn }, true));
			}

			public DataColumn WebAppIDColumn { get { return Columns["WebAppID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn PlugInIDColumn { get { return Columns["PlugInID"]; } }
			public DataColumn NodeIDColumn { get { return Columns["NodeID"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new WebAppRow(builder);
			}

			public WebAppRow NewWebAppRow()
			{
				return (WebAppRow)NewRow();
			}

			public void AddWebAppRow(WebAppRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class WebAppRow : DataRow
		{
			private readonly WebAppDataTable table;

			internal WebAppRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (WebAppDataTable)Table;
			}

			public Guid WebAppID { get { return (Guid)this[table.WebAppIDColumn]; } set { this[table.WebAppIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public Guid PlugInID { get { return (Guid)this[table.PlugInIDColumn]; } set { this[table.PlugInIDColumn] = value; } }
			public Guid NodeID { get { return (Guid)this[table.NodeIDColumn]; } set { this[table.NodeIDColumn] = value; } }
			public bool IsNodeIDNull() { return IsNull(table.NodeIDColumn); }
			public void SetNodeIDNull() { this[table.NodeIDColumn] = DBNull.Value; }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

			/// <summary>
			/// The serving plug-in, or null when PlugInID names none.
			/// </summary>
			public PlugInRow PlugInRow
			{
				get { return (PlugInRow)GetParentRow(Table.ParentRelations["FK_PlugIn_WebApp"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_PlugIn_WebApp"]); }
			}
		}

		public partial class SiteWebAppDataTable : TypedDataTable<SiteWebAppRow>
		{
			/// <summary>
			/// Per-site placements of web apps, with a path, an Enabled flag and a precedence. With
			/// no CreatedTime column, the members part's timestamp handlers are never attached
			/// here.
			/// </summary>
			public SiteWebAppDataTable()
				: base("SiteWebApp")
			{
				AddColumn("SiteID", typeof(Guid), null);
				AddColumn("WebAppID", typeof(Guid), null);
				AddColumn("Path", typeof(string), null);
				AddColumn("Enabled", typeof(bool), (object)false);
				// Given 0. Nothing in this class orders rows by it.
				AddColumn("Precedence", typeof(int), (object)0);
				// The key is SiteID then WebAppID, so a web app is placed on each site at most
				// once.
				Constraints.Add(new UniqueConstraint("PK_SiteWebApp", new DataColumn[] { SiteIDColumn, WebAppIDColumn }, true));
			}

			public DataColumn SiteIDColumn { get { return Columns["SiteID"]; } }
			public DataColumn WebAppIDColumn { get { return Columns["WebAppID"]; } }
			public DataColumn PathColumn { get { return Columns["Path"]; } }
			public DataColumn EnabledColumn { get { return Columns["Enabled"]; } }
			public DataColumn PrecedenceColumn { get { return Columns["Precedence"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new SiteWebAppRow(builder);
			}

			public SiteWebAppRow NewSiteWebAppRow()
			{
				return (SiteWebAppRow)NewRow();
			}

			public void AddSiteWebAppRow(SiteWebAppRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Takes no times, matching a table without time columns. Null Path becomes DBNull, and
			/// the keys come from the parent rows when those are given.
			/// </summary>
			public SiteWebAppRow AddSiteWebAppRow(SiteRow parentSiteRow, WebAppRow parentWebAppRow, string Path, bool Enabled, int Precedence)
			{
				SiteWebAppRow row = NewSiteWebAppRow();
				if (parentSiteRow != null)
					row[SiteIDColumn] = parentSiteRow["SiteID"];
				if (parentWebAppRow != null)
					row[WebAppIDColumn] = parentWebAppRow["WebAppID"];
				row[PathColumn] = (object)Path ?? DBNull.Value;
				row[EnabledColumn] = Enabled;
				row[PrecedenceColumn] = Precedence;
				Rows.Add(row);
				return row;
			}
		}

		public partial class SiteWebAppRow : DataRow
		{
			private readonly SiteWebAppDataTable table;

			internal SiteWebAppRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (SiteWebAppDataTable)Table;
			}

			public Guid SiteID { get { return (Guid)this[table.SiteIDColumn]; } set { this[table.SiteIDColumn] = value; } }
			public Guid WebAppID { get { return (Guid)this[table.WebAppIDColumn]; } set { this[table.WebAppIDColumn] = value; } }
			public string Path { get { return (string)this[table.PathColumn]; } set { this[table.PathColumn] = value; } }
			public bool Enabled { get { return (bool)this[table.EnabledColumn]; } set { this[table.EnabledColumn] = value; } }
			public int Precedence { get { return (int)this[table.PrecedenceColumn]; } set { this[table.PrecedenceColumn] = value; } }

			/// <summary>
			/// The site of this placement, or null when SiteID names none.
			/// </summary>
			public SiteRow SiteRow
			{
				get { return (SiteRow)GetParentRow(Table.ParentRelations["FK_Site_SiteWebApp"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Site_SiteWebApp"]); }
			}

			public WebAppRow WebAppRow
			{
				get { return (WebAppRow)GetParentRow(Table.ParentRelations["FK_WebApp_SiteWebApp"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_WebApp_SiteWebApp"]); }
			}
		}

		public partial class GlobalDataTable : TypedDataTable<GlobalRow>
		{
			/// <summary>
			/// Server-wide password settings. The table has no key and no time columns, so its rows
			/// are neither found by Rows.Find nor timestamped.
			/// </summary>
			public GlobalDataTable()
				: base("Global")
			{
				AddColumn("AllowChangePassword", typeof(bool), (object)false);
				AddColumn("StorePasswords", typeof(bool), (object)false);
				// Given 0; the mixed-case, digit and special flags below are given false.
				AddColumn("PasswordMinLength", typeof(int), (object)0);
				AddColumn("PasswordMixedCase", typeof(bool), (object)false);
				AddColumn("PasswordDigit", typeof(bool), (object)false);
				AddColumn("PasswordSpecial", typeof(bool), (object)false);
			}

			public DataColumn AllowChangePasswordColumn { get { return Columns["AllowChangePassword"]; } }
			public DataColumn StorePasswordsColumn { get { return Columns["StorePasswords"]; } }
			public DataColumn PasswordMinLengthColumn { get { return Columns["PasswordMinLength"]; } }
			public DataColumn PasswordMixedCaseColumn { get { return Columns["PasswordMixedCase"]; } }
			public DataColumn PasswordDigitColumn { get { return Columns["PasswordDigit"]; } }
			public DataColumn PasswordSpecialColumn { get { return Columns["PasswordSpecial"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new GlobalRow(builder);
			}

			/// <summary>
			/// Returns a detached row; with no primary key, adding more than one row is not
			/// refused.
			/// </summary>
			public GlobalRow NewGlobalRow()
			{
				return (GlobalRow)NewRow();
			}

			public void AddGlobalRow(GlobalRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class GlobalRow : DataRow
		{
			private readonly GlobalDataTable table;

			internal GlobalRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (GlobalDataTable)Table;
			}

			public bool AllowChangePassword { get { return (bool)this[table.AllowChangePasswordColumn]; } set { this[table.AllowChangePasswordColumn] = value; } }
			public bool StorePasswords { get { return (bool)this[table.StorePasswordsColumn]; } set { this[table.StorePasswordsColumn] = value; } }
			public int PasswordMinLength { get { return (int)this[table.PasswordMinLengthColumn]; } set { this[table.PasswordMinLengthColumn] = value; } }
			public bool PasswordMixedCase { get { return (bool)this[table.PasswordMixedCaseColumn]; } set { this[table.PasswordMixedCaseColumn] = value; } }
			public bool PasswordDigit { get { return (bool)this[table.PasswordDigitColumn]; } set { this[table.PasswordDigitColumn] = value; } }
			public bool PasswordSpecial { get { return (bool)this[table.PasswordSpecialColumn]; } set { this[table.PasswordSpecialColumn] = value; } }

		}

		public partial class ChangeSetDataTable : TypedDataTable<ChangeSetRow>
		{
			/// <summary>
			/// Change set rows carry only an ID and two times; no relation ties them to the
			/// ChangeSetID columns elsewhere.
			/// </summary>
			public ChangeSetDataTable()
				: base("ChangeSet")
			{
				AddColumn("ChangeSetID", typeof(Guid), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// ChangeSetID is the primary key, so Rows.Find works here with a Guid.
				Constraints.Add(new UniqueConstraint("PK_ChangeSet", new DataColumn[] { ChangeSetIDColumn }, true));
			}

			public DataColumn ChangeSetIDColumn { get { return Columns["ChangeSetID"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ChangeSetRow(builder);
			}

			public ChangeSetRow NewChangeSetRow()
			{
				return (ChangeSetRow)NewRow();
			}

			public void AddChangeSetRow(ChangeSetRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class ChangeSetRow : DataRow
		{
			private readonly ChangeSetDataTable table;

			internal ChangeSetRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (ChangeSetDataTable)Table;
			}

			public Guid ChangeSetID { get { return (Guid)this[table.ChangeSetIDColumn]; } set { this[table.ChangeSetIDColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

		}

		public partial class GroupPlugInPermissionDataTable : TypedDataTable<GroupPlugInPermissionRow>
		{
			/// <summary>
			/// Which groups may use which plug-ins; each row is tied to both through relations.
			/// </summary>
			public GroupPlugInPermissionDataTable()
				: base("GroupPlugInPermission")
			{
				AddColumn("PlugInID", typeof(Guid), null);
				AddColumn("GroupID", typeof(Guid), null);
				AddColumn("System", typeof(bool), (object)false);
				AddColumn("ChangeSetID", typeof(Guid), null);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// The key is PlugInID then GroupID, the order FindByPlugInIDGroupID passes.
				Constraints.Add(new UniqueConstraint("PK_GroupPlugInPermission", new DataColumn[] { PlugInIDColumn, GroupIDColumn }, true));
			}

			public DataColumn PlugInIDColumn { get { return Columns["PlugInID"]; } }
			public DataColumn GroupIDColumn { get { return Columns["GroupID"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn ChangeSetIDColumn { get { return Columns["ChangeSetID"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new GroupPlugInPermissionRow(builder);
			}

			public GroupPlugInPermissionRow NewGroupPlugInPermissionRow()
			{
				return (GroupPlugInPermissionRow)NewRow();
			}

			public void AddGroupPlugInPermissionRow(GroupPlugInPermissionRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Copies the plug-in and group keys when those rows are given, and keeps the explicit
			/// times as in AddNodeTypeRow.
			/// </summary>
			public GroupPlugInPermissionRow AddGroupPlugInPermissionRow(PlugInRow parentPlugInRow, GroupRow parentGroupRow, bool System, ChangeSetRow parentChangeSetRow, DateTime CreatedTime, DateTime ModifiedTime)
			{
				GroupPlugInPermissionRow row = NewGroupPlugInPermissionRow();
				if (parentPlugInRow != null)
					row[PlugInIDColumn] = parentPlugInRow["PlugInID"];
				if (parentGroupRow != null)
					row[GroupIDColumn] = parentGroupRow["GroupID"];
				row[SystemColumn] = System;
				row[CreatedTimeColumn] = CreatedTime;
				row[ModifiedTimeColumn] = ModifiedTime;
				Rows.Add(row);
				return row;
			}

			/// <summary>
			/// Returns null when the pair has no row; the arguments go in key order, plug-in first.
			/// </summary>
			public GroupPlugInPermissionRow FindByPlugInIDGroupID(Guid PlugInID, Guid GroupID)
			{
				return (GroupPlugInPermissionRow)Rows.Find(new object[] { PlugInID, GroupID });
			}
		}

		public partial class GroupPlugInPermissionRow : DataRow
		{
			private readonly GroupPlugInPermissionDataTable table;

			internal GroupPlugInPermissionRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (GroupPlugInPermissionDataTable)Table;
			}

			public Guid PlugInID { get { return (Guid)this[table.PlugInIDColumn]; } set { this[table.PlugInIDColumn] = value; } }
			public Guid GroupID { get { return (Guid)this[table.GroupIDColumn]; } set { this[table.GroupIDColumn] = value; } }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			public Guid ChangeSetID { get { return (Guid)this[table.ChangeSetIDColumn]; } set { this[table.ChangeSetIDColumn] = value; } }
			public bool IsChangeSetIDNull() { return IsNull(table.ChangeSetIDColumn); }
			public void SetChangeSetIDNull() { this[table.ChangeSetIDColumn] = DBNull.Value; }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

		}

		public partial class UserPlugInPermissionDataTable : TypedDataTable<UserPlugInPermissionRow>
		{
			/// <summary>
			/// Which users may use which plug-ins; unlike the group table, no relation links these
			/// rows to their plug-in or user.
			/// </summary>
			public UserPlugInPermissionDataTable()
				: base("UserPlugInPermission")
			{
				AddColumn("PlugInID", typeof(Guid), null);
				AddColumn("UserID", typeof(Guid), null);
				AddColumn("System", typeof(bool), (object)false);
				AddColumn("CreatedTime", typeof(DateTime), null);
				AddColumn("ModifiedTime", typeof(DateTime), null);
				// The key is PlugInID then UserID, which is still enforced even though neither
				// column is a foreign key.
				Constraints.Add(new UniqueConstraint("PK_UserPlugInPermission", new DataColumn[] { PlugInIDColumn, UserIDColumn }, true));
			}

			public DataColumn PlugInIDColumn { get { return Columns["PlugInID"]; } }
			public DataColumn UserIDColumn { get { return Columns["UserID"]; } }
			public DataColumn SystemColumn { get { return Columns["System"]; } }
			public DataColumn CreatedTimeColumn { get { return Columns["CreatedTime"]; } }
			public DataColumn ModifiedTimeColumn { get { return Columns["ModifiedTime"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new UserPlugInPermissionRow(builder);
			}

			public UserPlugInPermissionRow NewUserPlugInPermissionRow()
			{
				return (UserPlugInPermissionRow)NewRow();
			}

			public void AddUserPlugInPermissionRow(UserPlugInPermissionRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class UserPlugInPermissionRow : DataRow
		{
			private readonly UserPlugInPermissionDataTable table;

			internal UserPlugInPermissionRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (UserPlugInPermissionDataTable)Table;
			}

			public Guid PlugInID { get { return (Guid)this[table.PlugInIDColumn]; } set { this[table.PlugInIDColumn] = value; } }
			public Guid UserID { get { return (Guid)this[table.UserIDColumn]; } set { this[table.UserIDColumn] = value; } }
			public bool System { get { return (bool)this[table.SystemColumn]; } set { this[table.SystemColumn] = value; } }
			public DateTime CreatedTime { get { return (DateTime)this[table.CreatedTimeColumn]; } set { this[table.CreatedTimeColumn] = value; } }
			public DateTime ModifiedTime { get { return (DateTime)this[table.ModifiedTimeColumn]; } set { this[table.ModifiedTimeColumn] = value; } }

		}

		public partial class LanguageDataTable : TypedDataTable<LanguageRow>
		{
			/// <summary>
			/// A lookup table of languages keyed by an int ID, with a name.
			/// </summary>
			public LanguageDataTable()
				: base("Language")
			{
				// The key column is int and given 0.
				AddColumn("LanguageID", typeof(int), (object)0);
				AddColumn("Name", typeof(string), null);
				Constraints.Add(new UniqueConstraint("PK_Language", new DataColumn[] { LanguageIDColumn }, true));
			}

			public DataColumn LanguageIDColumn { get { return Columns["LanguageID"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LanguageRow(builder);
			}

			public LanguageRow NewLanguageRow()
			{
				return (LanguageRow)NewRow();
			}

			public void AddLanguageRow(LanguageRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class LanguageRow : DataRow
		{
			private readonly LanguageDataTable table;

			internal LanguageRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (LanguageDataTable)Table;
			}

			public int LanguageID { get { return (int)this[table.LanguageIDColumn]; } set { this[table.LanguageIDColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }

		}

		public partial class VersionDataTable : TypedDataTable<VersionRow>
		{
			/// <summary>
			/// Holds the configuration's edition and version numbers. The table has no key, and the
			/// members part reads only its first row.
			/// </summary>
			public VersionDataTable()
				: base("Version")
			{
				// An int that ConfigEdition in the members part casts to Edition, and that its
				// setter writes back as an int.
				AddColumn("Edition", typeof(int), (object)0);
				AddColumn("Major", typeof(int), (object)0);
				AddColumn("Middle", typeof(int), (object)0);
				AddColumn("Minor", typeof(int), (object)0);
			}

			public DataColumn EditionColumn { get { return Columns["Edition"]; } }
			public DataColumn MajorColumn { get { return Columns["Major"]; } }
			public DataColumn MiddleColumn { get { return Columns["Middle"]; } }
			public DataColumn MinorColumn { get { return Columns["Minor"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new VersionRow(builder);
			}

			/// <summary>
			/// The ConfigEdition setter in the members part adds a row made here when the table is
			/// empty.
			/// </summary>
			public VersionRow NewVersionRow()
			{
				return (VersionRow)NewRow();
			}

			public void AddVersionRow(VersionRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class VersionRow : DataRow
		{
			private readonly VersionDataTable table;

			internal VersionRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (VersionDataTable)Table;
			}

			/// <summary>
			/// Each accessor casts to int; the VersionX properties in the members part check
			/// Version.Count before reading, so an empty table yields 0 instead of an error.
			/// </summary>
			public int Edition { get { return (int)this[table.EditionColumn]; } set { this[table.EditionColumn] = value; } }
			public int Major { get { return (int)this[table.MajorColumn]; } set { this[table.MajorColumn] = value; } }
			public int Middle { get { return (int)this[table.MiddleColumn]; } set { this[table.MiddleColumn] = value; } }
			public int Minor { get { return (int)this[table.MinorColumn]; } set { this[table.MinorColumn] = value; } }

		}
	}
}

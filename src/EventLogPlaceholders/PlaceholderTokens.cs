/*
 * Holds a fixed catalogue of text placeholders as shared Placeholder instances, each built from
 * the literal token, a human-readable description and two boolean flags. The fields are static
 * readonly, so each Placeholder is created once when the class is first used and every caller gets
 * that same instance. Most tokens are a name wrapped in percent signs, grouped as users and sites,
 * files and folders, events and times. The filter group instead uses the bare characters * and ?
 * and the prefix regex:. The class only supplies token text and descriptions; it performs no
 * substitution itself.
 */
using Controls2;

namespace EventLogPlaceholders
{
	/// <summary>
	/// The placeholders that event notifications, folder names, filters and page templates may
	/// hold; the server fills them in when it uses the text.
	/// </summary>
	public static class PlaceholderTokens
	{
		// Users and sites
		public static readonly Placeholder UserName = new Placeholder("%UserName%", "Name of the user", false, false);
		/// <summary>
		/// Distinct from UserHomePath below, whose description names the virtual path of the same
		/// home folder.
		/// </summary>
		public static readonly Placeholder HomeFolder = new Placeholder("%HomeFolder%", "Home folder of the user", false, false);
		public static readonly Placeholder UserHomePath = new Placeholder("%UserHomePath%", "Virtual path of the user's home folder", false, false);
		public static readonly Placeholder DomainName = new Placeholder("%DomainName%", "Windows domain of the user", false, false);
		public static readonly Placeholder SiteName = new Placeholder("%SiteName%", "Name of the site", false, false);
		public static readonly Placeholder ClientIP = new Placeholder("%ClientIP%", "IP address of the client", false, false);
		/// <summary>
		/// The Login tokens describe the user who is logged in, while the Owner tokens on the next
		/// three lines describe the owner of the folder.
		/// </summary>
		public static readonly Placeholder LoginEmail = new Placeholder("%LoginEmail%", "E-mail address of the logged-in user", false, false);
		public static readonly Placeholder LoginFullName = new Placeholder("%LoginFullName%", "Full name of the logged-in user", false, false);
		public static readonly Placeholder LoginUserName = new Placeholder("%LoginUserName%", "User-name of the logged-in user", false, false);
		public static readonly Placeholder OwnerEmail = new Placeholder("%OwnerEmail%", "E-mail address of the owner of the folder", false, false);
		public static readonly Placeholder OwnerFullName = new Placeholder("%OwnerFullName%", "Full name of the owner of the folder", false, false);
		public static readonly Placeholder OwnerUserName = new Placeholder("%OwnerUserName%", "User-name of the owner of the folder", false, false);

		// Files and folders
		public static readonly Placeholder FileName = new Placeholder("%FileName%", "Name of the file", false, false);
		public static readonly Placeholder FilePath = new Placeholder("%FilePath%", "Path of the file", false, false);
		/// <summary>
		/// Despite its name, the description covers folders as well as files.
		/// </summary>
		public static readonly Placeholder FileType = new Placeholder("%FileType%", "Type of the entry (file or folder)", false, false);
		/// <summary>
		/// Described as a count of bytes.
		/// </summary>
		public static readonly Placeholder FileLength = new Placeholder("%FileLength%", "Size of the file in bytes", false, false);
		public static readonly Placeholder FileCreated = new Placeholder("%FileCreated%", "Time the file was created", false, false);
		public static readonly Placeholder FileModified = new Placeholder("%FileModified%", "Time the file was last modified", false, false);
		public static readonly Placeholder FileOwner = new Placeholder("%FileOwner%", "Owner of the file", false, false);
		public static readonly Placeholder FileGroup = new Placeholder("%FileGroup%", "Group of the file", false, false);
		public static readonly Placeholder FilePermissions = new Placeholder("%FilePermissions%", "Permissions of the file", false, false);
		public static readonly Placeholder FolderName = new Placeholder("%FolderName%", "Name of the folder", false, false);
		public static readonly Placeholder FolderPath = new Placeholder("%FolderPath%", "Virtual path of the folder", false, false);
		/// <summary>
		/// WindowsFolder and WindowsPath describe the Windows location of the file, while
		/// VirtualFolder and VirtualPath below describe its virtual location.
		/// </summary>
		public static readonly Placeholder WindowsFolder = new Placeholder("%WindowsFolder%", "Windows folder of the file", false, false);
		public static readonly Placeholder WindowsPath = new Placeholder("%WindowsPath%", "Windows path of the file", false, false);
		public static readonly Placeholder VirtualFolder = new Placeholder("%VirtualFolder%", "Virtual folder of the file", false, false);
		public static readonly Placeholder VirtualPath = new Placeholder("%VirtualPath%", "Virtual path of the file", false, false);
		/// <summary>
		/// Describes the folder filter of the trigger, not a path of the file.
		/// </summary>
		public static readonly Placeholder PathFilter = new Placeholder("%PathFilter%", "Folder filter of the trigger", false, false);
		/// <summary>
		/// EntryBegin and EntryEnd are described as the start and end of the text repeated for each
		/// entry, so they belong together as a pair enclosing that text.
		/// </summary>
		public static readonly Placeholder EntryBegin = new Placeholder("%EntryBegin%", "Start of the text repeated for each entry", false, false);
		public static readonly Placeholder EntryEnd = new Placeholder("%EntryEnd%", "End of the text repeated for each entry", false, false);

		// Events
		public static readonly Placeholder EventType = new Placeholder("%EventType%", "Type of the event", false, false);
		public static readonly Placeholder TransferStatus = new Placeholder("%TransferStatus%", "Whether the transfer succeeded", false, false);
		public static readonly Placeholder Notification = new Placeholder("%Notification%", "Name of the notification", false, false);
		/// <summary>
		/// Described as an HTTP status code, e.g. 404, rather than an internal error number.
		/// </summary>
		public static readonly Placeholder ErrorCode = new Placeholder("%ErrorCode%", "HTTP status code of the error", false, false);
		public static readonly Placeholder ErrorName = new Placeholder("%ErrorName%", "Name of the error", false, false);
		public static readonly Placeholder ErrorMessage = new Placeholder("%ErrorMessage%", "Message of the error", false, false);

		// Times
		public static readonly Placeholder Date = new Placeholder("%Date%", "Date of the event", false, false);
		public static readonly Placeholder DateAndTime = new Placeholder("%DateAndTime%", "Date and time of the event", false, false);
		public static readonly Placeholder Time = new Placeholder("%Time%", "Time of the event", false, false);
		/// <summary>
		/// The yyyyMMddHHmmss pattern gives fourteen digits, four for the year and two for each
		/// other part, with no separators, so two timestamps compare in time order as plain text.
		/// </summary>
		public static readonly Placeholder Timestamp = new Placeholder("%Timestamp%", "Timestamp of the event (yyyyMMddHHmmss)", false, false);
		public static readonly Placeholder TimeZoneName = new Placeholder("%TimeZoneName%", "Name of the server's time zone", false, false);
		/// <summary>
		/// Pairs with TimeZoneName above; the offset is described in hours from GMT.
		/// </summary>
		public static readonly Placeholder TimeZoneOffset = new Placeholder("%TimeZoneOffset%", "Offset of the server's time zone from GMT in hours", false, false);

		// Filters: wildcards are inserted at the caret, the regular-expression prefix before the
		// whole filter.
		public static readonly Placeholder WildcardAny = new Placeholder("*", "Any number of characters", false, false);
		/// <summary>
		/// Unlike every token above, the wildcards are bare single characters without surrounding
		/// percent signs.
		/// </summary>
		public static readonly Placeholder WildcardSingle = new Placeholder("?", "Any single character", false, false);
		/// <summary>
		/// The only entry created with both flags true; every other field passes false for both.
		/// </summary>
		public static readonly Placeholder RegexPrefix = new Placeholder("regex:", "The rest of the filter is a regular expression", true, true);
	}
}

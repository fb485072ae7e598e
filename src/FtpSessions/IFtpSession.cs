/*
 * Declares an FTP session that is also an object and plug-in provider in the
 * EnterpriseDT.Net.FtpServer.Core sense. It adds queries for connection count, folder tree,
 * session data, local endpoint, home folder and user name. It also adds a directory change that
 * returns a folder node. The remaining members are callbacks that each take an Exception, for
 * upload, download, directory, delete and rename events.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management;
using Microsoft.Win32;
using DevExpress.XtraBars;

namespace FtpSessions
{
     /// <summary>
     /// With no access modifier the interface is internal by default.
     /// </summary>
     interface IFtpSession : EnterpriseDT.Net.FtpServer.Core.ISession, EnterpriseDT.Net.FtpServer.Core.IObjectProvider, EnterpriseDT.Net.FtpServer.Core.IPlugInProvider
	{
		int GetConnectionCount();

		FileSystemHost.FolderTree GetFileSystemView();

		object GetSessionData();

        System.Net.IPEndPoint LocalEndPoint { get; }

        FileSystemHost.FolderNode HomeDirectory { get; }

        string GetUserName();

        FileSystemHost.FolderNode ChangeDirectory(string p0, bool p1);

        void OnUploadFailed(string p0, long p1, Exception p2);

        void OnDownloadFailed(string p0, long p1, Exception p2);

        void OnCreateDirectory(string p0, Exception p1);

        void OnDeleteDirectory(string p0, Exception p1);

        void OnDeleteFile(string p0, Exception p1);

        void OnRenameFile(string p0, string p1, Exception p2);

        void OnRenameFailed(string p0, string p1, Exception p2);
	}
}

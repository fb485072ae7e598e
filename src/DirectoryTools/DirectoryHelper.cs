using System;
using System.IO;
using EnterpriseDT.Net.FtpServer.Utility;

namespace DirectoryTools
{
	class DirectoryHelper
	{
        #region Directory tools

        /// <summary>
        /// Creates a directory described by the supplied string. Will also 
        /// create any required child directries.
        /// </summary>
        /// 
        /// <param name="dirPath">String containing the directory path</param>
        /// 
        /// <exception cref="EnterpriseDT.Net.FtpServer.Utility.DirectoryExistsException"/>
        /// <exception cref="System.IO.DirectoryNotFoundException"/>
        static internal void CreateDirectory(String dirPath)
        {
            DirectoryInfo info = new DirectoryInfo(dirPath);

            // Check if it already exists
            if (info.Exists)
            {
                throw new DirectoryExistsException(info.FullName);
            }

            // Check if root exists
            if (!info.Root.Exists)
            {
                throw new DirectoryNotFoundException("Drive not found: " + info.Root.Name);
            }
            
            // See if parent exists - create it if necessary
            if (!info.Parent.Exists)
            {
                log.Debug("Parent doesn't exist - creating");
                // The recursion stops at an existing ancestor. A root that exists ends it at the
                // latest, because a root has no parent to create.
                CreateDirectory(info.Parent.FullName);
            }

            // Folder doesn't exist, but parent does
            info.Create();
        }
        #endregion


        #region Logging;
        static EnterpriseDT.Util.Debug.Logger log = EnterpriseDT.Util.Debug.Logger.GetLogger("DirectoryTools");
        #endregion
    }
}

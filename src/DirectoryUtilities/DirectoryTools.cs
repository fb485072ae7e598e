using System;
using System.IO;

using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.FtpServer.Utility;

namespace DirectoryUtilities
{
	/// <summary>
	/// Summary description for DirectoryTools.
	/// </summary>
	internal class DirectoryTools
	{
		/// <summary>Logging object</summary>
		private static Logger log = Logger.GetLogger("DirectoryTools");

        /// <summary>
        /// Recursively create directory structure so that we can create
        /// a directory deeper in the tree
        /// </summary>
        internal static void CreateDirectory(string dir)
        {
            DirectoryInfo start = new DirectoryInfo(dir);
            
            // An existing target is reported as an error, not accepted, so callers must handle the
            // exception when the path may already exist.
            if (start.Exists) 
            {
                throw new DirectoryExistsException(start.FullName);
            }

            if (!start.Root.Exists)
            {
                // Checking the root first ends the recursion with a clear error on a missing
                // drive, instead of climbing past it.
                throw new DirectoryNotFoundException("Drive not found: " + start.Root.Name);
            }

            // Missing ancestors are created first, from the top down. The recursive call cannot
            // hit the exists check, because the parent is known to be absent.
            if (!start.Parent.Exists)
            {
                log.Debug("Parent doesn't exist - creating");
                CreateDirectory(start.Parent.FullName);
            }

            start.Create();
        }

        /// <summary>
        /// Returns 'Program Files', appropriate for platform.
        /// Returns Program Files (x86) for Win64, Program Files for other platforms (inc. Win32)
        /// </summary>
        internal static string GetProgramFilesPath()
        {
            // From Windows Data Types Documentation:
            // When porting your Win32 application to 64-bit Windows, it is important to know that ints and longs are both 32-bits long, and pointers are 64-bits long.
            if(8 == IntPtr.Size || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))) 
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }
            return Environment.GetEnvironmentVariable("ProgramFiles");
        }
	}
}

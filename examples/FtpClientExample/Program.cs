using System;
using System.IO;
using System.Windows.Forms;

namespace FtpClientExample
{
	internal static class Program
	{
		/// <summary>
		/// FtpClientExample SCRIPTFILE: runs the script file with the script engine.
		/// FtpClientExample [PORT [USER PASSWORD]]: the library's controls on one form, bound to
		/// one connection to the server on 127.0.0.1 (the stand-in's admin area).
		/// </summary>
		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length == 1 && File.Exists(args[0]))
				return ScriptRunner.Run(args);
			Application.EnableVisualStyles();
			Application.Run(new ControlsForm(args));
			return 0;
		}
	}
}

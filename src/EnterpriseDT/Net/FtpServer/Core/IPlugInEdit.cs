/*
 * Plug-in exposing a Windows Forms editing control; it raises Changed, validates, and yields its
 * configuration string.
 */
using System;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Core
{

	public interface IPlugInEdit : IPlugIn
	{
		bool IsUserConfigurable { get; }
		Control Control { get; }
		bool HasChanged { get; }
		string Configuration { get; }

		event EventHandler Changed;
		bool ValidateConfiguration();
	}
}

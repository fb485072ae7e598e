/*
 * Base disposable plug-in contract initialized from IPlugInInfo, plus an update event handler
 * signature.
 */
using System;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Core
{
	public delegate void PlugInUpdateEventHandler(object sender, PlugInUpdateEventArgs e);

	public interface IPlugIn : IDisposable
	{
		void Initialize(IPlugInInfo info);
	}

}

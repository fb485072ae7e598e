/*
 * Declares the handler signature for events that report a failed configuration save.
 */
using EnterpriseDT.Net.Ftp;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	public delegate void ConfigSaveErrorEventHandler(object sender, ConfigSaveErrorEventArgs e);
}

using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Manager.View.FileSystem
{
	/// <summary>
	/// Property view base bound to ConfigDataSet.NodeRow rows of the configuration.
	/// </summary>
	public class NodePropViewBase : PropertyViewBase<ConfigDataSet.NodeRow>
	{
		public NodePropViewBase()
		{
		}
	}
}

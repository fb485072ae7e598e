using System.ComponentModel.Design;

namespace EnterpriseDT.Net.Ftp.Design.DesignSupport
{
	/// <summary>
	/// Designer of a component that offers a designer action list.
	/// </summary>
	internal class ActionListDesigner : ComponentDesigner
	{
	}
}

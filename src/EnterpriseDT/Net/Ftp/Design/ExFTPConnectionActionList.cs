using System.ComponentModel;
using System.ComponentModel.Design;

namespace EnterpriseDT.Net.Ftp.Design
{
	/// <summary>
	/// Designer action list (smart tag) of a connection: the items in actions.
	/// </summary>
	public class ExFTPConnectionActionList : DesignerActionList
	{
		protected DesignerActionItemCollection actions = new DesignerActionItemCollection();

		internal ExFTPConnectionActionList(IComponent component, DesignSupport.ActionListDesigner designer)
			: base(component)
		{
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			return actions;
		}
	}
}

using System.ComponentModel;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Design-time editor of the controller's event sources: a drop-down list of the
	/// components in the form's container that have a Click event.
	/// </summary>
	public class EventSourceEditor : ConnectionEditor2
	{
		protected override bool Accepts(IComponent component)
		{
			return component.GetType().GetEvent("Click") != null;
		}
	}
}

using System;
using EnterpriseDT.Net.FtpServer.Manager.View;

namespace ManagerViews
{
	/// <summary>
	/// A list view whose selection is edited in a separate property view.
	/// </summary>
	public interface IPropertiesManagerView
	{
		IPropertyView PropertyView { get; set; }
		Type PropertyViewType { get; }
	}
}

using System.ComponentModel;
using System.ComponentModel.Design;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Design-time help for the library's components.
	/// </summary>
	internal static class DesignServices
	{
		/// <summary>
		/// Links each connection that is added to the designer later to the component.
		/// </summary>
		internal static void RegisterListener(ISite site, IFTPComponent component)
		{
			IComponentChangeService changes = site == null ? null
				: (IComponentChangeService)site.GetService(typeof(IComponentChangeService));
			if (changes == null)
				return;
			changes.ComponentAdded += delegate(object sender, ComponentEventArgs e)
			{
				if (e.Component is ExFTPConnection)
					component.LinkComponent((ExFTPConnection)e.Component);
			};
		}
	}
}

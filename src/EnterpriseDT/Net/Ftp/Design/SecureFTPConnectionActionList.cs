using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using EnterpriseDT.Net.Ftp;
using System.Runtime.CompilerServices;

namespace EnterpriseDT.Net.Ftp.Design
{
	/// 
	/// Designer Action list for the SecureFTPConnection.
	/// 
	public class SecureFTPConnectionActionList : ExFTPConnectionActionList
	{
		/// The parent control.
		private SecureFTPConnection control;

		/// 
		/// Creates a new instance of SecureFTPConnectionActionList.
		/// @param component the parent controller
		/// @param designer the designer
		/// 
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SecureFTPConnectionActionList(IComponent component, 
		DesignSupport.ActionListDesigner designer)
			: base(component, designer)
		{
			// save control - tidier than win forms designer which has a 
			// proliferation of identical yet seperate variables to the same obj
			this.control = (SecureFTPConnection) component;

			// Inserting at index 0 after the base constructor has run puts Protocol first in the
			// task panel, ahead of any items already added.
			actions.Insert(0, new DesignerActionPropertyItem("Protocol", 
				"Protocol", null, "File transfer protocol to use."));
		}
		
		/// Property.
		public FileTransferProtocol Protocol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return control.Protocol;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				// Writes straight through to the component, so the change applies to it at once.
				control.Protocol = value;
			}
		}
	}
}

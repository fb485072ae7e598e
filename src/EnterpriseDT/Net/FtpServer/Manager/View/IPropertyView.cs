/*
 * Property view contract: suspend and resume binding, close the editor, set selected IDs, and
 * trial-set a field returning RunInfo items.
 */
using System;
using System.Collections.Generic;
using EnterpriseDT.Net.FtpServer.Utility;

namespace EnterpriseDT.Net.FtpServer.Manager.View
{
	public interface IPropertyView : IView
	{
		void SuspendBinding();
		void ResumeBinding();
		void CloseEditor();
		IList<Guid> SelectedIDs { set; }
	    IEnumerable<RunInfo> TestSetProperty(string fieldName, object value);
	}
}

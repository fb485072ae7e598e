using System.Collections.Generic;

namespace EnterpriseDT.Net.FtpServer.Config
{
	/// <summary>
	/// The macros an HTML template of a site may use (%FolderPath%, %ErrorCode% ...), with the
	/// sample values its preview shows.
	/// </summary>
	public class MacroSet
	{
		private readonly Dictionary<string, object> extraItems = new Dictionary<string, object>();
		private bool wizardMode = true;

		public void AddExtraItem(string macro, object sample)
		{
			extraItems[macro] = sample;
		}

		/// <summary>
		/// The text with each macro of the set replaced by its sample value.
		/// </summary>
		public string Expand(string text)
		{
			foreach (KeyValuePair<string, object> item in extraItems)
				text = text.Replace(item.Key, System.Convert.ToString(item.Value));
			return text;
		}

		/// <summary>
		/// Whether the template editor offers the macros to insert.
		/// </summary>
		public void SetWizardMode(bool wizardMode)
		{
			this.wizardMode = wizardMode;
		}
	}

	/// <summary>
	/// Makes the macro sets of the site templates.
	/// </summary>
	public class MacroManager
	{
		public MacroSet CreateMacroSet()
		{
			return new MacroSet();
		}
	}
}

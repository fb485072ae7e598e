namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
	/// <summary>
	/// An entry of a list or combo box: the text shown and the value it stands for.
	/// </summary>
	public class ListBoxItem
	{
		private readonly string label;
		private readonly object tag;

		public ListBoxItem(string label, object tag)
		{
			this.label = label;
			this.tag = tag;
		}

		public string Label
		{
			get { return label; }
		}

		public object Tag
		{
			get { return tag; }
		}

		public override string ToString()
		{
			return label;
		}
	}
}

namespace EnterpriseDT.Net.Ftp.Script
{
	/// <summary>
	/// A named value set in a script (set name=value) and read back by name, e.g. by the
	/// echo command.
	/// </summary>
	public class ScriptVariable
	{
		private string name;
		private string value;

		public ScriptVariable(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public string Name
		{
			get { return name; }
		}

		public string Value
		{
			get { return value; }
		}
	}
}

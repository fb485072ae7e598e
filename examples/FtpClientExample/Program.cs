namespace FtpClientExample
{
	static class Program
	{
		static int Main(string[] args)
		{
			return ScriptRunner.Run(args);
		}
	}
}

/*
 * Holds a named test with its Sequence and a text buffer for trace messages; Execute runs the
 * sequence, and the sequence is reset each time it raises Finished.
 */
using System.Text;
using EnterpriseDT.Net.FtpServer.Utility;

namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
	public class TestInfo
	{
		string _testName;
		Sequence _sequence;
		TestStatus _status;
		StringBuilder _trace = new StringBuilder();

		public TestInfo(string testName, Sequence sequence)
		{
			_testName = testName;
			_sequence = sequence;
			// The handler resets the sequence passed in, the same object stored in _sequence.
			_sequence.Finished += new Runner(delegate() { sequence.Reset(); });
		}

		public string TestName
		{
			get { return _testName; }
		}

		public Sequence Sequence
		{
			get { return _sequence; }
		}

		public TestStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public string AllTrace
		{
			get { return _trace.ToString(); }
		}

		public void Execute()
		{
			_sequence.Execute();
		}

		public void Trace(string message)
		{
			// No separator is added, so messages run together in AllTrace unless they carry their
			// own line breaks.
			_trace.Append(message);
		}
	}
}

namespace Pairs
{
	/// <summary>
	/// Two values carried together, e.g. as the state of an asynchronous call.
	/// </summary>
	public class Pair<A, B>
	{
		private readonly A first;
		private readonly B second;

		public Pair(A first, B second)
		{
			this.first = first;
			this.second = second;
		}

		public A GetFirst()
		{
			return first;
		}

		public B GetSecond()
		{
			return second;
		}
	}
}

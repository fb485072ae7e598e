namespace EnterpriseDT.Util
{
	/// <summary>
	/// Array helpers.
	/// </summary>
	public static class ArrayUtil
	{
		/// <summary>
		/// True when both are null or hold the same bytes.
		/// </summary>
		public static bool Equals(byte[] a, byte[] b)
		{
			if (a == null || b == null)
				return a == b;
			if (a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
				if (a[i] != b[i])
					return false;
			return true;
		}
	}
}

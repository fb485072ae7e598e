/*
 * Passes each block of the HashAlgorithm pipeline to a framework RIPEMD160Managed instance and
 * resets it after the final block, so the same object can hash again.
 */
using System.Security.Cryptography;
using RipeMdHashing;

namespace RipeMdManaged
{
	/// <summary>
	/// RIPEMD-160 digest, computed by the framework's implementation.
	/// </summary>
	internal class RipeMd160Managed : RipeMdHashAlgorithm
	{
		private readonly RIPEMD160 digest = new RIPEMD160Managed();

		public override void Initialize()
		{
			digest.Initialize();
		}

		protected override void HashCore(byte[] array, int ibStart, int cbSize)
		{
			digest.TransformBlock(array, ibStart, cbSize, null, 0);
		}

		protected override byte[] HashFinal()
		{
			// An empty final block completes the digest so that Hash holds the result.
			digest.TransformFinalBlock(new byte[0], 0, 0);
			byte[] hash = digest.Hash;
			digest.Initialize();
			return hash;
		}
	}
}

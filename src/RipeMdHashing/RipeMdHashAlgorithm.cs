using System;
using System.Security.Cryptography;
using RipeMdManaged;

#pragma warning disable 169

namespace RipeMdHashing
{	/// <summary>
	/// Factory that creates new instances of RIPEMD160 message digests.
	/// For example, use code like this:
	/// <code>
	///  RipeMdHashAlgorithm myRipe = RipeMdHashAlgorithm.Create();
	/// </code>
	/// </summary>
	abstract class RipeMdHashAlgorithm : HashAlgorithm 
	{
		/// <summary>
		/// Initializes the HashAlgorithm class. This constructor can only be called by derived classes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected RipeMdHashAlgorithm()
		{
			  // The digest is 160 bits, which is 20 bytes.
			  HashSizeValue = 160;
		}

		/// <summary>
		/// Creates an RIPEMD160 instance.
		/// </summary>
		/// <returns>A new RIPEMD160 instance.</returns>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static RipeMdHashAlgorithm Create()
		{  
			// This goes through the same name matching, so it always gets a RipeMd160Managed.
			return CreateByName("RIPEMD160");
		}  
		 
		/// <summary>
		/// Create a RIPEMD160 instance from the given algorithm name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static RipeMdHashAlgorithm CreateByName(string hashName)
		{
			// Any exception in the match is swallowed, so callers must check for a null result.
			try 
			{
				// Names are matched ignoring case, so "ripemd" and "RipeMD160" are accepted as
				// well. A null name throws inside the try and ends up returning null.
				if ((hashName.ToUpper() == "RIPEMD160") || 
					(hashName.ToUpper() == "RIPEMD") ||
					(hashName.ToLower() == "enterprisedt.mentalis.security.cryptography.ripemd160")) 
				{
					// Each call returns a new instance, so callers do not share hash state.
					return new RipeMd160Managed();
				}
			}
			catch 
			{ 
				// hashName is not valid
			}

			// We should have raised ArgumentNullException if hashName == null
			// we should have raised InvalidCryptoException if unable to create
			// the cryptographic object. However, it seems that the only thing
			// that it makes sense to do at this point is return null - nothing
			// else is helpful (unless we're in debug mode).
			return null;
		}
	}
}

/*
 * Declares a component that returns signature bytes for a given byte array.
 */
namespace SigningContracts
{
	internal interface ISigner
	{
		byte[] Sign(byte[] data);
	}
}

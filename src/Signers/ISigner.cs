/*
 * Produces a signature byte array for the data it is given.
 */
namespace Signers;

internal interface ISigner
{
	byte[] Sign(byte[] data);
}

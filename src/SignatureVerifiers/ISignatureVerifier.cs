/*
 * Verifies a signature over a byte array and returns no result value.
 */
namespace SignatureVerifiers;

internal interface ISignatureVerifier
{
	void Verify(byte[] data, byte[] signature);
}

/*
 * Transforms count input bytes into a caller-supplied output array; BlockSize reports the block
 * length.
 */
namespace BlockTransforms;

internal interface IBlockTransform
{
	void TransformBlock(byte[] input, int inputOffset, int count, byte[] output, int outputOffset);

	void TransformFinalBlock(byte[] input, int inputOffset, int count, byte[] output, int outputOffset);

	int BlockSize { get; }
}

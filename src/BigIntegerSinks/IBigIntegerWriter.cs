/*
 * Contract for a sink that receives arbitrary-precision integers one value at a time.
 */
using System.Numerics;
namespace BigIntegerSinks;

internal interface IBigIntegerWriter
{
	void Write(BigInteger value);
}

/*
 * Wraps a byte array as a hash key. Equality compares the length and every byte, and the hash is
 * the sum of the bytes, computed once in the constructor.
 */
namespace ByteSignature
{
    internal class ByteSequenceKey
    {
        private byte[] bytes;
        private int byteSum;

        public ByteSequenceKey(byte[] bytes)
        {
            // The array is kept as passed, not copied, and byteSum is computed only here.
            this.bytes = bytes;
            this.byteSum = 0;
            foreach (byte num in bytes)
            {
                this.byteSum += num;
            }
        }

        public override bool Equals(object obj)
        {
            ByteSequenceKey obj2 = (ByteSequenceKey) obj;
            // The cached sums and lengths reject most unequal keys before the byte-by-byte loop.
            if ((this.byteSum != obj2.byteSum) || (this.bytes.Length != obj2.bytes.Length))
            {
                return false;
            }
            for (int i = 0; i < this.bytes.Length; i++)
            {
                if (this.bytes[i] != obj2.bytes[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return this.byteSum;
        }
    }
}

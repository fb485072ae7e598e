/*
 * Groups fixed numeric values: four unsigned header values, four integer record tokens, two byte
 * masks and three consecutive port codes.
 */
namespace ProtocolConstants
{
	internal static class ProtocolConstantValues
	{
		public const uint HeaderMagicA = 808471376u;
		public const uint HeaderMagicB = 101075792u;
		public const uint HeaderMagicC = 117853008u;
		public const uint HeaderMagicD = 101010256u;
		public const int RecordTokenA = 67324752;
		public const int RecordTokenB = 134695760;
		public const int RecordTokenC = 134695760;
		public const int RecordTokenD = 33639248;
		/// <summary>
		/// 192 is 0xC0, the top two bits of a byte; 128 is 0x80, the top bit alone.
		/// </summary>
		public const int HighBitMask = 192;
		public const int SignBitMask = 128;
		public const ushort PortCodeA = 26126;
		public const ushort PortCodeB = 26127;
		public const ushort PortCodeC = 26128;
	}
}

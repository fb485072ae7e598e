/*
 * Gathers ZIP signatures, chunk sizes and status codes as const values, which the compiler copies
 * into every caller at build time.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management;
using Microsoft.Win32;

namespace ZipFormat
{
	internal static class ZipSignatures
	{
		public const uint SpannedArchiveMarker = 808471376u;

		public const uint Zip64EndOfCentralDirSignature = 101075792u;

		public const uint Zip64EndLocatorSignature = 117853008u;

		public const uint EndOfCentralDirSignature = 101010256u;

		/// <summary>
		/// Int-typed signatures compared with a uint are promoted to long; all values here are
		/// positive, so comparisons agree.
		/// </summary>
		public const int LocalFileHeaderSignature = 67324752;

		public const int DataDescriptorSignature = 134695760;

		/// <summary>
		/// Equals DataDescriptorSignature, so one switch cannot list both as case labels.
		/// </summary>
		public const int SplitDataDescriptorSignature = 134695760;

		public const int CentralDirectoryHeaderSignature = 33639248;

		public const int DefaultChunkSize = 192;

		public const int SmallChunkSize = 128;

		public const ushort PrimaryStatusCode = 26126;

		public const ushort SecondaryStatusCode = 26127;

		public const ushort TertiaryStatusCode = 26128;
	}
}

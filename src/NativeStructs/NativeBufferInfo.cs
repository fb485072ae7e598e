/*
 * Holds two pointer-sized fields and two ints; C# structs default to sequential layout, so field
 * order fixes memory layout.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management;
using Microsoft.Win32;

namespace NativeStructs
{
	internal struct NativeBufferInfo
	{
		public IntPtr Handle;

		public int Flags;

		public int Length;

		public IntPtr UserData;
	}
}

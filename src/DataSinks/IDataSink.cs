/*
 * Declares the operations of a data sink: describing itself, writing, reading and filling byte
 * ranges, flushing, finishing, sealing and reporting errors.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management;
using Microsoft.Win32;
using System.Web;

namespace DataSinks
{
	 /// <summary>
	 /// With no access modifier the interface is internal by default.
	 /// </summary>
	 interface IDataSink
	{
		string GetDescription();

		void WriteBytes(byte[] p0, int p1, int p2);

		void ReadBlock(int p0, byte[] p1);

		void Flush();

		void Finish();

		void ReportError(Exception p0, string p1);

		void Seal();

		void FillBytes(byte p0, byte[] p1, int p2, int p3);
	}
}

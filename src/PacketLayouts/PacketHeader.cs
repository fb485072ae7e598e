/*
 * Struct defaults to sequential layout: two bytes, a short, then a pointer.
 */
using System;
namespace PacketLayouts;

internal struct PacketHeader
{
	public byte Major;

	public byte Minor;

	public short Revision;

	public IntPtr Context;
}

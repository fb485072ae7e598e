/*
 * Contract for a channel transport: sends raw buffers or typed messages, reads bytes, flushes,
 * resets, closes and logs errors.
 */
using System;

namespace Channels
{
  internal interface IChannelTransport
  {
    string GetLabel();
    void SendBuffer(byte[] buffer, int offset, int count);
    void ReadInto(int count, byte[] buffer);
    void Flush();
    void Close();
    void LogError(Exception ex, string message);
    void Reset();
    void SendMessage(byte messageType, byte[] data, int offset, int length);
  }
}

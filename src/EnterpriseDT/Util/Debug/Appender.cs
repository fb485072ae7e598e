/*
 * Log sink contract: write a message or an exception, and close.
 */
using System;


namespace EnterpriseDT.Util.Debug
{

  public interface Appender
  {
    void Log(String msg);

    void Log(Exception t);

    void Close();
  }
}

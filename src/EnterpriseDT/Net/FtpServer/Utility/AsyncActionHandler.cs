/*
 * Delegates for calculating and formatting a row's field values, running work, running an async
 * action on a Sequence, and handling its errors and trace messages.
 */
using System;
using log4net;

namespace EnterpriseDT.Net.FtpServer.Utility
{
  public delegate object FieldValueCalculator(string fieldName, object row);
  public delegate object FieldValueFormatter(string fieldName, object row, object fieldValue);
  public delegate void Runner();

  public delegate void AsyncAction(Sequence sequence);

  public delegate void AsyncRunnerErrorHandler(Exception ex);

  public delegate void AsyncActionTraceHandler(string message);


}

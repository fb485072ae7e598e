using System;

namespace EnterpriseDT.Net.FtpServer.Core
{
  /// <summary>
  /// Identity, location and configuration handed to a plug-in in Initialize.
  /// </summary>
  public interface IPlugInInfo
  {
    IObjectProvider ObjectProvider { get; }

    Guid PlugInIdentifier { get; }

    string PlugInName { get; }

    string AssemblyPath { get; }

    /// <summary>
    /// Set for plug-ins that are part of the server itself.
    /// </summary>
    bool IsSystemPlugIn { get; }

    string PlugInConfiguration { get; }
    /// <summary>
    /// If plugIn is a file based service, return file full name otherwise string.empty
    /// By the time initialze is called any necessary configuration has been created and
    /// is avaiable in this property.
    /// </summary>
    string PlugInConfigurationPath { get; }

  }
}

/*
 * Contract for storing and looking up plug-ins and their editors by name; editors are also typed
 * as IPlugIn.
 */
namespace EnterpriseDT.Net.FtpServer.Core
{
  public interface IPlugInProvider
  {
    IPlugIn GetPlugIn(string plugInName);
    void AddPlugIn(string plugInName, IPlugIn plugIn);
    IPlugIn GetPlugInEditor(string plugInName);
    void AddPlugInEditor(string plugInName, IPlugIn plugInEditor);
  }
}

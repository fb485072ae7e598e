/*
 * Contract exposing a watched Size and IsAvailable for a Path, raising SizeUpdated, with Attach
 * and Release methods.
 */
namespace EnterpriseDT.Net.FtpServer.FileSystem
{

  public delegate void SizeEventHandler(object sender, SizeEventArgs e);

  public interface ISizeWatcher
  {
    event SizeEventHandler SizeUpdated;

    string Path { get; }

    bool IsAvailable { get; }
    long Size { get; }
    void Attach();
    void Release();
  }
}

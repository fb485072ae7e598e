namespace EnterpriseDT.Net.Ftp
{
  using System;

  /// <summary>
  /// This holds information on a particular event that can be
  /// cancelled in the case of a synchronize that needs information
  /// from the user.
  /// </summary>
  public class FTPSyncEventArgs : FTPCancelableEventArgs
  {

    /// <summary>
    /// The remote file details
    /// </summary>
    protected FTPFile remote = null;
    /// <summary>
    /// The local file details
    /// </summary>
    protected FTPFile local = null;
    /// <summary>
    /// The results of a synchronize action
    /// </summary>
    protected FTPSyncResults theResults;

    /// <summary>
    /// Creates the event arguments for a synchronize action
    /// </summary>
    /// <param name="local">The local file details.</param>
    /// <param name="remote">The remote file details.</param>
    internal FTPSyncEventArgs(FTPFile local, FTPFile remote, 
      bool canBeCancelled, bool cancel, Exception ex)
      : base(canBeCancelled, cancel, ex)
    {
      // Both entries are stored as passed, with no null check, so either may be null; the cancel
      // flag, cancellability and exception are kept by the base class.
      this.local = local;
      this.remote = remote;
    }

    /// <summary>
    /// Gets the local directory
    /// </summary>
    /// <value>The local.</value>
    public FTPFile LocalDirectory
    {
      // This returns the same object that was given to the constructor, so changes made through it
      // reach the caller's entry.
      get { return local; }
    }

    /// <summary>
    /// Gets the remote directory
    /// </summary>
    /// <value>The remote.</value>
    public FTPFile RemoteDirectory
    {
      get { return remote; }
    }

    /// <summary>
    /// Gets the result.
    /// </summary>
    /// <value>The results.</value>
    public FTPSyncResults Results
    {
      // This class never sets the results, so this stays null unless a subclass assigns them.
      get { return theResults; }
    }
  }
}

/*
 * Runs one status request on a BackgroundWorker and raises ConnectSucceeded when the result is the
 * string "OK", ignoring case, or ConnectFailed otherwise. Start queues the request. Stop sets a
 * flag and cancels the client's calls so that neither event fires afterwards.
 */
using System;
using System.ComponentModel;
using LicenseService2;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Licensing
{
    public class NorremexConnectStatusChecker : Component
    {
        private BackgroundWorker _worker;
        private bool _stopped = false;
        private LicenseServiceClient _as;

        /// <summary>
        /// 定义活动联结成功事件
        /// </summary>
        public event EventHandler ConnectSucceeded;

        /// <summary>
        /// 定义活动联结失败事件
        /// </summary>
        public event EventHandler ConnectFailed;

        public NorremexConnectStatusChecker()
        {
            _worker = new BackgroundWorker();
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);
            _as = new LicenseServiceClient(Properties.Settings.Default.ActivationHost);
        }

        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = _as.GetStatus(15000);
            }
            catch (Exception ex)
            {
                // The exception is stored rather than thrown, so the completion handler sees a
                // non-string result and reports failure.
                e.Result = ex;
            }
        }

        public void Start()
        {
            // BackgroundWorker throws InvalidOperationException if Start is called again before
            // the previous run completes.
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// 终止检查
        /// </summary>
        public void Stop()
        {
            // The flag is set before cancelling, so the completion that the cancellation may cause
            // is ignored.
            _stopped = true;
            _as.CancelAll();
        }

        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_stopped)
            {
                return;
            }
            // For example, "ok" succeeds, while a stored exception or null fails.
            if (e.Result is string && String.Compare(e.Result as string, "OK", true) == 0)
            {
                //  激活成功
                if (ConnectSucceeded != null)
                {
                    ConnectSucceeded(this, new EventArgs());
                }
            }
            else
            {
                //  激活失败
                if (ConnectFailed != null)
                {
                    ConnectFailed(this, new EventArgs());
                }
            }
        }
    }
}

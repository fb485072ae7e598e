/*
 * Carries the closed session as event data, stored at construction and exposed read-only through
 * Session.
 */
using System;

namespace EnterpriseDT.Net.FtpServer.Core {
    public class SessionClosedEventArgs : EventArgs {
        private ISession itsSession;

        public SessionClosedEventArgs(ISession session) {
            this.itsSession = session;
        }

        public ISession Session { get { return itsSession; } }
    }
}

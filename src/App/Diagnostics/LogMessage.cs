/*
 * Holds a log text together with an ILogTag, and returns that text unchanged from both Message and
 * ToString.
 */
using EnterpriseDT.Util.Debug;

namespace App.Diagnostics
{
    class LogMessage
    {
        private string _Text;
        private ILogTag _Tag;

        /// <summary>
        /// Stores both arguments as given, with no null check on either.
        /// </summary>
        public LogMessage(string s, ILogTag t)
        {
            _Text = s;
            _Tag = t;
        }

        public string Message {
            get { return _Text; }
        }

        public ILogTag GetLogTag() {
            return _Tag;
        }

        public override string ToString()
        {
            return _Text;
        }
    }
}

/*
 * An attribute carrying a name and a flag saying whether a test user is needed, both set only by a
 * constructor and read-only afterward.
 */
#region

using System;

#endregion

namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
    public class TestAttribute : Attribute 
    {
        /// <summary>
        /// Omitting the flag chains to the two-argument constructor with true.
        /// </summary>
        public TestAttribute(string name) : this(name, true){}
        public TestAttribute(string name, bool needsTestUser)
        {
            _name = name;
            _needsTestUser = needsTestUser;
        }

        public string Name
        {
            get { return _name; }
        }

        public bool NeedsTestUser
        {
            get { return _needsTestUser; }
        }

        private string _name;
        private bool   _needsTestUser;
	}
}

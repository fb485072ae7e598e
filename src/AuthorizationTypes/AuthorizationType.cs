using System;

namespace AuthorizationTypes
{
    /// <summary>
    /// The type of authorization to use
    /// </summary>
    internal class AuthorizationType
    {
        /// <summary>
        /// Instances are created once here and compared by reference elsewhere, so the constructor
        /// stays private and no other instance may exist.
        /// </summary>
        private static AuthorizationType windows = new AuthorizationType( "WINDOWS", "Windows" );
        private static AuthorizationType server = new AuthorizationType( "SERVER", "Non-Windows" );

        private string id;
        private string name;

        private AuthorizationType( string id, string name )
        {
            this.id = id;
            this.name = name;
        }

        /// <summary>
        /// Windows authorization to the local machine.
        /// </summary>
        public static AuthorizationType WINDOWS
        {
            get { return windows; }
        }

        /// <summary>
        /// Authorize using server definitions.
        /// </summary>
        public static AuthorizationType SERVER
        {
            get { return server; }
        }

        /// <summary>
        /// Returns the default authorization type
        /// </summary>
        /// <returns></returns>
        public static AuthorizationType GetDefault()
        {
            // SERVER rather than WINDOWS is returned, so callers with no stored setting get
            // server-defined authorization.
            return SERVER;
        }

        /// <summary>
        /// Returns the instance for the given ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static AuthorizationType FromId( string id )
        {
            // Matching is exact and case-sensitive on the ID, so "windows" is rejected; a null or
            // unrecognised ID throws rather than falling back to the default.
            if ( id == WINDOWS.ID )
            {
                return WINDOWS;
            }
            else if ( id == SERVER.ID )
            {
                return SERVER;
            }
            else
            {
                throw new ArgumentException( "Unknown authorization-type ID: " + id );
            }
        }

        /// <summary>
        /// The ID of the authorization type
        /// </summary>
        public string ID
        {
            get { return id; }
        }

        /// <summary>
        /// The human-readable name of the authorization type
        /// </summary>
        public string Name
        {
            get { return name; }
        }
    }
}

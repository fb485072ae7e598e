using System;
using System.Text.RegularExpressions;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Utility;
using System.Net;
using EnterpriseDT.Net.FtpServer.Core;
using System.Net.Sockets;
using EnterpriseDT.Util;
using EnterpriseDT.Util.License;

namespace IpFilters
{
    /// <summary>
    /// An applicable IP filter with its unique rules
    /// </summary>
    class IpFilterEvaluator
    {
        const String INBUILT = "Default";

        static Regex regexIP;
        static Regex regexDomainName;
        static Regex regexNetworkName;

        ConfigDataSet configDataSet;
        ConfigDataSet.IPFilterRow filter;
        IIPFilterRuleManager ruleManager;
        string resultReason = null;
        bool localServerAccess = false;

        static IpFilterEvaluator()
        {
            // One octet from 0 to 255 with no leading zeros, so "01" and "256" do not match.
            String part = "([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])";
            String partRange = part + "(\\-" + part + ")?";
            // Accepts one to four dotted octets, each optionally a range, e.g. "192.168",
            // "10.0.1-50.7" or "0-255".
            String strRegexIP = "^(" + partRange + ")(\\.(" + partRange + ")){0,3}$";
            regexIP = new Regex( strRegexIP, RegexOptions.Compiled );
            // The last label must be 2 to 6 letters, so "host.example.com" is a domain name while
            // a bare "host" falls through to the network-name pattern.
            String strRegexDomainName = "^([a-zA-Z0-9]([a-zA-Z0-9\\-]{0,61}[a-zA-Z0-9])?\\.)+[a-zA-Z]{2,6}$";
            regexDomainName = new Regex( strRegexDomainName, RegexOptions.Compiled );
            String strRegexNetworkName = "^([a-zA-Z0-9]([a-zA-Z0-9\\-]{0,61}[a-zA-Z0-9])?\\.)*[a-zA-Z]([a-zA-Z0-9\\-]{0,61}[a-zA-Z0-9])?$";
            regexNetworkName = new Regex( strRegexNetworkName, RegexOptions.Compiled );
        }

        public IpFilterEvaluator( ConfigDataSet cds, ConfigDataSet.IPFilterRow f,
            IIPFilterRuleManager manager )
        {
            this.configDataSet = cds;
            this.filter = f;
            this.ruleManager = manager;
        }

        /// <summary>
        /// Get whether local addresses are subject to the rules rather than
        /// always being allowed.
        /// </summary>
        internal bool GetSkipLocalCheck()
        {
            return this.localServerAccess;
        }

        /// <summary>
        /// Set whether local addresses are subject to the rules rather than
        /// always being allowed.
        /// </summary>
        internal void SetSkipLocalCheck( bool value )
        {
            this.localServerAccess = value;
        }

        /// <summary>
        /// Get the ConfigDS filter
        /// </summary>
        private ConfigDataSet.IPFilterRow Value
        {
            get { return filter; }
        }

        /// <summary>
        /// Get the reason why the last filter made the decision it did.  i.e. which rule or inbuilt rule
        /// was used.
        /// </summary>
        public String GetLastMessage()
        {
            if ( resultReason == null )
            {
                return INBUILT;
            }
            else
            {
                return resultReason;
            }
        }

        /// <summary>
        /// Is the rule "active" i.e. can it be used.
        /// </summary>
        /// <param name="rule"></param>
        /// <returns></returns>
        private bool IsActive( ConfigDataSet.IPFilterRuleRow rule )
        {
            // System rules always apply; all other rules apply only when the configured edition is
            // Standard or higher.
            return rule.System || configDataSet.ConfigEdition >= Edition.Standard;
        }

        /// <summary>
        /// Check whether a given mask is valid.
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        public static IPFilterMaskType ClassifyMask( string mask )
        {
            // A null, empty or whitespace-only mask means the rule applies to every address.
            if ( mask == null || mask.Trim() == "" )
            {
                return IPFilterMaskType.All;
            }
            else if ( regexIP.IsMatch( mask ) )
            {
                return IPFilterMaskType.IP;
            }
            else if ( regexDomainName.IsMatch( mask ) )
            {
                return IPFilterMaskType.DomainName;
            }
            else if ( regexNetworkName.IsMatch( mask ) )
            {
                return IPFilterMaskType.NetworkName;
            }
            else
            {
                return IPFilterMaskType.Invalid;
            }
        }

        /// <summary>
        /// Check whether a given mask is a network or host name
        /// and needs resolving
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        public static bool IsHostOrNetwork( string mask )
        {
            IPFilterMaskType maskType = ClassifyMask( mask );
            return maskType == IPFilterMaskType.DomainName || maskType == IPFilterMaskType.NetworkName;
        }

        /// <summary>
        /// Does the remote address match the rules? 
        /// The address can either be an IP address or a network name.
        /// The name-resolution to IP address may fail, so the return value becomes
        /// whether the remote address is allowed, or the name could not be resolved.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool IsAllowed( string address, Guid? userID )
        {
            return IsAllowedHost( address, false, userID );
        }

        /// <summary>
        /// Does the remote address match the rules? 
        /// The address can either be an IP address or a network name.
        /// The name-resolution to IP address may fail, so the return value becomes
        /// whether the remote address is allowed, or the name could not be resolved.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="userID"></param>
        public bool IsAllowedHost( string address, bool serverAccess, Guid? userID )
        {
            IPAddress ipAddr = null;
            // Anything that does not parse as an IP address is looked up through DNS, which can
            // block; a name that cannot be resolved is not allowed.
            if ( !IPAddress.TryParse( address, out ipAddr ) )
            {
                //it's not an IP address, so resolve it into one
                IPHostEntry host;
                try
                {
                    host = Dns.GetHostEntry( address );
                }
                catch ( SocketException )
                {
                    return false;
                }
                //find the first InterNetwork address
                foreach ( IPAddress candidate in host.AddressList )
                {
                    // Only the first IPv4 address is used; a host that resolves only to IPv6 is
                    // refused because ipAddr stays null.
                    if ( candidate.AddressFamily == AddressFamily.InterNetwork )
                    {
                        ipAddr = candidate;
                        break;
                    }
                }
            }
            return ipAddr != null && IsPermitted( ipAddr, serverAccess, userID );
        }

        /// <summary>
        /// Does the remote address match the rules?
        /// </summary>
        /// <param name="remoteAddress"></param>
        public bool IsAllowedAddress( IPAddress remoteAddress, Guid? userID )
        {
            return IsPermitted( remoteAddress, false, userID );
        }

        /// <summary>
        /// Does the remote address match the rules?
        /// </summary>
        /// <param name="remoteAddress"></param>
        public bool IsPermitted( IPAddress remoteAddress, bool serverAccess, Guid? userID )
        {
            return EvaluateAction( remoteAddress, serverAccess, userID ) != IPFilterAction.Deny;
        }

        /// <summary>
        /// Return the action from this filter
        /// </summary>
        /// <param name="remoteAddress"></param>
        /// <returns></returns>
        public IPFilterAction GetAction( IPAddress remoteAddress, Guid? userID )
        {
            return EvaluateAction( remoteAddress, false, userID );
        }

        /// <summary>
        /// Return the action from this filter
        /// </summary>
        /// <param name="remoteAddress"></param>
        /// <returns></returns>
        public IPFilterAction EvaluateAction( IPAddress remoteAddress, bool serverAccess, Guid? userID )
        {
            ConfigDataSet.IPFilterRow ipf = Value;

            // no filter, just allow
            if ( ipf == null || ipf.RowState == System.Data.DataRowState.Deleted )
            {
                resultReason = "Inbuilt - rule deleted";
                return IPFilterAction.Allow;
            }
            else if ( !localServerAccess && !serverAccess && LocalAddress.IsAddressLocal( remoteAddress, configDataSet.MachineIPAddresses ) )
            {
                resultReason = "Inbuilt - always allow local";
                return IPFilterAction.AllowAlways;
            }

            bool allowAlways = false;
            bool allow = false;
            bool denied = false;
            string remoteAddressText = remoteAddress.ToString();
            string resultReasonAllowed = null;
            string resultReasonDenied = null;

            ConfigDataSet.IPFilterRuleRow rule;
            if ( ruleManager != null )
            {
                // A rule from the rule manager is weighed before the filter's own rules, and under
                // the same deny/allow ordering.
                rule = ruleManager.GetMatchingRule( remoteAddress );
                if ( rule != null && IsActive( rule ) && IsValidRule( userID, rule ) )
                {
                    // Action 0 is deny. With deny-before-allow, the first matching deny decides at
                    // once; otherwise it is remembered and only applies when no allow rule
                    // matches.
                    if ( rule.Action == (int)IPFilterAction.Deny )
                    {
                        if ( ipf.IsDenyBeforeAllow )
                        {
                            resultReason = rule.ToString();
                            return (IPFilterAction) rule.Action;
                        }
                        else
                        {
                            denied = true;
                            resultReasonDenied = rule.ToString();
                        }
                    }
                    else
                    {
                        // Any non-zero action allows. With allow-before-deny, the first matching
                        // allow decides at once; otherwise it is remembered so a later deny can
                        // still override it.
                        if ( !ipf.IsDenyBeforeAllow )
                        {
                            resultReason = rule.ToString();
                            return (IPFilterAction) rule.Action;
                        }
                        else
                        {
                            allow = true;
                            // Action 2 is mapped to AllowAlways at the end; only the last matching
                            // allow rule sets this flag.
                            allowAlways = rule.Action == (int)IPFilterAction.AllowAlways;
                            resultReasonAllowed = rule.ToString();
                        }
                    }
                }
            }

            // Rules are scanned in the order the row returns them, so with an early return the
            // first match wins.
            foreach ( ConfigDataSet.IPFilterRuleRow r in ipf.GetIPFilterRuleRows() )
            {
                if ( IsActive( r ) )
                {
                    if ( IsMatch( remoteAddressText, r.Mask ) && IsValidRule( userID, r ) )
                    {
                        if ( r.Action == (int)IPFilterAction.Deny )
                        {
                            if ( ipf.IsDenyBeforeAllow )
                            {
                                resultReason = r.ToString();
                                return (IPFilterAction) r.Action;
                            }
                            else
                            {
                                denied = true;
                                resultReasonDenied = r.ToString();
                            }
                        }
                        else
                        {
                            if ( !ipf.IsDenyBeforeAllow )
                            {
                                resultReason = r.ToString();
                                return (IPFilterAction) r.Action;
                            }
                            else
                            {
                                allow = true;
                                allowAlways = r.Action == (int)IPFilterAction.AllowAlways;
                                resultReasonAllowed = r.ToString();
                            }
                        }
                    }
                }
            }

            // Deny-before-allow defaults to Deny when nothing matched; allow-before-deny defaults
            // to Allow.
            if ( ipf.IsDenyBeforeAllow )
            {
                if ( denied || !allow )
                {
                    resultReason = denied ? resultReasonDenied : INBUILT;
                    return IPFilterAction.Deny;
                }
                else
                {
                    resultReason = resultReasonAllowed;
                    if ( !allowAlways )
                    {
                        return IPFilterAction.Allow;
                    }
                    else
                    {
                        return IPFilterAction.AllowAlways;
                    }
                }
            }
            else
            {
                if ( allow )
                {
                    resultReason = resultReasonAllowed;
                    if ( !allowAlways )
                    {
                        return IPFilterAction.Allow;
                    }
                    else
                    {
                        return IPFilterAction.AllowAlways;
                    }
                }
                else if ( denied )
                {
                    resultReason = resultReasonDenied;
                    return IPFilterAction.Deny;
                }
                else
                {
                    resultReason = INBUILT;
                    return IPFilterAction.Allow;
                }
            }
        }

        /// <summary>
        /// A rule is valid if the UserID is the same as is set,
        /// or the UserID is not set, or the request is anonymous
        /// and the rule is not a deny rule.
        /// Deny rules only apply to authenticated users. e.g. a deny
        /// for one user may reveal the existence of that user by refusing
        /// access to one user but not others
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="rule"></param>
        /// <returns></returns>
        private static bool IsValidRule( Guid? userID, ConfigDataSet.IPFilterRuleRow rule )
        {
            if ( rule.IsUserIDNull() )
            {
                return true;
            }
            // An anonymous request skips user-specific deny rules so that refusing one user does
            // not show that the user exists; user-specific allow rules still apply.
            if ( !userID.HasValue && rule.Action != (int)IPFilterAction.Deny )
            {
                return true;
            }
            if ( userID.HasValue && rule.UserID == userID.Value )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check whether a <paramref name="ip" /> address matches an
        /// IP block quad mask which is an IP (wildcard) or a range.
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        private bool IsMatch( string ip, string mask )
        {
            // An empty mask matches everything, which lines up with ClassifyMask treating blank
            // masks as All.
            if ( mask == "" || ip == mask )
            {
                return true;
            }

            string[] parts = mask.Split( '.' );

            if ( ip.StartsWith( mask ) )
            {
                // Case 4 - mask is already smaller than ip, just need last wildcard here
                string test = mask;
                if ( parts.Length == 4 )
                {
                    return false;
                }
                else if ( !mask.EndsWith( "." ) )
                {
                    test += ".";
                }

                if ( ip.StartsWith( test ) )
                {
                    return true;
                }

                return false;
            }

            // Cases 1,2,3 for this we need at least as many segments as the mask has
            string[] ipparts = ip.Split( '.' );
            // Segment-by-segment comparison covers the mask's parts, so a partial mask such as
            // "10.1-5" matches the addresses whose first parts it covers.
            if ( ipparts.Length < parts.Length )
            {
                return false;
            }

            // Case 1,2,3
            for ( int i = 0; i < parts.Length; i++ )
            {
                // Compare the valid exact segments
                string ipsegment = ipparts[i];
                string segment = parts[i];

                if ( ipsegment != segment )
                {

                    // Then check whether the mask is a wildcard range and the IP fits in the range also (surrounding by IP)
                    if ( segment.Contains( "-" ) )
                    {
                        try
                        {
                            int pos = segment.IndexOf( '-' );
                            // An open-ended range defaults to 1 on the low side and 255 on the
                            // high side, e.g. "-20" is 1 to 20 and "200-" is 200 to 255.
                            int min = pos > 0 ? int.Parse( segment.Substring( 0, pos ) ) : 1;
                            int max = pos < segment.Length - 1 ? int.Parse( segment.Substring( pos + 1 ) ) : 255;
                            int testip = int.Parse( ipsegment );
                            if ( testip < min || testip > max )
                            {
                                return false;
                            }
                        }
                        catch ( Exception )
                        {
                            // A segment that fails to parse makes the whole mask not match.
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}

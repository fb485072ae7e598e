using System;
using System.IO;
using System.Net;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net;
using EnterpriseDT.Net.Proxy;
using EnterpriseDT.Net.FtpServer;

namespace ProxyConnectors
{
    /// <summary>
    /// Base for connectors that open sockets through a proxy. Subclasses must implement both
    /// Connect overloads. Listen and Accept are optional and throw NotSupportedException unless a
    /// subclass overrides them.
    /// </summary>
    abstract class ProxyConnector
    {
        static readonly EnterpriseDT.Util.Debug.Logger Log = EnterpriseDT.Util.Debug.Logger.GetLogger("ProxyConnector");
        protected ProxySettings ConfiguredProxy = null;
        protected IPEndPoint RemoteEndPoint = null;
        /// <summary>
        /// Host stays null and Port stays -1 until a subclass assigns them, because nothing in this
        /// class sets either one.
        /// </summary>
        protected string  Host   = null;
        protected int Port = -1;

        public ProxyConnector(ProxySettings settings ) 
        {
            // A null settings object is rejected with an IOException, so callers that handle
            // IOException also catch this case.
            if ( settings == null )
            {
                throw new IOException("ProxySettings argument is null.");
            }
            ConfiguredProxy = settings;
            Log.Debug("ProxySettings: " + settings.ToString());
        }

        /// <summary>
        /// A connector built this way has no settings, so the ProxySettings property returns null.
        /// </summary>
        public ProxyConnector() 
        {
        }


        /// <summary>
        /// Gets the proxy settings in use.
        /// </summary>
        public ProxySettings ProxySettings
        {
            get 
            {
                return ConfiguredProxy;
            }
        }
 

        /// <summary>
        /// Sets the remote endpoint.
        /// </summary>
        public void SetRemoteEndPoint(IPEndPoint endPoint)
        {
            // The endpoint is stored as given, without validation, so null is accepted and later
            // returned by GetRemoteEndPoint.
            RemoteEndPoint = endPoint;
        }

        /// <summary>
        /// Gets the remote endpoint.
        /// </summary>
        public IPEndPoint GetRemoteEndPoint()
        {
            return RemoteEndPoint;
        }

        /// <summary>
        /// Gets the host.
        /// </summary>
        public string GetHost()
        {
            return Host;
        }

        /// <summary>
        /// Gets the port.
        /// </summary>
        public int GetPort()
        {
            return Port;
        }

        /// <summary>
        /// Connect an unconnected BaseSocket to an endpoint.
        /// </summary>
        /// <param name="socket">Unconnected socket</param>
        /// <param name="remoteAddress">Remote endpoint</param>
        /// <param name="timeout">Connect timeout in msec</param>
        public abstract void Connect(BaseSocket socket, IPAddress remoteAddress, int timeout);
        /// <summary>
        /// Connect an unconnected BaseSocket to an endpoint.
        /// </summary>
        /// <param name="socket">Unconnected socket</param>
        /// <param name="remoteHost">Remote host IP or hostname</param>
        /// <param name="remotePort">Port at remote endpoint</param>
        public abstract void Connect(BaseSocket socket, string remoteHost, int remotePort);


        /// <summary>
        /// Listen on an IP address.
        /// </summary>
        /// <param name="socket">Unconnected socket</param>
        /// <param name="address">IP address</param>
        public virtual void Listen(BaseSocket socket, IPAddress address)
        {
            throw new NotSupportedException("Listen() not implemented for this connector");
        }

        /// <summary>
        /// Listen on an IP address.
        /// </summary>
        /// <param name="socket">Unconnected socket</param>
        /// <param name="address">IP address or hostname</param>
        public virtual void Listen(BaseSocket socket, string address)
        {
            throw new NotSupportedException("Listen() not implemented for this connector");
        }

        /// <summary>
        /// Listen on all local IP addresses and any available port number.
        /// </summary>
        /// <param name="socket">Unconnected socket</param>
        public virtual void Listen(BaseSocket socket)
        {
            throw new NotSupportedException("Listen() not implemented for this connector");
        }

        /// <summary>
        /// Accept an incoming connection.
        /// </summary>
        /// <param name="socket">Bound, unconnected socket</param>
        public virtual void Accept(BaseSocket socket)
        {
            throw new NotSupportedException("Accept() not implemented for this connector");
        }
    }
}

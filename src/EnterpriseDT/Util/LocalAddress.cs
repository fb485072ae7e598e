using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// Tells whether an address belongs to this machine.
	/// </summary>
	public static class LocalAddress
	{
		/// <summary>
		/// True when the host name or address resolves to a loopback address or to an address of
		/// one of this machine's network interfaces.
		/// </summary>
		public static bool IsAddressLocal(string hostNameOrAddress)
		{
			IPAddress[] addresses;
			try
			{
				addresses = Dns.GetHostAddresses(hostNameOrAddress);
			}
			catch (SocketException)
			{
				return false;
			}
			foreach (IPAddress address in addresses)
			{
				if (IPAddress.IsLoopback(address))
					return true;
				foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
					foreach (UnicastIPAddressInformation local in networkInterface.GetIPProperties().UnicastAddresses)
						if (local.Address.Equals(address))
							return true;
			}
			return false;
		}

		/// <summary>
		/// True when the address is a loopback address or one of the given addresses of the
		/// machine.
		/// </summary>
		public static bool IsAddressLocal(IPAddress address, IPAddress[] machineAddresses)
		{
			if (IPAddress.IsLoopback(address))
				return true;
			foreach (IPAddress local in machineAddresses ?? new IPAddress[0])
				if (local.Equals(address))
					return true;
			return false;
		}
	}
}

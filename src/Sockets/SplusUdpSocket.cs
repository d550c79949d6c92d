using System;
using System.Net;
using System.Net.Sockets;
using Crestron.Infrastructure;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// A script's UDP socket.
	/// </summary>
	public class SplusUdpSocket : SocketInfo
	{
		private readonly TalsavoUDPServer driver;
		private volatile IPAddress enabledAddress;

		/// <summary>
		/// Creates a UDP socket.
		/// </summary>
		/// <param name="owner">The owning module</param>
		/// <param name="bufferSize">The capacity of SocketRxBuf</param>
		public SplusUdpSocket(SplusObject owner, int bufferSize)
			: base(owner, bufferSize)
		{
			driver = new TalsavoUDPServer(this);
			NetworkDriver = driver;
		}

		/// <summary>
		/// Binds port on all local addresses and starts receiving; Send goes to address:port.
		/// </summary>
		/// <param name="address">The IPv4 address Send goes to</param>
		/// <param name="port">The port</param>
		/// <returns>0, or -1 for an invalid address, or when already enabled or the port is taken</returns>
		public short Enable(CrestronString address, ushort port)
		{
			IPAddress parsed;
			if (!IPAddress.TryParse(address.ToString(), out parsed) || parsed.AddressFamily != AddressFamily.InterNetwork) return -1;
			short result = driver.Enable(parsed, port);
			if (result == 0) enabledAddress = parsed;
			return result;
		}

		/// <summary>
		/// Closes the socket.
		/// </summary>
		/// <returns>0, or -1 when not enabled</returns>
		public short Disable()
		{
			enabledAddress = null;
			return driver.Disable();
		}

		/// <summary>
		/// Sends text as one datagram to the enabled address and port, one byte per character.
		/// </summary>
		/// <returns>0, or -1 when not enabled or the send fails</returns>
		public short Send(CrestronString text)
		{
			return driver.Send(text.ToString());
		}

		/// <summary>
		/// Puts the IP address of the last datagram's sender into address.
		/// </summary>
		/// <returns>0, or -1 before any datagram</returns>
		public short GetSenderIPAddress(ref CrestronString address)
		{
			return CopyAddress(RemoteAddress, ref address);
		}

		/// <summary>
		/// Returns 1 when the enabled address is 255.255.255.255, else 0.
		/// </summary>
		public short IsBroadcast()
		{
			IPAddress address = enabledAddress;
			return (short)(address != null && address.Equals(IPAddress.Broadcast) ? 1 : 0);
		}

		/// <summary>
		/// Returns 1 when the enabled address is in 224.0.0.0 to 239.255.255.255, else 0.
		/// </summary>
		public short IsMulticast()
		{
			IPAddress address = enabledAddress;
			return (short)(address != null && (address.GetAddressBytes()[0] & 0xF0) == 0xE0 ? 1 : 0);
		}
	}
}

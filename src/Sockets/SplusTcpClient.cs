using System;
using Crestron.Infrastructure;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// A script's TCP client.
	/// </summary>
	public class SplusTcpClient : SocketInfo
	{
		private readonly TalsavoTCPClient driver;
		private volatile string requestedAddress;

		/// <summary>
		/// Creates a client.
		/// </summary>
		/// <param name="owner">The owning module</param>
		/// <param name="bufferSize">The capacity of SocketRxBuf</param>
		public SplusTcpClient(SplusObject owner, int bufferSize)
			: base(owner, bufferSize)
		{
			driver = new TalsavoTCPClient(this);
			NetworkDriver = driver;
		}

		/// <summary>
		/// Starts connecting to address:port (status 1, then 2 or 3).
		/// </summary>
		/// <param name="address">The host name or IPv4 address</param>
		/// <param name="port">The port</param>
		/// <param name="reconnect">Whether to connect again every few seconds after a failure or a remote close</param>
		/// <returns>0, or -1 for an empty address, port 0, or when already connecting or connected</returns>
		public short Connect(CrestronString address, ushort port, bool reconnect)
		{
			string text = address.ToString();
			if (text.Length == 0 || port == 0) return -1;
			short result = driver.Connect(text, port, reconnect);
			if (result == 0) requestedAddress = text;
			return result;
		}

		/// <summary>
		/// Closes the connection and stops reconnecting (status 0).
		/// </summary>
		/// <returns>0, or -1 when there was nothing to close</returns>
		public short Disconnect()
		{
			short result = driver.Disconnect();
			if (result == 0) requestedAddress = null;
			return result;
		}

		/// <summary>
		/// Sends text, one byte per character.
		/// </summary>
		/// <returns>0, or -1 when not connected</returns>
		public short Send(CrestronString text)
		{
			return driver.Send(text.ToString());
		}

		/// <summary>
		/// Puts the server's IP address into address.
		/// </summary>
		/// <returns>0, or -1 when there is none</returns>
		public short GetRemoteAddress(ref CrestronString address)
		{
			return CopyAddress(RemoteAddress, ref address);
		}

		/// <summary>
		/// Puts the address as given to Connect into address.
		/// </summary>
		/// <returns>0, or -1 when there is none</returns>
		public short GetAddressAsRequested(ref CrestronString address)
		{
			return CopyAddress(requestedAddress, ref address);
		}
	}
}

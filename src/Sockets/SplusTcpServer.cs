using System;
using System.Net;
using Crestron.Infrastructure;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// A script's TCP server, serving one client at a time.
	/// </summary>
	public class SplusTcpServer : SocketInfo
	{
		private readonly TalsavoTCPServer driver;

		/// <summary>
		/// Creates a server.
		/// </summary>
		/// <param name="owner">The owning module</param>
		/// <param name="bufferSize">The capacity of SocketRxBuf</param>
		public SplusTcpServer(SplusObject owner, int bufferSize)
			: base(owner, bufferSize)
		{
			driver = new TalsavoTCPServer(this);
			NetworkDriver = driver;
		}

		/// <summary>
		/// Listens on port on all local addresses (status 1; 2 while a client is connected).
		/// </summary>
		/// <param name="address">The only client IP address let in; "0.0.0.0" or empty lets any in</param>
		/// <param name="port">The port</param>
		/// <returns>0, or -1 for an invalid address, or when already listening or the port is taken</returns>
		public short StartListening(CrestronString address, ushort port)
		{
			string text = address.ToString();
			IPAddress allowed = null;
			if (text.Length > 0 && !IPAddress.TryParse(text, out allowed)) return -1;
			if (IPAddress.Any.Equals(allowed)) allowed = null;
			return driver.StartListening(allowed, port);
		}

		/// <summary>
		/// Closes the client and stops listening (status 0).
		/// </summary>
		/// <returns>0, or -1 when not listening</returns>
		public short StopListening()
		{
			return driver.StopListening();
		}

		/// <summary>
		/// Sends text to the client, one byte per character.
		/// </summary>
		/// <returns>0, or -1 when no client is connected</returns>
		public short Send(CrestronString text)
		{
			return driver.Send(text.ToString());
		}

		/// <summary>
		/// Puts the client's IP address into address.
		/// </summary>
		/// <returns>0, or -1 when there is none</returns>
		public short GetRemoteAddress(ref CrestronString address)
		{
			return CopyAddress(RemoteAddress, ref address);
		}
	}
}

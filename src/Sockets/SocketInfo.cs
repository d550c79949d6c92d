using System;
using Crestron.Infrastructure;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// The base of the script's sockets: the status, the received data and the driver that does
	/// the network work.
	/// </summary>
	public abstract class SocketInfo
	{
		/// <summary>
		/// Status: not connected.
		/// </summary>
		public const short NotConnected = 0;

		/// <summary>
		/// Status: waiting for a connection.
		/// </summary>
		public const short WaitingForConnection = 1;

		/// <summary>
		/// Status: connected.
		/// </summary>
		public const short Connected = 2;

		/// <summary>
		/// Status: the connection failed.
		/// </summary>
		public const short ConnectFailed = 3;

		/// <summary>
		/// Status: the connection was broken by the remote end.
		/// </summary>
		public const short BrokenRemotely = 4;

		/// <summary>
		/// Status: the connection was broken locally.
		/// </summary>
		public const short BrokenLocally = 5;

		/// <summary>
		/// The module that owns the socket.
		/// </summary>
		public SplusObject m_Owner;

		/// <summary>
		/// The peer's address (the sender of the last datagram for UDP), or null; set by the driver.
		/// </summary>
		internal volatile string RemoteAddress;

		private volatile short socketStatus;

		/// <summary>
		/// Creates a socket with an empty receive buffer.
		/// </summary>
		/// <param name="owner">The owning module</param>
		/// <param name="bufferSize">The capacity of SocketRxBuf</param>
		protected SocketInfo(SplusObject owner, int bufferSize)
		{
			m_Owner = owner;
			SocketRxBuf = new CrestronString(bufferSize, owner);
		}

		/// <summary>
		/// The status: one of the constants above.
		/// </summary>
		public short SocketStatus
		{
			get { return socketStatus; }
		}

		/// <summary>
		/// The driver that does the network work.
		/// </summary>
		public NetworkDriver NetworkDriver { get; protected set; }

		/// <summary>
		/// The received data, one character per byte.
		/// </summary>
		public CrestronString SocketRxBuf { get; private set; }

		/// <summary>
		/// Sets the status; called by the driver.
		/// </summary>
		internal void SetStatus(short status)
		{
			socketStatus = status;
		}

		/// <summary>
		/// Appends received text to SocketRxBuf and wakes its waiters; called by the driver.
		/// </summary>
		internal void OnReceive(string text)
		{
			SocketRxBuf.Append(text);
			SocketRxBuf.SendValueToLogic();
		}

		/// <summary>
		/// Puts address into target (cleared first).
		/// </summary>
		/// <returns>0, or -1 when address is null or empty</returns>
		protected static short CopyAddress(string address, ref CrestronString target)
		{
			if (string.IsNullOrEmpty(address)) return -1;
			target.ClearBuffer();
			target.Append(address);
			return 0;
		}
	}
}

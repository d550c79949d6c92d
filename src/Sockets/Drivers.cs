using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Infrastructure
{
	/// <summary>
	/// The base of the socket drivers: does the System.Net.Sockets work on a background thread and
	/// reports status, received data and the peer's address to its SocketInfo. IPv4 only.
	/// </summary>
	public abstract class NetworkDriver
	{
		/// <summary>
		/// Guards the session, the connection and every report to the owner.
		/// </summary>
		protected readonly object Sync = new object();

		/// <summary>
		/// The socket this driver reports to.
		/// </summary>
		protected readonly SocketInfo Owner;

		/// <summary>
		/// The current session: set when the socket opens and cleared when it closes. A background
		/// thread reports only while its session is still the current one.
		/// </summary>
		protected object Session;

		/// <summary>
		/// The connected (or connecting) TCP socket, or null.
		/// </summary>
		protected Socket Connection;

		private Thread worker;

		/// <summary>
		/// Creates the driver of a socket.
		/// </summary>
		/// <param name="owner">The socket it reports to</param>
		protected NetworkDriver(SocketInfo owner)
		{
			Owner = owner;
		}

		/// <summary>
		/// The port given when the socket was opened, or the port bound for port 0; 0 before use.
		/// </summary>
		public int PortNumber { get; protected set; }

		/// <summary>
		/// Sends text over the connection, one byte per character.
		/// </summary>
		/// <param name="text">The text to send</param>
		/// <returns>0, or -1 when not connected or the send fails</returns>
		public virtual short Send(string text)
		{
			Socket connection;
			lock (Sync)
			{
				connection = Owner.SocketStatus == SocketInfo.Connected ? Connection : null;
			}
			return SendTo(connection, text, null);
		}

		/// <summary>
		/// Sends text, one byte per character (its low byte), on a socket, to target if not null.
		/// </summary>
		protected static short SendTo(Socket socket, string text, EndPoint target)
		{
			if (socket == null) return -1;
			byte[] data = new byte[text.Length];
			for (int ii = 0; ii < text.Length; ii++) data[ii] = (byte)text[ii];
			try
			{
				if (target == null) socket.Send(data);
				else socket.SendTo(data, target);
				return 0;
			}
			catch (SocketException)
			{
				return -1;
			}
			catch (ObjectDisposedException)
			{
				return -1;
			}
		}

		/// <summary>
		/// Binds a new socket to port on all local addresses (listening, for a stream socket),
		/// makes it the session and sets PortNumber to the port bound; call it under Sync.
		/// </summary>
		/// <returns>The socket, or null when the port is taken</returns>
		protected Socket Bind(SocketType type, ProtocolType protocol, int port)
		{
			Socket socket = new Socket(AddressFamily.InterNetwork, type, protocol);
			try
			{
				socket.Bind(new IPEndPoint(IPAddress.Any, port));
				if (type == SocketType.Stream) socket.Listen(1);
			}
			catch (SocketException)
			{
				socket.Dispose();
				return null;
			}
			PortNumber = ((IPEndPoint)socket.LocalEndPoint).Port;
			Session = socket;
			return socket;
		}

		/// <summary>
		/// Runs run on a new background thread with the current session; call it under Sync.
		/// </summary>
		protected void Start(ParameterizedThreadStart run)
		{
			worker = new Thread(run);
			worker.IsBackground = true;
			worker.Start(Session);
		}

		/// <summary>
		/// Ends the session: closes its sockets, sets status 0, clears the peer's address, wakes a
		/// waiting reconnect and waits (bounded) for the background thread to end.
		/// </summary>
		/// <returns>0, or -1 when nothing was open</returns>
		protected short Close()
		{
			Thread ending;
			lock (Sync)
			{
				if (Session == null) return -1;
				Socket socket = Session as Socket;
				if (socket != null) socket.Dispose();
				if (Connection != null) Connection.Dispose();
				Session = null;
				Connection = null;
				Owner.SetStatus(SocketInfo.NotConnected);
				Owner.RemoteAddress = null;
				Monitor.PulseAll(Sync);
				ending = worker;
				worker = null;
			}
			if (ending != null && ending != Thread.CurrentThread) ending.Join(2000);
			return 0;
		}

		/// <summary>
		/// Sets the connection and the owner's status (and on Connected the peer's address) if
		/// session is still the current one.
		/// </summary>
		/// <returns>False when the session has ended</returns>
		protected bool Report(object session, Socket connection, short status)
		{
			lock (Sync)
			{
				if (session != Session) return false;
				Connection = connection;
				if (status == SocketInfo.Connected) Owner.RemoteAddress = ((IPEndPoint)connection.RemoteEndPoint).Address.ToString();
				Owner.SetStatus(status);
				return true;
			}
		}

		/// <summary>
		/// Appends received bytes, one character each, to the owner's SocketRxBuf, and records the
		/// sender if not null, if session is still the current one.
		/// </summary>
		/// <returns>False when the session has ended</returns>
		protected bool Deliver(object session, byte[] buffer, int count, EndPoint sender)
		{
			char[] text = new char[count];
			for (int ii = 0; ii < count; ii++) text[ii] = (char)buffer[ii];
			lock (Sync)
			{
				if (session != Session) return false;
				if (sender != null) Owner.RemoteAddress = ((IPEndPoint)sender).Address.ToString();
				Owner.OnReceive(new string(text));
				return true;
			}
		}

		/// <summary>
		/// Receives on a TCP connection until the peer closes it, it fails or the session ends.
		/// </summary>
		protected void ReceiveLoop(object session, Socket connection)
		{
			byte[] buffer = new byte[4096];
			try
			{
				int count;
				while ((count = connection.Receive(buffer)) > 0)
				{
					if (!Deliver(session, buffer, count, null)) return;
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}
	}

	/// <summary>
	/// The TCP client driver: connects, receives and, with reconnect on, connects again after a
	/// failure or a remote close until disconnected.
	/// </summary>
	public class TalsavoTCPClient : NetworkDriver
	{
		/// <summary>
		/// Milliseconds between connection attempts when reconnecting.
		/// </summary>
		private const int ReconnectDelay = 2000;

		private string host;
		private bool reconnect;

		/// <summary>
		/// Creates the driver of a TCP client.
		/// </summary>
		/// <param name="owner">The socket it reports to</param>
		public TalsavoTCPClient(SocketInfo owner)
			: base(owner)
		{
		}

		/// <summary>
		/// Starts connecting to address:port in the background (status 1, then 2 or 3).
		/// </summary>
		/// <param name="address">The host name or IPv4 address</param>
		/// <param name="port">The port</param>
		/// <param name="reconnect">Whether to connect again after a failure or a remote close</param>
		/// <returns>0, or -1 when already connecting or connected</returns>
		public short Connect(string address, int port, bool reconnect)
		{
			lock (Sync)
			{
				if (Session != null) return -1;
				host = address;
				PortNumber = port;
				this.reconnect = reconnect;
				Session = new object();
				Owner.SetStatus(SocketInfo.WaitingForConnection);
				Start(Run);
			}
			return 0;
		}

		/// <summary>
		/// Closes the connection and stops reconnecting (status 0).
		/// </summary>
		/// <returns>0, or -1 when there was nothing to close</returns>
		public short Disconnect()
		{
			return Close();
		}

		private void Run(object session)
		{
			do
			{
				Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				if (!Report(session, socket, SocketInfo.WaitingForConnection))
				{
					socket.Dispose();
					return;
				}
				try
				{
					socket.Connect(host, PortNumber);
				}
				catch (Exception)
				{
					socket.Dispose();
					if (!Report(session, null, SocketInfo.ConnectFailed)) return;
					continue;
				}
				if (!Report(session, socket, SocketInfo.Connected)) return;
				ReceiveLoop(session, socket);
				socket.Dispose();
				if (!Report(session, null, SocketInfo.BrokenRemotely)) return;
			}
			while (WaitToReconnect(session));
		}

		/// <summary>
		/// Waits the reconnect delay (or until disconnected) when reconnecting, else ends the session.
		/// </summary>
		/// <returns>True when another attempt is to be made</returns>
		private bool WaitToReconnect(object session)
		{
			lock (Sync)
			{
				if (session != Session) return false;
				if (!reconnect)
				{
					Session = null;
					return false;
				}
				Monitor.Wait(Sync, ReconnectDelay);
				return true;
			}
		}
	}

	/// <summary>
	/// The TCP server driver: listens on all local addresses and serves one client at a time.
	/// </summary>
	public class TalsavoTCPServer : NetworkDriver
	{
		private IPAddress allowed;

		/// <summary>
		/// Creates the driver of a TCP server.
		/// </summary>
		/// <param name="owner">The socket it reports to</param>
		public TalsavoTCPServer(SocketInfo owner)
			: base(owner)
		{
		}

		/// <summary>
		/// Listens on port on all local addresses (status 1) and accepts clients one at a time.
		/// </summary>
		/// <param name="allowed">The only client address let in, or null to let any in</param>
		/// <param name="port">The port; 0 picks a free one</param>
		/// <returns>0, or -1 when already listening or the port is taken</returns>
		public short StartListening(IPAddress allowed, int port)
		{
			lock (Sync)
			{
				if (Session != null || Bind(SocketType.Stream, ProtocolType.Tcp, port) == null) return -1;
				this.allowed = allowed;
				Owner.SetStatus(SocketInfo.WaitingForConnection);
				Start(Run);
			}
			return 0;
		}

		/// <summary>
		/// Closes the client and the listener (status 0).
		/// </summary>
		/// <returns>0, or -1 when not listening</returns>
		public short StopListening()
		{
			return Close();
		}

		private void Run(object session)
		{
			Socket listener = (Socket)session;
			while (true)
			{
				Socket client;
				try
				{
					client = listener.Accept();
				}
				catch (Exception)
				{
					return;
				}
				IPAddress from = ((IPEndPoint)client.RemoteEndPoint).Address;
				if ((allowed == null || allowed.Equals(from)) && Report(session, client, SocketInfo.Connected))
				{
					ReceiveLoop(session, client);
					Report(session, null, SocketInfo.WaitingForConnection);
				}
				client.Dispose();
			}
		}
	}

	/// <summary>
	/// The UDP driver: binds a port on all local addresses, receives datagrams and sends them to
	/// the address and port it was enabled with.
	/// </summary>
	public class TalsavoUDPServer : NetworkDriver
	{
		private IPEndPoint target;

		/// <summary>
		/// Creates the driver of a UDP socket.
		/// </summary>
		/// <param name="owner">The socket it reports to</param>
		public TalsavoUDPServer(SocketInfo owner)
			: base(owner)
		{
		}

		/// <summary>
		/// Binds port on all local addresses and starts receiving; Send goes to address:port.
		/// Nothing is sent and no multicast group is joined.
		/// </summary>
		/// <param name="address">Where Send goes</param>
		/// <param name="port">The port; 0 picks a free one, which Send then goes to</param>
		/// <returns>0, or -1 when already enabled or the port is taken</returns>
		public short Enable(IPAddress address, int port)
		{
			lock (Sync)
			{
				if (Session != null || Bind(SocketType.Dgram, ProtocolType.Udp, port) == null) return -1;
				target = new IPEndPoint(address, PortNumber);
				Start(Run);
			}
			return 0;
		}

		/// <summary>
		/// Closes the socket.
		/// </summary>
		/// <returns>0, or -1 when not enabled</returns>
		public short Disable()
		{
			return Close();
		}

		/// <summary>
		/// Sends text as one datagram to the enabled address and port, one byte per character.
		/// </summary>
		/// <param name="text">The text to send</param>
		/// <returns>0, or -1 when not enabled or the send fails</returns>
		public override short Send(string text)
		{
			Socket socket;
			EndPoint to;
			lock (Sync)
			{
				socket = Session as Socket;
				to = target;
			}
			return SendTo(socket, text, to);
		}

		private void Run(object session)
		{
			Socket socket = (Socket)session;
			byte[] buffer = new byte[65536];
			while (true)
			{
				EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
				try
				{
					int count = socket.ReceiveFrom(buffer, ref sender);
					if (!Deliver(session, buffer, count, sender)) return;
				}
				catch (SocketException e)
				{
					if (e.SocketErrorCode != SocketError.ConnectionReset) return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
			}
		}
	}
}

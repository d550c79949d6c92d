using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Xunit;

namespace SplusLibrary.Tests
{
	public class SocketTests
	{
		/// <summary>
		/// Polls condition until it holds, failing after a few seconds.
		/// </summary>
		private static void WaitFor(Func<bool> condition)
		{
			// The loop polls every 20 ms for up to 8 s, and the assert fails the test with "timed
			// out" once the deadline passes.
			DateTime deadline = DateTime.UtcNow.AddSeconds(8);
			while (!condition())
			{
				Assert.True(DateTime.UtcNow < deadline, "timed out");
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Reads count bytes (or up to the peer's close) as one character each, with a timeout.
		/// </summary>
		private static string Read(TcpClient peer, int count)
		{
			NetworkStream stream = peer.GetStream();
			stream.ReadTimeout = 5000;
			byte[] buffer = new byte[count];
			int read = 0;
			// last starts at 1 only so the loop is entered. A 0 from Read means the peer closed,
			// so fewer than count bytes come back. The 5 s ReadTimeout makes a stalled read throw
			// instead of hanging.
			int last = 1;
			while (read < count && (last = stream.Read(buffer, read, count - read)) > 0) read += last;
			// Latin-1 maps each byte 0–255 to the same code point.
			return Encoding.Latin1.GetString(buffer, 0, read);
		}

		private static void Write(TcpClient peer, string text)
		{
			byte[] data = Encoding.Latin1.GetBytes(text);
			peer.GetStream().Write(data, 0, data.Length);
		}

		private static TcpClient Accept(TcpListener listener)
		{
			Task<TcpClient> accept = listener.AcceptTcpClientAsync();
			// Wait gives false after 5 s without a connection.
			Assert.True(accept.Wait(5000), "no connection");
			return accept.Result;
		}

		[Fact]
		public void TcpClientConnectsSendsReceivesReconnectsAndFails()
		{
			SplusTcpClient client = new SplusTcpClient(new SplusObject(), 100);
			// Sending before any connection returns -1.
			Assert.Equal(-1, Functions.SocketSend(client, "x"));
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// Port 0 lets the system pick a free port, which is read back here.
			ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
			try
			{
				// An empty address or port 0 fails. A good address returns 0 while the connection
				// goes on in the background, and a second connect on the same client fails.
				Assert.True(Functions.SocketConnectClient(client, "", port, 1) < 0);
				Assert.True(Functions.SocketConnectClient(client, "localhost", 0, 1) < 0);
				Assert.Equal(0, Functions.SocketConnectClient(client, "localhost", port, 1));
				Assert.True(Functions.SocketConnectClient(client, "localhost", port, 1) < 0);
				using (TcpClient peer = Accept(listener))
				{
					WaitFor(() => Functions.SocketGetStatus(client) == SocketInfo.Connected);
					Assert.Equal(0, Functions.SocketSend(client, "hi\u00ff"));
					Assert.Equal("hi\u00ff", Read(peer, 3));
					string address = "";
					Assert.Equal(0, Functions.SocketGetRemoteIPAddress(client, ref address));
					Assert.Equal("127.0.0.1", address);
					Assert.Equal(0, Functions.SocketGetAddressAsRequested(client, ref address));
					Assert.Equal("localhost", address);
					Assert.Equal(port, Functions.SocketGetPortNumber(client));
					Write(peer, "ok\u00fe");
					WaitFor(() => client.SocketRxBuf.ToString() == "ok\u00fe");
				}
				listener.Stop();
				// Leaving the using block closed the peer, and with the listener stopped too, the
				// client reports the break.
				WaitFor(() => Functions.SocketGetStatus(client) == SocketInfo.BrokenRemotely);
				listener = new TcpListener(IPAddress.Loopback, port);
				listener.Start();
				using (TcpClient peer = Accept(listener))
				{
					// Once a listener is back on the same port, the client reconnects without
					// another SocketConnectClient call.
					WaitFor(() => Functions.SocketGetStatus(client) == SocketInfo.Connected);
				}
				// Disconnect returns 0 once and then fails, and sending afterwards returns -1.
				Assert.Equal(0, Functions.SocketDisconnectClient(client));
				Assert.Equal(SocketInfo.NotConnected, Functions.SocketGetStatus(client));
				Assert.True(Functions.SocketDisconnectClient(client) < 0);
				Assert.Equal(-1, Functions.SocketSend(client, "x"));
			}
			finally
			{
				listener.Stop();
			}
			// With no listener the call still returns 0; the failure shows up later as
			// ConnectFailed.
			Assert.Equal(0, Functions.SocketConnectClient(client, "127.0.0.1", port, 0));
			WaitFor(() => Functions.SocketGetStatus(client) == SocketInfo.ConnectFailed);
		}

		[Fact]
		public void TcpServerServesOneClientAndTurnsOthersAway()
		{
			SplusTcpServer server = new SplusTcpServer(new SplusObject(), 100);
			Assert.Equal(0, Functions.SocketServerStartListen(server, "0.0.0.0", 0));
			ushort port = (ushort)Functions.SocketGetPortNumber(server);
			SplusTcpServer other = new SplusTcpServer(new SplusObject(), 100);
			try
			{
				Assert.Equal(SocketInfo.WaitingForConnection, Functions.SocketGetStatus(server));
				// Listening again on the same server fails, and so does a second server on the
				// same port.
				Assert.True(Functions.SocketServerStartListen(server, "", port) < 0);
				Assert.True(Functions.SocketServerStartListen(other, "", port) < 0);
				using (TcpClient peer = new TcpClient())
				{
					peer.Connect(IPAddress.Loopback, port);
					WaitFor(() => Functions.SocketGetStatus(server) == SocketInfo.Connected);
					Assert.Equal(0, Functions.SocketSend(server, "abc"));
					Assert.Equal("abc", Read(peer, 3));
					Write(peer, "xyz");
					WaitFor(() => server.SocketRxBuf.ToString() == "xyz");
					string address = "";
					Assert.Equal(0, Functions.SocketGetRemoteIPAddress(server, ref address));
					Assert.Equal("127.0.0.1", address);
				}
				// When the peer closes, the server goes back to waiting for the next client.
				WaitFor(() => Functions.SocketGetStatus(server) == SocketInfo.WaitingForConnection);
				Assert.Equal(0, Functions.SocketServerStopListen(server));
				Assert.Equal(SocketInfo.NotConnected, Functions.SocketGetStatus(server));
				Assert.Equal(-1, Functions.SocketSend(server, "abc"));
				Assert.Equal(0, Functions.SocketServerStartListen(other, "127.0.0.2", 0));
				using (TcpClient peer = new TcpClient())
				{
					peer.Connect(IPAddress.Loopback, Functions.SocketGetPortNumber(other));
					Assert.Equal("", Read(peer, 1));
					Assert.Equal(SocketInfo.WaitingForConnection, Functions.SocketGetStatus(other));
				}
			}
			finally
			{
				// Return values are ignored because either server may already have stopped.
				Functions.SocketServerStopListen(server);
				Functions.SocketServerStopListen(other);
			}
		}

		[Fact]
		public void UdpSocketSendsToItselfAndClassifiesAddresses()
		{
			SplusUdpSocket udp = new SplusUdpSocket(new SplusObject(), 100);
			SplusUdpSocket other = new SplusUdpSocket(new SplusObject(), 100);
			string address = "";
			// Before anything is received there is no sender address, so this fails.
			Assert.True(Functions.SocketGetSenderIPAddress(udp, ref address) < 0);
			// Port 0 lets the system pick the port. The socket's own send goes back to it, so it
			// receives its own datagram.
			Assert.Equal(0, Functions.SocketUDP_Enable(udp, "127.0.0.1", 0));
			try
			{
				ushort port = (ushort)Functions.SocketGetPortNumber(udp);
				Assert.NotEqual(0, port);
				// Enabling twice fails, and so does a second socket on the bound port.
				Assert.True(Functions.SocketUDP_Enable(udp, "127.0.0.1", 0) < 0);
				Assert.True(Functions.SocketUDP_Enable(other, "127.0.0.1", port) < 0);
				// A sum of 0 means neither check reports 1 for 127.0.0.1.
				Assert.Equal(0, Functions.SocketIsBroadcast(udp) + Functions.SocketIsMulticast(udp));
				Assert.Equal(0, Functions.SocketSend(udp, "ping\u00ff"));
				WaitFor(() => udp.SocketRxBuf.ToString() == "ping\u00ff");
				Assert.Equal(0, Functions.SocketGetSenderIPAddress(udp, ref address));
				Assert.Equal("127.0.0.1", address);
				// Once disabled, sending returns -1.
				Assert.Equal(0, Functions.SocketUDP_Disable(udp));
				Assert.Equal(-1, Functions.SocketSend(udp, "ping"));
				Assert.Equal(0, Functions.SocketUDP_Enable(udp, "255.255.255.255", 0));
				Assert.Equal(1, Functions.SocketIsBroadcast(udp));
				Assert.Equal(0, Functions.SocketIsMulticast(udp));
				Assert.Equal(0, Functions.SocketUDP_Disable(udp));
				Assert.Equal(0, Functions.SocketUDP_Enable(udp, "239.1.2.3", 0));
				Assert.Equal(0, Functions.SocketIsBroadcast(udp));
				Assert.Equal(1, Functions.SocketIsMulticast(udp));
			}
			finally
			{
				Functions.SocketUDP_Disable(udp);
			}
			// The finally block already disabled the socket, so disabling again fails.
			Assert.True(Functions.SocketUDP_Disable(udp) < 0);
		}
	}
}

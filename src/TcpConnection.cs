using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// A TCP link to a server. Start connects and receives on a worker; the connected signal goes to
/// the processor's OnConnectionReady and received bytes to the reader, both on the frame thread.
/// </summary>
public class TcpConnection {
	public int ConnectionId;
	public IPAddress Host;
	public short Port;
	public int RemoteConnId;

	// Set by the processor made on this connection, and the reader by its own constructor.
	public ConnectionProcessor processor;
	public ProtobufReader reader;

	private Socket socket;

	public async void Start()
	{
		socket = new Socket(Host.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
		var s = socket;
		var buf = new byte[8192];
		try {
			// Port is a short: a port above 32767 arrives negative and is read back unsigned.
			await s.ConnectAsync(Host, (ushort)Port);
			EngineLoop.Post(processor.OnConnectionReady);
			int n;
			while ((n = await s.ReceiveAsync(buf, SocketFlags.None)) > 0) {
				var chunk = buf[..n];
				EngineLoop.Post(() => reader.Feed(chunk));
			}
		} catch (Exception e) {
			// Close ends the receive with an error that is not worth a warning.
			if (s == socket)
				EngineLoop.Post(() => Debug.LogWarning("TcpConnection " + ConnectionId + ": " + e.Message));
		}
	}

	public void Close()
	{
		var s = socket;
		socket = null;
		s?.Close();
	}

	public void sendMsg(int code, byte[] data)
	{
		try {
			socket.Send(data);
		} catch (Exception e) {
			Debug.LogWarning("TcpConnection " + ConnectionId + ": send " + code + " failed: " + e.Message);
		}
	}
}

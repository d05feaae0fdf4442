using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Drarario;
using UnityEngine;

/// <summary>
/// A TCP link to a server. Start connects without blocking the frame: a coroutine waits for the
/// link and tells the processor's OnConnectionReady on the frame thread; then received bytes go to
/// the reader, whose own coroutine decodes them.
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

	public void Start()
	{
		socket = new Socket(Host.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
		PersistentSingleton<NetConnectionController>.Instance.StartCoroutine(Connect(socket));
	}

	IEnumerator Connect(Socket s)
	{
		// Port is a short: a port above 32767 arrives negative and is read back unsigned.
		var connecting = s.ConnectAsync(Host, (ushort)Port);
		while (!connecting.IsCompleted)
			yield return null;
		if (connecting.IsFaulted) {
			Warn(s, connecting.Exception.InnerException);
			yield break;
		}
		processor.OnConnectionReady();
		_ = Receive(s);
	}

	async Task Receive(Socket s)
	{
		var buf = new byte[8192];
		try {
			int n;
			while ((n = await s.ReceiveAsync(buf, SocketFlags.None).ConfigureAwait(false)) > 0)
				reader.Feed(buf[..n]);
		} catch (Exception e) {
			Warn(s, e);
		}
	}

	// Close ends the socket's work with an error that is not worth a warning.
	void Warn(Socket s, Exception e)
	{
		if (s == socket)
			Debug.LogWarning("TcpConnection " + ConnectionId + ": " + e.Message);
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

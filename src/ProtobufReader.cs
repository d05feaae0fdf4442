using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ProtoBuf;
using UnityEngine;
using Vallalor.Protocol;

/// <summary>
/// Frames on the wire: a 4-byte big-endian length, then that many bytes of a serialized NTProtocol.
/// The reader gathers what the connection received and hands each complete frame to its processor.
/// </summary>
public class ProtobufReader {
	private TcpConnection conn;
	private List<byte> received = new List<byte>();

	public Coroutine UpdateCoroutine;

	public ProtobufReader(TcpConnection c)
	{
		conn = c;
		conn.reader = this;
	}

	// Called from the connection's receiving thread.
	public void Feed(byte[] bytes)
	{
		lock (received)
			received.AddRange(bytes);
	}

	public IEnumerator ReaderUpdate()
	{
		while (true) {
			NTProtocol m;
			while ((m = NextFrame()) != null)
				conn.processor.Process(m);
			yield return null;
		}
	}

	NTProtocol NextFrame()
	{
		lock (received) {
			if (received.Count < 4)
				return null;
			int len = BinaryPrimitives.ReadInt32BigEndian(CollectionsMarshal.AsSpan(received));
			if (received.Count < 4 + len)
				return null;
			var m = Serializer.Deserialize<NTProtocol>(new MemoryStream(received.GetRange(4, len).ToArray()));
			received.RemoveRange(0, 4 + len);
			return m;
		}
	}

	public static byte[] PackMsg(int cid, int version, int type, int stype, byte[] data)
	{
		var msg = new NTProtocol { version = version, type = type, stype = stype, cid = cid, data = data };
		var ms = new MemoryStream();
		Serializer.SerializeWithLengthPrefix(ms, msg, PrefixStyle.Fixed32BigEndian);
		return ms.ToArray();
	}
}

using System.IO;
using ProtoBuf;
using UnityEngine;
using Vallalor.Protocol;

/// <summary>
/// Logs in once the link is up. The server's auth reply (stype 100) carries the connection id it
/// gave this link in cid and an NTProtocolError in data, whose code 0 means success.
/// </summary>
public class ChatProcessorState_Initialize : ChatProcessorState {
	public ChatProcessorState_Initialize()
	{
		name = ChatProcessorStateName.INITIALIZE;
	}

	public override void Message(ChatProcessor owner, string msg, object arg)
	{
		if (msg == "OnConnectionReady") {
			owner.Login();
			return;
		}
		var m = arg as NTProtocol;
		if (m == null || m.stype != 100)
			return;
		var result = Serializer.Deserialize<NTProtocolError>(new MemoryStream(m.data ?? new byte[0]));
		if (result.code != 0) {
			Debug.LogError("Login: auth failed " + result.code + " " + result.message);
			return;
		}
		owner.SetRemoteConnId(m.cid);
		owner.OnAuthNtfSuccess();
		owner.OnStateComplete(this);
	}
}

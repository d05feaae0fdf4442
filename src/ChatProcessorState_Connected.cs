using UnityEngine;
using Vallalor.Protocol;

/// <summary>
/// Logged in: pings every PingInterval seconds; the server answers a ping (type 99) with one.
/// </summary>
public class ChatProcessorState_Connected : ChatProcessorState {
	private float nextPing;

	public ChatProcessorState_Connected()
	{
		name = ChatProcessorStateName.CONNECTED;
	}

	public override void Enter(ChatProcessor owner)
	{
		nextPing = Time.time + owner.PingInterval;
	}

	public override void Update(ChatProcessor owner)
	{
		if (Time.time < nextPing)
			return;
		nextPing = Time.time + owner.PingInterval;
		owner.Ping();
	}

	public override void Message(ChatProcessor owner, string msg, object arg)
	{
		var m = arg as NTProtocol;
		if (m != null && m.type == 99)
			Debug.Log("Ping: answered");
	}
}

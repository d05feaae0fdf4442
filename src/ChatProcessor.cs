/*
 * Connects one TcpConnection to a state machine that runs its session. The constructor links the
 * connection back to this processor, builds a ProtobufReader over it and wakes the machine. Start
 * configures the machine with the initialize state, runs the reader loop and a per-frame FSMUpdate
 * loop as coroutines on the NetConnectionController singleton, then starts the connection. Stop
 * ends both coroutines and closes the connection. Incoming messages and readiness reach the
 * machine as named messages, and Login and Ping pack and send frames on the same connection.
 */
using Vallalor;
using Vallalor.Protocol;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using System.IO;
using Drarario;
public abstract class ConnectionProcessor {
	public abstract void Start();
	public abstract void Stop();
	public abstract void Process(NTProtocol m);
	public abstract void OnConnectionReady();

}

public class ChatProcessor : ConnectionProcessor {
	private ChatProcessorStateMachine FSM;
	private TcpConnection conn;
	private ProtobufReader reader;

	public NetworkEventListener listener;

	public ChatProcessorState.ChatProcessorStateName currentState;

	public Coroutine FSMCoroutine;

    public int userId;
    public string token = string.Empty;

	public ChatProcessor(TcpConnection c)
	{
		conn = c;
		conn.processor = this;
		reader = new ProtobufReader(conn);
		
		FSM = new ChatProcessorStateMachine();
		FSM.Awake();

		// currentState changes only in ChangeState, and configuring the machine in Start leaves it
		// alone, so it reads NONE until a state calls ChangeState.
		currentState = ChatProcessorState.ChatProcessorStateName.NONE;
	}

	public int ConnectionId
	{
		get
		{
			return conn.ConnectionId;
		}
	}

	public override void Start()
	{
		// The machine is configured first because StartCoroutine runs FSMUpdate up to its first
		// yield at once, calling FSM.Update in this frame. The connection starts last, after both
		// loops exist.
		FSM.Configure(this, new ChatProcessorState_Initialize());

		reader.UpdateCoroutine = PersistentSingleton<NetConnectionController>.Instance.StartCoroutine(reader.ReaderUpdate());

		FSMCoroutine = PersistentSingleton<NetConnectionController>.Instance.StartCoroutine(FSMUpdate());

		conn.Start();
	}

	public override void Stop()
	{
		PersistentSingleton<NetConnectionController>.Instance.StopCoroutine(reader.UpdateCoroutine);
        PersistentSingleton<NetConnectionController>.Instance.StopCoroutine(FSMCoroutine);

		conn.Close();
	}

	public override void Process(NTProtocol m)
	{
		FSM.Message("OnIncomingMsg", m);
	}

	public override void OnConnectionReady()
	{
		FSM.Message("OnConnectionReady", null);
	}

	public void ChangeState(ChatProcessorState state)
	{
		currentState = state.name;
		FSM.ChangeState(state);
	}

	public void OnStateComplete(ChatProcessorState state)
	{
		FSM.OnStateComplete(this, state);
	}

	public void OnAuthNtfSuccess()
	{
		if (listener != null)
			listener.OnConnectionEvent(NetworkEventType.AuthSuccess, conn);
	}

	public IEnumerator FSMUpdate()
	{
		// Ticks the machine once per frame; the loop has no exit and ends only when Stop stops
		// this coroutine.
		while (true) {
			FSM.Update();
			yield return null;
		}
	}

	public void SetRemoteConnId(int cid)
	{
		conn.RemoteConnId = cid;
	}

	public int PingInterval
	{
		get;
		set;
	}

    public void Login()
    {
        // token starts as an empty string, so a login sent before it is set carries "" rather than
        // null.
        var req = new AuthReq();
        req.id = userId;
        req.token = token;

        var ms = new MemoryStream();
        Serializer.Serialize(ms, req);
        var data = ms.ToArray();

        var sndBuffer = ProtobufReader.PackMsg(conn.RemoteConnId, 0, 0, 100, data);
        conn.sendMsg(100, sndBuffer);

        Debug.Log("Login: send auth req");
    }

    public void Ping()
    {
        var sndBuffer = ProtobufReader.PackMsg(conn.RemoteConnId, 0, 99, 0, null);
        conn.sendMsg(0, sndBuffer);
    }
}

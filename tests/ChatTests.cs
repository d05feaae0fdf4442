/*
 * Checks the chat client's networking both against a local ChatServer and by feeding messages and
 * raw bytes straight in. The test class is itself the processor's listener, so each reported
 * connection event is added to events. The tests run engine frames with TestGame.RunUntil until an
 * event, a server count or a logged line appears.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Drarario;
using UnityEngine;
using Vallalor.Protocol;
using Xunit;
using Assert = Xunit.Assert;

public class ChatTests : NetworkEventListener
{
    readonly List<NetworkEventType> events = new List<NetworkEventType>();

    void NetworkEventListener.OnConnectionEvent(NetworkEventType type, TcpConnection conn) => events.Add(type);

    [Fact]
    public void LogsInPingsAndStops()
    {
        TestGame.Start();
        // The client connects to server.Port, not to the 0 given here.
        var server = new ChatServer(0);
        // The server is stopped in finally so that a failed assertion leaves no server running for
        // later tests.
        try
        {
            var conn = ConnectionManager.Instance.CreateConnection(IPAddress.Loopback, (short)server.Port);
            var chat = new ChatProcessor(conn) { userId = 7, token = "secret", PingInterval = 1, listener = this };
            chat.Start();
            TestGame.RunUntil(() => events.Contains(NetworkEventType.AuthSuccess));
            Assert.Equal(1001, conn.RemoteConnId);
            Assert.Equal(ChatProcessorState.ChatProcessorStateName.CONNECTED, chat.currentState);
            TestGame.RunUntil(() => TestGame.Logged("Ping: answered"));
            Assert.Equal(1, server.Open);
            chat.Stop();
            TestGame.RunUntil(() => server.Open == 0);
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void FailedAuthReplyKeepsTheLoginState()
    {
        TestGame.Start();
        var conn = ConnectionManager.Instance.CreateConnection(IPAddress.Loopback, 1);
        var chat = new ChatProcessor(conn) { listener = this };
        chat.Start();
        var error = new System.IO.MemoryStream();
        // An NTProtocolError with code 3, serialized with protobuf, becomes the body of a stype
        // 100 message; the processor must log it, raise no event and leave RemoteConnId at 0.
        ProtoBuf.Serializer.Serialize(error, new NTProtocolError { code = 3, message = "bad token" });
        chat.Process(new NTProtocol { stype = 100, cid = 9, data = error.ToArray() });
        Assert.Empty(events);
        Assert.Equal(0, conn.RemoteConnId);
        Assert.True(TestGame.Logged("Login: auth failed 3 bad token"));
        chat.Stop();
    }

    class Received : ConnectionProcessor
    {
        public readonly List<NTProtocol> messages = new List<NTProtocol>();
        public override void Start() { }
        public override void Stop() { }
        public override void Process(NTProtocol m) => messages.Add(m);
        public override void OnConnectionReady() { }
    }

    [Fact]
    public void ReaderDecodesSplitAndJoinedFrames()
    {
        TestGame.Start();
        var conn = ConnectionManager.Instance.CreateConnection(IPAddress.Loopback, 1);
        var got = new Received();
        conn.processor = got;
        var reader = new ProtobufReader(conn);
        // Because the reader coroutine is started on the NetConnectionController singleton, it
        // gets one pass for each EngineLoop.RunFrame.
        PersistentSingleton<NetConnectionController>.Instance.StartCoroutine(reader.ReaderUpdate());
        // By the asserts below, the third and fourth arguments become type and stype: auth is type
        // 0 and stype 100 with three data bytes, and ping is type 99 and stype 0 with no data.
        var auth = ProtobufReader.PackMsg(5, 0, 0, 100, new byte[] { 1, 2, 3 });
        var ping = ProtobufReader.PackMsg(5, 0, 99, 0, null);

        // Six bytes are less than a whole frame, so nothing may be delivered until the rest
        // arrives.
        reader.Feed(auth[..6]);
        EngineLoop.RunFrame();
        Assert.Empty(got.messages);
        reader.Feed(auth[6..]);
        EngineLoop.RunFrame();
        Assert.Equal(new byte[] { 1, 2, 3 }, Assert.Single(got.messages).data);

        // Two frames that arrive in one read must both come out, in order.
        reader.Feed(ping.Concat(auth).ToArray());
        EngineLoop.RunFrame();
        Assert.Equal(new[] { 99, 0 }, got.messages.Skip(1).Select(m => m.type));
        Assert.Equal(new[] { 0, 100 }, got.messages.Skip(1).Select(m => m.stype));
    }
}

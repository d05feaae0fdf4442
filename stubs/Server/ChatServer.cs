// Stands in for the game's chat server: reads the frames ProtobufReader.PackMsg makes, answers an
// AuthReq (stype 100) with a successful auth reply carrying a connection id of its own, and a ping
// (type 99) with a ping.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ProtoBuf;
using Vallalor.Protocol;

public class ChatServer
{
    readonly TcpListener listener;
    int lastId = 1000;

    /// <summary>Connections open now.</summary>
    public int Open;

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public ChatServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        _ = Accept();
    }

    async Task Accept()
    {
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => Serve(client));
        }
    }

    void Serve(TcpClient client)
    {
        int id = Interlocked.Increment(ref lastId);
        Interlocked.Increment(ref Open);
        using (client)
        try
        {
            var s = client.GetStream();
            NTProtocol m;
            while ((m = Serializer.DeserializeWithLengthPrefix<NTProtocol>(s, PrefixStyle.Fixed32BigEndian)) != null)
            {
                if (m.stype == 100)
                {
                    var req = Serializer.Deserialize<AuthReq>(new MemoryStream(m.data));
                    Console.WriteLine($"chat: user {req.id} logged in as connection {id}");
                    var ok = new MemoryStream();
                    Serializer.Serialize(ok, new NTProtocolError { code = 0 });
                    s.Write(ProtobufReader.PackMsg(id, 0, 0, 100, ok.ToArray()));
                }
                else if (m.type == 99)
                {
                    Console.WriteLine($"chat: ping from connection {m.cid}");
                    s.Write(ProtobufReader.PackMsg(id, 0, 99, 0, null));
                }
            }
        }
        catch (Exception) { }
        finally { Interlocked.Decrement(ref Open); }
        Console.WriteLine($"chat: connection {id} closed");
    }

    public void Stop() => listener.Stop();
}

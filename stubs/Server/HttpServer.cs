// Stand-in for the game's HTTP server: asset files from a folder (with Range) and an API path, /api,
// that answers with the form it received; a form sent as `__d` is decrypted with the session key
// and the answer encrypted again (AES-CBC, PKCS7, IV the key's first 16 characters).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

public class HttpServer : IDisposable
{
    readonly TcpListener listener;
    readonly string files;
    int active;

    /// <summary>The session key of `__d` forms; NewKey, when set, is handed out with the next encrypted answer ("cipher;newkey").</summary>
    public string Key, NewKey;

    /// <summary>Milliseconds each API answer waits; Peak is the most API requests seen at once.</summary>
    public int Delay, Peak;

    /// <summary>The last request as text: request line, headers, an empty line and the body.</summary>
    public string LastRequest;

    public HttpServer(int port, string files)
    {
        this.files = files;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(Accept);
    }

    public string Root => "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;

    public void Dispose() => listener.Stop();

    async Task Accept()
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Serve(client));
        }
    }

    async Task Serve(TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        try
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string line = await reader.ReadLineAsync(), h;
            var request = new StringBuilder(line + "\n");
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            while (!string.IsNullOrEmpty(h = await reader.ReadLineAsync()))
            {
                request.Append(h).Append('\n');
                int colon = h.IndexOf(':');
                if (colon > 0) headers[h[..colon].Trim()] = h[(colon + 1)..].Trim();
            }
            var body = new char[headers.TryGetValue("Content-Length", out var length) ? int.Parse(length) : 0];
            if (body.Length > 0) await reader.ReadBlockAsync(body, 0, body.Length);
            LastRequest = request.Append('\n').Append(body).ToString();
            var target = line.Split(' ')[1].Split('?', 2);
            var path = Uri.UnescapeDataString(target[0]);
            if (path == "/api") await Api(stream, (target.Length > 1 ? target[1] : "") + "&" + new string(body));
            else await File(stream, path, headers);
        }
        catch (Exception e)
        {
            try { await Write(stream, "500 Internal Server Error", Encoding.UTF8.GetBytes(e.Message)); }
            catch (Exception) { }
        }
    }

    async Task Api(Stream stream, string query)
    {
        lock (this) Peak = Math.Max(Peak, ++active);
        try
        {
            await Task.Delay(Delay);
            var form = new Dictionary<string, string>();
            foreach (var pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2)))
                form[WebUtility.UrlDecode(pair[0])] = pair.Length > 1 ? WebUtility.UrlDecode(pair[1]) : "";
            string reply;
            if (form.TryGetValue("__d", out var cipher))
            {
                string plain = cipher.Length == 0 ? "" : Crypt(false, cipher, Key), key = NewKey ?? Key;
                reply = Crypt(true, plain, key) + (NewKey != null ? ";" + NewKey : "");
                Key = key;
                NewKey = null;
            }
            else reply = form.TryGetValue("d", out var d) ? d : string.Join("&", form.Select(kv => kv.Key + "=" + kv.Value));
            await Write(stream, "200 OK", Encoding.UTF8.GetBytes(reply));
        }
        finally { lock (this) active--; }
    }

    async Task File(Stream stream, string path, Dictionary<string, string> headers)
    {
        var file = files == null ? null : Path.Combine(files, path.TrimStart('/'));
        if (file == null || !System.IO.File.Exists(file))
        {
            await Write(stream, "404 Not Found", Encoding.UTF8.GetBytes("no file " + path));
            return;
        }
        using var fs = System.IO.File.OpenRead(file);
        long from = 0, to = fs.Length - 1;
        string status = "200 OK", range = "";
        if (headers.TryGetValue("Range", out var bytes) && bytes.StartsWith("bytes="))
        {
            var r = bytes[6..].Split('-');
            from = long.Parse(r[0]);
            if (r[1].Length > 0) to = Math.Min(to, long.Parse(r[1]));
            if (from > to)
            {
                await Write(stream, "416 Range Not Satisfiable", Array.Empty<byte>(), $"Content-Range: bytes */{fs.Length}\r\n");
                return;
            }
            status = "206 Partial Content";
            range = $"Content-Range: bytes {from}-{to}/{fs.Length}\r\n";
        }
        var data = new byte[to - from + 1];
        fs.Position = from;
        fs.ReadExactly(data);
        await Write(stream, status, data, range);
    }

    static async Task Write(Stream stream, string status, byte[] body, string headers = "")
    {
        await stream.WriteAsync(Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: {body.Length}\r\n{headers}Connection: close\r\n\r\n"));
        await stream.WriteAsync(body);
    }

    static string Crypt(bool encrypt, string text, string key)
    {
        using var aes = Aes.Create();
        aes.Key = Encoding.UTF8.GetBytes(key);
        var iv = Encoding.UTF8.GetBytes(key[..16]);
        return encrypt ? Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv)) : Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), iv));
    }
}

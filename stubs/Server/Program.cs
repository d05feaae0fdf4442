// The game's stand-in servers, in one console program, on 127.0.0.1: --chat PORT starts the chat
// server; --http PORT --files DIR [--key KEY] serves the HTTP API (/api) and the files of DIR.
using System;
using System.Collections.Generic;
using System.Threading;

var options = new Dictionary<string, string>();
for (int i = 0; i + 1 < args.Length; i += 2)
    options[args[i]] = args[i + 1];
if (!options.ContainsKey("--chat") && !options.ContainsKey("--http"))
{
    Console.Error.WriteLine("usage: dotnet run --project stubs/Server -- [--chat PORT] [--http PORT --files DIR [--key KEY]]");
    return 2;
}
if (options.TryGetValue("--chat", out var chatPort))
    Console.WriteLine("chat server on 127.0.0.1:" + new ChatServer(int.Parse(chatPort)).Port);
if (options.TryGetValue("--http", out var httpPort))
    Console.WriteLine("HTTP server on " + new HttpServer(int.Parse(httpPort), options.GetValueOrDefault("--files")) { Key = options.GetValueOrDefault("--key") }.Root);
Thread.Sleep(Timeout.Infinite);
return 0;

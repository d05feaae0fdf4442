// Starts the stand-in servers named on the command line: --chat PORT
using System;
using System.Collections.Generic;
using System.Threading;

var options = new Dictionary<string, string>();
for (int i = 0; i + 1 < args.Length; i += 2)
    options[args[i]] = args[i + 1];
if (options.Count == 0)
{
    Console.Error.WriteLine("usage: dotnet run --project stubs/Server -- --chat PORT");
    return 2;
}
if (options.TryGetValue("--chat", out var chatPort))
    Console.WriteLine("chat server on 127.0.0.1:" + new ChatServer(int.Parse(chatPort)).Port);
Thread.Sleep(Timeout.Infinite);
return 0;

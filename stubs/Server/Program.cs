// The game's stand-in servers, in one console program: --http PORT --files DIR [--key KEY] serves
// the HTTP API (/api) and the files of DIR on 127.0.0.1.
using System;
using System.Threading;

string Arg(string name)
{
    int i = Array.IndexOf(args, name);
    return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
}

if (Arg("--http") == null)
{
    Console.Error.WriteLine("usage: dotnet run --project stubs/Server -- --http PORT --files DIR [--key KEY]");
    return 2;
}
var http = new HttpServer(int.Parse(Arg("--http")), Arg("--files")) { Key = Arg("--key") };
Console.WriteLine("HTTP server on " + http.Root);
Thread.Sleep(Timeout.Infinite);
return 0;

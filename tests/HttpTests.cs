/*
 * Checks the HTTP request manager, the Lua-facing send with and without encryption, and the
 * download manager against a local HttpServer. That server serves files from a temporary directory
 * made for each test. Each test instance creates the directory and a 50000-byte asset, starts the
 * game, and gives HttpManager the server's key before any request runs. Replies arrive on engine
 * frames, so checks on results first run frames through Wait or Done until enough entries reach
 * got or the Lua table done. Dispose stops the server and deletes the directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Drarario;
using Xunit;
using Assert = Xunit.Assert;

public class HttpTests : IDisposable
{
    /// <summary>
    /// A new GUID per instance keeps each test's files apart. The server serves files/, while
    /// downloads are written straight into dir.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "http-tests-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Filled from Random(1), so the bytes are the same on every run. Download tests compare saved
    /// files with it byte for byte.
    /// </summary>
    readonly byte[] asset = new byte[50000];
    readonly HttpServer server;
    /// <summary>
    /// Holds every reply text, and every failure as "err " plus its code, in arrival order. Wait
    /// counts its entries.
    /// </summary>
    readonly List<string> got = new List<string>();

    public HttpTests()
    {
        Directory.CreateDirectory(dir + "/files");
        new Random(1).NextBytes(asset);
        File.WriteAllBytes(dir + "/files/a.bin", asset);
        File.WriteAllText(dir + "/files/plain.txt", "not a cipher");
        // Port 0 is passed, and every URL below is built from server.Root rather than from a fixed
        // port.
        server = new HttpServer(0, dir + "/files") { Key = "0123456789abcdef" };
        TestGame.Start();
        // These statics are set again for each test because Send_ReportsStatusTimeOutAndAbort
        // changes the timeout.
        HttpManager.timeOut = 10f;
        DownloadManager.maxDownloader = 3;
        // Client and server start with the same key. LuaSend_ReplyWithNewKeyChangesSessionKey
        // shows that a reply can replace it.
        HttpManager.Str_s_key = server.Key;
        // Gives Lua the server root and temp dir as globals and resets done, which the completion
        // callback built by Add appends to.
        TestGame.Lua($"root = '{server.Root}'; dir = '{dir}'; done = {{}}");
    }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Sends one key/value parameter. Success appends the reply text and failure appends "err " and
    /// the code, so both outcomes land in got in order.
    /// </summary>
    void Send(string path, string method, string key = "a", string value = "1") =>
        HttpManager.Instance.Send(server.Root + path, method, new Dictionary<string, string> { [key] = value }, got.Add, (code, text) => got.Add("err " + code));

    /// <summary>
    /// Always sends a table with name 'a b&amp;c'. Its space and ampersand show how each path
    /// escapes the value.
    /// </summary>
    void LuaSend(string path, string method, bool ism, bool enc) =>
        HttpManager.Instance.LuaSend(server.Root + path, method, ism, enc, (SLua.LuaTable)TestGame.Lua("return { name = 'a b&c' }"), got.Add, (code, text) => got.Add("err " + code));

    /// <summary>
    /// Runs frames until count results have arrived. RunUntil throws after 10 seconds, so a lost
    /// reply fails instead of hanging.
    /// </summary>
    void Wait(int count) => TestGame.RunUntil(() => got.Count >= count);

    [Fact]
    public void Send_PutsParamsInQueryOrFormWithHeaders()
    {
        // A get puts the parameters in the query string, which shows in the request line.
        Send("/api", "get");
        Wait(1);
        Assert.Contains("GET /api?a=1 ", server.LastRequest);
        // A post keeps the query empty, and the echoed value comes back decoded as "x y".
        Send("/api", "post", "b", "x y");
        Wait(2);
        Assert.Equal(new[] { "a=1", "b=x y" }, got);
        Assert.Contains("POST /api ", server.LastRequest);
        Assert.Contains("Os: LinuxPlayer", server.LastRequest);
        Assert.Contains("Gapver: 1.0", server.LastRequest);
    }

    [Fact]
    public void Send_RunsAtMostMaxRequestAtOnce()
    {
        // Each reply is held 500 ms so requests overlap, and the server's peak of concurrent
        // requests shows the limit of 3.
        server.Delay = 500;
        for (int i = 0; i < 5; i++) Send("/api", "get", "n", i.ToString());
        Wait(5);
        Assert.Equal(3, server.Peak);
        // The last two requests start only after slots free, so they are the last two results.
        // They are sorted because their order between them isn't fixed.
        Assert.Equal(new[] { "n=3", "n=4" }, got.Skip(3).OrderBy(n => n));
    }

    [Fact]
    public void Send_ReportsStatusTimeOutAndAbort()
    {
        // A missing path reports its HTTP status as the error code.
        Send("/missing", "get");
        Wait(1);
        server.Delay = 3000;
        // A reply held 3 s against a 0.3 s timeout fails with -3.
        HttpManager.timeOut = 0.3f;
        Send("/api", "get");
        Wait(2);
        Assert.Equal(new[] { "err 404", "err -3" }, got);
        // With five requests queued, the wait ends when exactly three aborts are logged. Neither
        // callback runs for any of the five, so got keeps its two entries.
        for (int i = 0; i < 5; i++) Send("/api", "get");
        HttpManager.Instance.AbortAll();
        // Log is filled from the log callback, so it is read under its lock.
        TestGame.RunUntil(() => { lock (TestGame.Log) return TestGame.Log.Count(l => l.Contains("http request aborted!")) == 3; });
        Assert.Equal(2, got.Count);
    }

    [Fact]
    public void LuaSend_EncryptsUnderSessionKeyOrSendsPlain()
    {
        // Encrypted post: the body carries a __d field, and the plain name never appears in the
        // request.
        LuaSend("/api", "post", false, true);
        Wait(1);
        Assert.Contains("\n__d=", server.LastRequest);
        Assert.DoesNotContain("name", server.LastRequest);
        // Plain get: the table flattens to name=a+b%26c&, and that string is escaped again as d.
        // So = becomes %3D, + becomes %2B and %26 becomes %2526.
        LuaSend("/api", "get", false, false);
        Wait(2);
        Assert.Contains("GET /api?d=name%3Da%2Bb%2526c%26 ", server.LastRequest);
        // Both replies come back as the same flattened string, so the encrypted one was read back
        // correctly.
        Assert.Equal(new[] { "name=a+b%26c&", "name=a+b%26c&" }, got);
    }

    [Fact]
    public void LuaSend_ReplyWithNewKeyChangesSessionKey()
    {
        // The next reply carries this key. The client adopts it and also stores it in PlayerPrefs
        // under DRARARIO_MASTER_KEY.
        server.NewKey = "fedcba9876543210";
        LuaSend("/api", "get", false, true);
        Wait(1);
        Assert.Equal("fedcba9876543210", HttpManager.Str_s_key);
        Assert.Equal("fedcba9876543210", UnityEngine.PlayerPrefs.GetString("DRARARIO_MASTER_KEY"));
        // An encrypted post after the switch still comes back correctly.
        LuaSend("/api", "post", false, true);
        Wait(2);
        Assert.Equal(new[] { "name=a+b%26c&", "name=a+b%26c&" }, got);
    }

    [Fact]
    public void LuaSend_ReportsCryptoFailures()
    {
        // plain.txt is served as it is, so an encrypted request gets a reply it can't read, and
        // the failure is reported as -1403.
        LuaSend("/plain.txt", "post", false, true);
        Wait(1);
        // With ism true the failure is reported at once: no frames run before the assertion.
        LuaSend("/api", "post", true, true);
        Assert.Equal(new[] { "err -1403", "err -403" }, got);
    }

    /// <summary>
    /// Builds a Lua call that queues a download of url into dir under file. Progress writes the
    /// globals most and size, and completion appends the response to done. The call's value is the
    /// task that RemoveDownloadTask takes.
    /// </summary>
    static string Add(string file, string url = "root .. '/a.bin'") =>
        $"Drarario.DownloadManager.Instance:AddDownloadTask({url}, dir, '{file}', function(t, got, total) most = got; size = total end, function(t, r) done[#done + 1] = r end)";

    /// <summary>
    /// Runs frames until count downloads have finished, then returns the count-th response in
    /// completion order.
    /// </summary>
    DownloadResponse Done(int count)
    {
        TestGame.RunUntil(() => (long)TestGame.Lua("return #done") >= count);
        return (DownloadResponse)TestGame.Lua($"return done[{count}]");
    }

    [Fact]
    public void Download_FromLuaSavesFiles()
    {
        // One downloader at a time, so a.bin and b.bin download one after the other, and both must
        // equal the asset.
        TestGame.Lua(@"local M = Drarario.DownloadManager
            M.maxDownloader = 1; M.minSizeToSave = 4096; M.connectTimeOut = 5; M.timeOut = 20
            M.Instance:Init()
            " + Add("a.bin") + "\n" + Add("b.bin"));
        Assert.Equal(DownLoadErrCode.Success, Done(2).errCode);
        Assert.Equal(asset, File.ReadAllBytes(dir + "/a.bin"));
        Assert.Equal(asset, File.ReadAllBytes(dir + "/b.bin"));
        // A finished download leaves no .tmp file beside it.
        Assert.False(File.Exists(dir + "/b.bin.tmp"));
        Assert.Equal(50000L, TestGame.Lua("return most"));
    }

    [Fact]
    public void Download_ResumesFromPartialTmp()
    {
        // A .tmp holding the first 20000 bytes makes the manager ask for bytes=20000- and get a
        // 206 reply. The final file is still the whole asset.
        File.WriteAllBytes(dir + "/c.bin.tmp", asset.Take(20000).ToArray());
        TestGame.Lua("Drarario.DownloadManager.Instance:Init() " + Add("c.bin"));
        Assert.StartsWith("206:", Done(1).info);
        Assert.Contains("Range: bytes=20000-", server.LastRequest);
        Assert.Equal(asset, File.ReadAllBytes(dir + "/c.bin"));
        Assert.Equal(50000L, TestGame.Lua("return size"));
    }

    [Fact]
    public void Download_404AndRemovedTasks()
    {
        // A 404 ends as Error with info starting "404:", and it leaves no .tmp behind.
        TestGame.Lua("Drarario.DownloadManager.maxDownloader = 1; Drarario.DownloadManager.Instance:Init() " + Add("x.bin", "root .. '/none.bin'"));
        var response = Done(1);
        Assert.Equal(DownLoadErrCode.Error, response.errCode);
        Assert.StartsWith("404:", response.info);
        Assert.False(File.Exists(dir + "/x.bin.tmp"));
        // Replies are held 3 s and there is one downloader, so slow.bin runs while w.bin and d.bin
        // wait. Removing the running task gives Abort as done[2], and d.bin then succeeds as
        // done[3]. The removed waiting task never writes w.bin.
        server.Delay = 3000;
        TestGame.Lua($@"local running = {Add("slow.bin", "root .. '/api'")}
            local waiting = {Add("w.bin")}
            {Add("d.bin")}
            Drarario.DownloadManager.Instance:RemoveDownloadTask(waiting)
            Drarario.DownloadManager.Instance:RemoveDownloadTask(running)");
        Assert.Equal(DownLoadErrCode.Abort, Done(2).errCode);
        Assert.Equal(DownLoadErrCode.Success, Done(3).errCode);
        Assert.False(File.Exists(dir + "/w.bin"));
    }

    [Fact]
    public void Constant_FromSettingsFileAndLocaleToLangHeader()
    {
        // Reads Resources/Constant.json from the output directory to compare with IsDev.
        var json = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Constant.json"))).RootElement;
        // Lua can't assign IsDev, and the error names the field.
        Assert.Contains("IsDev", Assert.Throws<SLua.LuaException>(() => TestGame.Lua("Drarario.Constant.IsDev = not Drarario.Constant.IsDev")).Message);
        // The value as Lua's tostring gives it must match the raw JSON literal, such as true or
        // false.
        Assert.Equal(json.GetProperty("IsDev").GetRawText(), (string)TestGame.Lua("return tostring(Drarario.Constant.IsDev)"));
        // SetAssetUrl sets ASSET_SERVER_ROOT, and Locale fr makes the next request send Lang: fr.
        TestGame.Lua("Drarario.Constant.SetAssetUrl(root); Drarario.Constant.Locale = 'fr'");
        Assert.Equal(server.Root, Constant.ASSET_SERVER_ROOT);
        Send("/api", "get");
        Wait(1);
        // Locale is set back to en before asserting, since Constant's values carry over to later
        // tests.
        TestGame.Lua("Drarario.Constant.Locale = 'en'");
        Assert.Contains("Lang: fr", server.LastRequest);
    }
}

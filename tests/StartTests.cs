/*
 * Checks game start-up and several small services: running the main Lua script, localisation and
 * Label, LoginResult from Lua, notification scheduling, the SpawnPoint gizmo and protobuf round
 * trips. Each test starts a fresh GameRoot through TestGame.Start. Results are checked in the
 * captured Unity log or through Lua calls. Script writes Lua source to a uniquely named temp file
 * whose path becomes the main script.
 */
using System;
using System.IO;
using ProtoBuf;
using SLua;
using UnityEngine;
using Vallalor.Protocol;
using Vallalor.protocal;
using Xunit;

public class StartTests
{
    static string Script(string code)
    {
        var path = Path.Combine(Path.GetTempPath(), "main-" + Guid.NewGuid() + ".lua");
        File.WriteAllText(path, code);
        return path;
    }

    [Fact]
    public void StartRunsTheMainScriptAndReportsItsLuaError()
    {
        // The print shows up as a Log entry and the raised error as an Error entry carrying its
        // message, so a failing script is logged rather than thrown out of Start.
        TestGame.Start(Script("print('hello from ' .. 'lua')\nerror('broken script')"));
        Assert.True(TestGame.Logged("Log: hello from lua"));
        Assert.True(TestGame.Logged("Error: ") && TestGame.Logged("broken script"));
    }

    [Fact]
    public void LocalizationLoadsThePreferredLanguageAndLabelsFollowIt()
    {
        // Writes a Test language file and selects it through the I2 Language preference before the
        // game starts.
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Test.json"), "{\"hello\": \"Hallo\"}");
        PlayerPrefs.SetString("I2 Language", "Test");
        TestGame.Start();
        Assert.Equal("Hallo", Localization.Instance.Get("hello"));
        // A missing key returns the key itself and logs an error.
        Assert.Equal("missing", Localization.Instance.Get("missing"));
        Assert.True(TestGame.Logged("Error: key:[missing]  no exist"));

        var go = new GameObject("label");
        // The key is set while the object is inactive, and the label shows the translated text
        // once it wakes.
        go.SetActive(false);
        var label = go.AddComponent<Label>();
        label.key = "hello";
        go.SetActive(true);
        Assert.Equal("Hallo", label.text);

        Assert.Equal("Hallo", TestGame.Lua("return Localization.Instance:Get('hello')"));

        // Without the preference, Init loads a language in which ok maps to OK.
        PlayerPrefs.DeleteKey("I2 Language");
        Localization.Instance.Init();
        Assert.Equal("OK", Localization.Instance.Get("ok"));
    }

    [Fact]
    public void LoginResultIsMadeAndFilledFromLua()
    {
        TestGame.Start();
        // LoginResult can be built by calling it or through Create. A fresh one from Create has
        // isSwitchAccount false and userID nil.
        Assert.Equal("u1 tk c1 r1 true false nil", TestGame.Lua(@"
            local r = LoginResult()
            r.userID, r.token, r.Channelid, r.Regionalid, r.isSuc = 'u1', 'tk', 'c1', 'r1', true
            local c = LoginResult.Create()
            return table.concat({r.userID, r.token, r.Channelid, r.Regionalid, tostring(r.isSuc), tostring(c.isSwitchAccount), tostring(c.userID)}, ' ')"));
    }

    [Fact]
    public void NotificationsAreClearedThenScheduled()
    {
        TestGame.Start();
        // Converts a local time to Unix milliseconds, the form SetAlarm logs.
        long Ms(DateTime t) => new DateTimeOffset(t).ToUnixTimeMilliseconds();
        // 510 minutes means today at midnight plus 510 minutes. This call clears alarms first, so
        // CleanAlarm must come before SetAlarm in the log.
        TestGame.Lua("LocalMsg.NotificationMessage('text', 510, true)");
        int clean = TestGame.Log.FindIndex(l => l.Contains("CleanAlarm()"));
        Assert.True(clean >= 0 && clean < TestGame.Log.FindIndex(l => l.Contains($"SetAlarm(text, {Ms(DateTime.Today.AddMinutes(510))}, True)")));

        TestGame.Log.Clear();
        var at = new DateTime(2030, 1, 2, 3, 4, 5);
        // The DateTime form, called from C#, schedules that exact time and clears nothing.
        LocalMsg.NotificationMessage("dated", at, false);
        Assert.True(TestGame.Logged($"SetAlarm(dated, {Ms(at)}, False)"));
        Assert.False(TestGame.Logged("CleanAlarm"));
        TestGame.Lua("LocalMsg.CleanNotification()");
        Assert.True(TestGame.Logged("CleanAlarm()"));

        // A string where the minutes go matches no overload, which SLua reports as a LuaException.
        var e = Assert.Throws<LuaException>(() => TestGame.Lua("LocalMsg.NotificationMessage('text', 'soon', true)"));
        Assert.Contains("No matched override function to call", e.Message);
    }

    [Fact]
    public void SpawnPointDrawsABlueSphere()
    {
        TestGame.Start();
        var go = new GameObject("spawn");
        go.AddComponent<SpawnPoint>();
        go.transform.position = new Vector3(1, 2, 3);
        EngineLoop.DrawGizmos();
        Assert.True(TestGame.Logged("Gizmos.DrawSphere center=(1.00, 2.00, 3.00) radius=0.5 color=RGBA(0.000, 0.000, 1.000, 1.000)"));
    }

    /// <summary>
    /// Serialises with protobuf-net into memory and reads the stream back as T, which may be a
    /// different type from the one written.
    /// </summary>
    static T RoundTrip<T>(object message)
    {
        var stream = new MemoryStream();
        Serializer.Serialize(stream, message);
        stream.Position = 0;
        return Serializer.Deserialize<T>(stream);
    }

    [Fact]
    public void ProtocolMessagesRoundTripAndShareTheEnvelopeFields()
    {
        var ev = RoundTrip<MatchEventNtf>(new MatchEventNtf { common = new NTCommon { netId = 3 }, eventId = 4, param1 = 5, param2 = 6 });
        Assert.Equal((3, 4, 5, 6), (ev.common.netId, ev.eventId, ev.param1, ev.param2));

        // An NTProtocol read as NetworkMsg keeps the shared fields. Reading that back as
        // NTProtocol still gives cid, timestamp and sidx.
        var msg = RoundTrip<NetworkMsg>(new NTProtocol { version = 1, type = 2, stype = 3, dtype = 4, cid = 5, data = new byte[] { 6 }, timestamp = 7, sidx = 8 });
        Assert.Equal((1, 2, 3, 4, 5, (byte)6, 7L), (msg.version, msg.type, msg.stype, msg.dtype, msg.cid, msg.data[0], msg.timestamp));
        var back = RoundTrip<NTProtocol>(msg);
        Assert.Equal((5, 7L, 8), (back.cid, back.timestamp, back.sidx));
    }
}

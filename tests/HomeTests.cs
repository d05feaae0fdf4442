/*
 * Runs the game's Lua-side code in its Lua state with C# objects handed in as arguments, and
 * checks the results by the captured log and by positions after fixed frames. The GooGameUtil
 * tests sign in and read achievement ids back from the log. The HomeAvatar tests step
 * quarter-second frames at Speed 2 and compare x, facing angle, the animations played and the
 * marks that the Lua callbacks add.
 */
using System.Linq;
using SLua;
using UnityEngine;
using Xunit;

public class HomeTests
{
    /// <summary>Runs body as function(a, m, ui) in the game's Lua state, the objects handed over from C#.</summary>
    static object Lua(string body, params object[] args) => ((LuaFunction)TestGame.Lua("return function(a, m, ui) " + body + " end")).call(args);

    /// <summary>The achievement ids reported as unlocked since the last call.</summary>
    static string[] Unlocked()
    {
        lock (TestGame.Log)
        {
            // Takes the third space-separated word of each matching line, then clears the log so
            // the next call sees only newer lines.
            var ids = TestGame.Log.Where(l => l.Contains(" unlocked for ")).Select(l => l.Split(' ')[2]).ToArray();
            TestGame.Log.Clear();
            return ids;
        }
    }

    static void SignIn()
    {
        TestGame.Start();
        TestGame.Lua("local g = GooGameUtil.Instance; g:Init(); g:Login(function(ok) signedIn = ok end)");
        EngineLoop.RunFrame();
    }

    [Fact]
    public void GooGameUtilSignsInUnlocksAchievementsAndSignsOut()
    {
        SignIn();
        TestGame.Lua("GooGameUtil.UpdateAchievement(9)");
        Assert.Empty(Unlocked());
        Assert.Equal(true, TestGame.Lua(@"local g = GooGameUtil.Instance
            GooGameUtil.UpdateAchievement(25)
            return signedIn and g:GetUserName() ~= nil and g:GetToken() ~= nil"));
        Assert.Equal(new[] { "ach_10", "ach_20" }, Unlocked());
        Assert.Null(TestGame.Lua("local g = GooGameUtil.Instance; g:Logout(); return g:GetUserName()"));
    }

    [Fact]
    public void LoginBeforeInitFails()
    {
        TestGame.Start();
        Assert.Equal(false, TestGame.Lua("local r; GooGameUtil.Instance:Login(function(ok) r = ok end); return r"));
    }

    /// <summary>An avatar with its model (the animator) on a map of the bounds, set up from Lua at x facing dx.</summary>
    static HomeAvatar Avatar(float minX, float maxX, float x, float dx, string setup)
    {
        TestGame.Start();
        var map = new GameObject("map").AddComponent<MapManager>();
        map.minX = minX;
        map.maxX = maxX;
        var avatar = new GameObject("avatar").AddComponent<HomeAvatar>();
        var model = new GameObject("model");
        model.transform.SetParent(avatar.transform);
        // The arguments after the script bind to a, m and ui in order: the avatar, the map and the
        // model's Animator.
        Lua($@"a.animator = ui
            a:Spawn(m, {{x = {x}, y = 0, z = 0}}, {{x = {dx}, y = 0, z = 0}})
            marks = {{}}
            local function mark(s) marks[#marks + 1] = s end
            a:Init(7, function(i) mark('event' .. i) end, function() mark('end') end, function() mark('turn') end)
            a.Speed = 2 " + setup, avatar, map, model.AddComponent<Animator>());
        return avatar;
    }

    /// <summary>The avatar's x after each of n frames of a quarter second.</summary>
    static float[] Walk(HomeAvatar avatar, int n) => Enumerable.Range(0, n).Select(_ => { EngineLoop.RunFrame(0.25f); return avatar.transform.position.x; }).ToArray();

    static string Marks() => (string)TestGame.Lua("return table.concat(marks, ' ')");

    [Fact]
    public void HomeAvatarWandersFacingItsWayWithItsUIAbove()
    {
        var avatar = Avatar(-5, 5, 0, -1, "");
        var ui = new GameObject("bubble").transform;
        Lua("a.UIOffsetY = 1.5; a:SetUI(ui); a:EnableAI()", avatar, null, ui);
        // Speed 2 over 0.25 s frames moves the avatar 0.5 a frame, so from 0 facing -1 it is at
        // -0.5 and then -1, and the UI sits 1.5 above it at (-1, 1.5, 0).
        Assert.Equal(new[] { -0.5f, -1f }, Walk(avatar, 2));
        Assert.Equal(new Vector3(-1, 1.5f, 0), ui.position);
        Assert.Equal(-90f, avatar.animator.transform.localEulerAngles.y);
        Assert.True(TestGame.Logged("Animator model: Play Walk"));
        Lua("a:StopMove()", avatar);
        Assert.Equal(new[] { -1f }, Walk(avatar, 1));
        Assert.True(TestGame.Logged("Animator model: Play Stand"));
    }

    [Fact]
    public void HomeAvatarTurnsAtTheMapEdge()
    {
        var avatar = Avatar(-1, 1, 0.5f, 1, "a:EnableAI()");
        Assert.Equal(90f, avatar.animator.transform.localEulerAngles.y);
        // Starting at 0.5 and heading for the edge at 1, the avatar reaches the edge on the first
        // frame, stays there on the second as it turns, and walks back to 0.5 on the third; the
        // turn callback runs once.
        Assert.Equal(new[] { 1f, 1f, 0.5f }, Walk(avatar, 3));
        Assert.Equal(-1L, Lua("return a.dir", avatar));
        Assert.Equal(-90f, avatar.animator.transform.localEulerAngles.y);
        Assert.Equal("turn", Marks());
    }

    [Fact]
    public void HomeAvatarHoldsAnEventAfterEachDistanceThenWalksOn()
    {
        var avatar = Avatar(-5, 5, 0, 1, "a.evtDistance = {1, 3}; a.EvtDuration = 0.5; a:EnableAI()");
        Assert.Equal(new[] { 0.5f, 1f, 1f }, Walk(avatar, 3));
        Assert.Equal("event0", Marks());
        Assert.True(TestGame.Logged("Animator model: Play Event"));
        // The event at 1 is held for two frames (EvtDuration 0.5 at 0.25 s a frame), then six
        // frames of 0.5 bring x to 4, where event1 starts, so the 3 is counted from the first
        // event and not from the start.
        Assert.Equal(new[] { 1f, 1.5f, 2f, 2.5f, 3f, 3.5f, 4f }, Walk(avatar, 7));
        Assert.Equal("event0 end event1", Marks());
        Assert.Equal(1L, Lua("return a.evtDisIdx", avatar));
        // OnEnable sets the event index back to 0, yet the next frame still holds at 4 for event1.
        Assert.Equal(0L, Lua("a:OnEnable(); return a.evtDisIdx", avatar));
        Assert.Equal(new[] { 4f }, Walk(avatar, 1));
    }
}

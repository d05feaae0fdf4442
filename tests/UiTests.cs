/*
 * Checks UI components driven from Lua: FrameAnimation, ImageCache, InputFieldUtils, Gradient and
 * LuaProxy. Lua compiles a body into function(o, p) and calls it with C# objects, so fields and
 * methods are used as game scripts would use them. Frames steps the engine in 0.25 s frames and
 * records the sprite shown after each one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    /// <summary>Runs body as function(o, p) in the game's Lua state, o and p handed over from C#.</summary>
    static object Lua(string body, object o, object p = null) => ((LuaFunction)TestGame.Lua("return function(o, p) " + body + " end")).call(o, p);

    /// <summary>An inactive object with the components, so that Lua sets them up before they wake.</summary>
    static GameObject Make(params Type[] types)
    {
        var go = new GameObject("ui");
        go.SetActive(false);
        foreach (var t in types) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The name of the Image's sprite, or null when none is set.
    /// </summary>
    static string Shown(GameObject go) => go.GetComponent<Image>().sprite?.name;

    static List<string> Frames(GameObject go, int n)
    {
        var shown = new List<string>();
        // 0.25 s per frame equals one animation step when Seconds is 0.25.
        for (int i = 0; i < n; i++) { EngineLoop.RunFrame(0.25f); shown.Add(Shown(go)); }
        return shown;
    }

    [Fact]
    public void FrameAnimationPlaysFramesLoadedFromPathAndStopsAtTheEnd()
    {
        TestGame.Start();
        var go = Make(typeof(Image), typeof(FrameAnimation));
        var anim = go.GetComponent<FrameAnimation>();
        // Begin 1, Step 2 and Count 3 give frames fx_1, fx_3 and fx_5 from UiTestAnim. FrameCount
        // already reports 3 before the object wakes.
        Assert.Equal(3L, Lua("o.SpritePath = 'UiTestAnim'; o.PrePath = 'fx_'; o.Begin = 1; o.Step = 2; o.Count = 3; o.Seconds = 0.25; o.Loop = false; o.AutoPlay = true; return o.FrameCount", anim));
        go.SetActive(true);
        // Play starts on fx_1, so the first frame shows fx_3. Without Loop it stays on fx_5 and
        // stops.
        Assert.Equal(new[] { "fx_3", "fx_5", "fx_5", "fx_5" }, Frames(go, 4));
        Assert.Equal(false, Lua("return o.IsPlaying", anim));
    }

    [Fact]
    public void FrameAnimationLoopsInReversePausesAndStops()
    {
        TestGame.Start();
        var go = Make(typeof(Image), typeof(FrameAnimation));
        go.SetActive(true);
        var anim = go.GetComponent<FrameAnimation>();
        var sprites = new[] { "a", "b", "c" }.Select(n => new Sprite { name = n }).ToList();
        // PlayReverse starts on the last sprite, c, walks back to b and a, then wraps to c because
        // Loop is set.
        Lua("o.SpriteFrames = p; o.Seconds = 0.25; o.Loop = true; o:PlayReverse()", anim, sprites);
        Assert.Equal("c", Shown(go));
        Assert.Equal(new[] { "b", "a", "c" }, Frames(go, 3));
        // Pause holds c for a frame, and Resume goes on to b.
        Lua("o:Pause()", anim);
        Assert.Equal(new[] { "c" }, Frames(go, 1));
        Lua("o:Resume()", anim);
        Assert.Equal(new[] { "b" }, Frames(go, 1));
        // Stop returns to c, the reverse start, and Play then starts forward from a.
        Assert.Equal(false, Lua("o:Stop(); return o.IsPlaying", anim));
        Assert.Equal("c", Shown(go));
        Lua("o:Play()", anim);
        Assert.Equal("a", Shown(go));
    }

    [Fact]
    public void ImageCacheLooksUpImagesAndKeepsLazyOnesUntilPurged()
    {
        TestGame.Start();
        var a = new Sprite { name = "a" };
        // Get looks only in Images. SetLazy returns the sprite it stores, and Purge empties the
        // lazy entries while Images stays.
        Assert.Equal(true, Lua(@"local c, a, b = ImageCache.Instance, p[1], p[2]
            c.Images = o
            assert(c:Get('a') == a and c:Get('b') == nil and c:GetLazy('b') == nil)
            assert(c:SetLazy('b', b) == b and c:GetLazy('b') == b)
            c:Purge()
            return c:GetLazy('b') == nil and c:Get('a') == a",
            new[] { new ImageKV { key = "a", value = a } }, new[] { a, new Sprite { name = "b" } }));
    }

    [Fact]
    public void InputFieldUtilsCountsCharactersNotBytes()
    {
        TestGame.Start();
        var go = Make(typeof(InputField), typeof(InputFieldUtils));
        // é is one character but two UTF-8 bytes, and GetLength gives 5.
        go.GetComponent<InputField>().text = "héllo";
        Assert.Equal(5L, Lua("return o:GetLength()", go.GetComponent<InputFieldUtils>()));
    }

    /// <summary>
    /// Yields the red and blue byte of each vertex's colour.
    /// </summary>
    static IEnumerable<string> Colours(VertexHelper vh)
    {
        var v = new UIVertex();
        for (int i = 0; i < vh.currentVertCount; i++) { vh.PopulateUIVertex(ref v, i); yield return v.color.r + "," + v.color.b; }
    }

    [Fact]
    public void GradientColoursTopToBottomOrLeftToRightAndRedraws()
    {
        TestGame.Start();
        var go = Make(typeof(Image), typeof(Gradient));
        var vh = new VertexHelper();
        // Four corners of a 20 by 10 quad, plus a centre point at (10, 5).
        foreach (var (x, y) in new[] { (0, 0), (0, 10), (20, 10), (20, 0), (10, 5) }) vh.AddVert(new UIVertex { position = new Vector3(x, y, 0) });
        // Vertices at y 10 get red and those at y 0 get blue, and the centre at half height mixes
        // to 127 of each. TopColor is given in 0–1 and bottomColor in 0–255, and both reach 255.
        Lua("o.TopColor = {r = 1, g = 0, b = 0, a = 1}; o.bottomColor = {r = 0, g = 0, b = 255, a = 255}; o:ModifyMesh(p)", go.GetComponent<Gradient>(), vh);
        Assert.True(TestGame.Logged("vertices redrawn"));
        Assert.Equal(new[] { "0,255", "255,0", "255,0", "0,255", "127,127" }, Colours(vh));
        // Horizontal mode: x 0 is red, x 20 is blue, and x 10 is still half of each.
        Lua("o._beHoriz = true; o:ModifyMesh(p)", go.GetComponent<Gradient>(), vh);
        Assert.Equal(new[] { "255,0", "255,0", "0,255", "0,255", "127,127" }, Colours(vh));
    }

    [Fact]
    public void LuaProxyForwardsLifeCycleBindsFieldsReportsClicksAndPlaysPage()
    {
        TestGame.Start();
        // The Animator lets PlayPageAni and StopPageAni act on the page.
        var go = Make(typeof(Animator), typeof(LuaProxy));
        var proxy = go.GetComponent<LuaProxy>();
        var button = new GameObject("ok").AddComponent<Button>();
        // RegistUIBind puts each bound object into the table under its name and sends button
        // clicks to OnEvented.
        proxy.fields = new[] { new LuaProxy.LuaField { name = "title", obj = go }, new LuaProxy.LuaField { name = "ok", obj = button } };
        Lua(@"s = ''
            local function on(n) return function() s = s .. n .. ',' end end
            o.OnAwake = on('awake'); o.OnStart = on('start'); o.OnEnabled = on('enable'); o.OnDisabled = on('disable')
            o.OnDestroyed = on('destroy'); o.OnUpdate = on('update'); o.OnLateUpdate = on('late'); o.closeLateUpdate = true
            o.OnEvented = function(i, n) s = s .. n .. i .. ',' end
            LuaProxy.OnApplicationEvent = function(v, n) s = s .. n .. v .. ',' end
            ui = {}
            o:RegistUIBind(ui)
            o.isPage = true", proxy);
        // Waking fires awake and enable, and the first frame fires start and update. late never
        // appears because closeLateUpdate is set.
        go.SetActive(true);
        EngineLoop.RunFrame();
        button.onClick.Invoke();
        // Pause and quit reach the static OnApplicationEvent with a value of 1.
        EngineLoop.Pause(true);
        EngineLoop.Quit();
        // With isPage set, PlayPageAni(1) plays the Close animation.
        Assert.Equal(true, Lua("return o.Owner == ui and ui.title ~= nil and ui.ok ~= nil and o:PlayPageAni(1)", proxy));
        Assert.True(TestGame.Logged("Play Close"));
        Lua("o:StopPageAni()", proxy);
        Assert.False(go.GetComponent<Animator>().enabled);
        UnityEngine.Object.Destroy(go);
        // Destroy runs disable, then destroy. The static hook is cleared because it would outlive
        // this proxy.
        Assert.Equal("awake,enable,start,update,ok1,pause1,quit1,disable,destroy,", TestGame.Lua("LuaProxy.OnApplicationEvent = nil; return s"));
    }

    [Fact]
    public void LuaProxyIgnoresAClickTooSoonAndDropsARemovedHandler()
    {
        TestGame.Start();
        var go = Make(typeof(LuaProxy));
        go.SetActive(true);
        var proxy = go.GetComponent<LuaProxy>();
        var button = new GameObject("ok").AddComponent<Button>();
        proxy.fields = new[] { new LuaProxy.LuaField { name = "ok", obj = button } };
        // {'+=', f} adds an update handler and {'-=', f} removes it. Clicks within
        // avoidMillisecond of the last one are dropped only while isAvoidClickTwice is set.
        Lua(@"n, u = 0, 0
            f = function() u = u + 1 end
            o.OnUpdate = {'+=', f}
            o.OnEvented = function() n = n + 1 end
            o.isAvoidClickTwice = true; o.avoidMillisecond = 60000
            o:RegistUIBind({})", proxy);
        button.onClick.Invoke();
        button.onClick.Invoke();
        // The second click within 60 s is ignored.
        Assert.Equal(1L, TestGame.Lua("return n"));
        Lua("o.avoidMillisecond = 0", proxy);
        button.onClick.Invoke();
        Lua("o.isAvoidClickTwice = false; o.avoidMillisecond = 60000", proxy);
        button.onClick.Invoke();
        // A zero window, and then turning the check off, each let a click through, for 3 in all.
        Assert.Equal(3L, TestGame.Lua("return n"));
        EngineLoop.RunFrame();
        Lua("o.OnUpdate = {'-=', f}", proxy);
        EngineLoop.RunFrame();
        // f ran on the first frame only, because it was removed before the second.
        Assert.Equal(1L, TestGame.Lua("return u"));
    }
}

/*
 * Checks view components that run over engine frames: TextMeshProUtils tweens, the SpineUI and
 * Spine3D completion handlers, and SnapScroll paging. RunFrame(dt) advances time by dt, so
 * progress is checked at exact steps. The SnapScroll tests share fields: Scroll builds a fresh
 * view and records page changes in changed and scroll ends in ends. Drag imitates a drag between
 * the start and end events.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Drarario;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Assert = Xunit.Assert;

public class ViewTests
{
    [Fact]
    public void TextMeshProUtilsSetsTextMovesAndFades()
    {
        TestGame.Start();
        var go = new GameObject("Label");
        var text = go.AddComponent<TextMeshProUGUI>();
        var utils = go.AddComponent<TextMeshProUtils>();
        utils.SetText("one\ntwo");
        Assert.Equal("one\ntwo", text.text);

        bool moved = false, faded = false;
        utils.AnchorY(100, 0.5f, Ease.Linear, () => moved = true);
        utils.Fade(0, 0.5f, () => faded = true);
        EngineLoop.RunFrame(0.5f);
        // After 0.5 s both tweens are done: y is 100, alpha is 0, and both callbacks ran.
        Assert.Equal((100f, 0f, true, true), (text.rectTransform.anchoredPosition.y, text.color.a, moved, faded));
    }

    [Fact]
    public void TextMeshProUtilsWithoutTextDoesNothing()
    {
        TestGame.Start();
        // The object has no TextMeshProUGUI, so no call has any effect and no callback runs.
        var utils = new GameObject("Empty").AddComponent<TextMeshProUtils>();
        bool called = false;
        utils.SetText("x");
        utils.AnchorY(100, 0.1f, Ease.Linear, () => called = true);
        utils.Fade(0, 0.1f, () => called = true);
        EngineLoop.Run(0.5f);
        Assert.False(called);
    }

    [Fact]
    public void SpineUIPlaysStopsAndKeepsOneCompleteHandler()
    {
        TestGame.Start();
        var go = new GameObject("Hero");
        var state = go.AddComponent<SkeletonGraphic>().AnimationState;
        state.Durations["idle"] = 1f;
        state.Durations["attack"] = 0.5f;
        var spine = go.AddComponent<SpineUI>();
        spine.Play("idle", true);
        // Play puts the animation on track 0 with its loop flag.
        Assert.True(state.GetCurrent(0) is { AnimationName: "idle", Loop: true });
        spine.Stop();
        Assert.Null(state.GetCurrent(0));

        int first = 0, last = 0;
        // The second PlayWhenComplete replaces the first. Only last runs, once, when the 0.5 s
        // attack ends, and later frames don't call it again.
        spine.PlayWhenComplete("attack", () => first++);
        spine.PlayWhenComplete("attack", () => last++);
        Assert.True(state.GetCurrent(0) is { AnimationName: "attack", Loop: false });
        EngineLoop.RunFrame(0.25f);
        Assert.Equal(0, last);
        EngineLoop.RunFrame(0.25f);
        EngineLoop.RunFrame(0.5f);
        Assert.Equal((0, 1), (first, last));

        spine.Play("idle", true);
        // On a looping idle the handler fires at each 1 s loop end: 1 + 10 + 10 = 21.
        spine.PlayOnComplete(() => last += 10);
        EngineLoop.RunFrame(1f);
        EngineLoop.RunFrame(1f);
        Assert.Equal((0, 21), (first, last));
    }

    [Fact]
    public void Spine3DPlaysStopsAndKeepsTheLastHandler()
    {
        TestGame.Start();
        var go = new GameObject("Monster");
        var state = go.AddComponent<SkeletonAnimation>().AnimationState;
        state.Durations["walk"] = 0.5f;
        var spine = go.AddComponent<Spine3D>();
        spine.Play("walk", true);
        Assert.True(state.GetCurrent(0) is { AnimationName: "walk", Loop: true });
        int a = 0, b = 0;
        // Only the last handler is kept: b counts two 0.5 s loop ends, and nothing fires after
        // Stop.
        spine.PlayOnComplete(() => a++);
        spine.PlayOnComplete(() => b++);
        EngineLoop.RunFrame(0.5f);
        EngineLoop.RunFrame(0.5f);
        spine.Stop();
        Assert.Null(state.GetCurrent(0));
        EngineLoop.RunFrame(0.5f);
        Assert.Equal((0, 2), (a, b));
    }

    readonly List<int> changed = new List<int>();
    int ends;
    RectTransform content;

    /// <summary>An 800 wide view over 7 pages of 300 + 20 spacing in a 2000 wide content, speed 480.</summary>
    SnapScroll Scroll(SnapScrollType type)
    {
        TestGame.Start();
        var view = new GameObject("Scroll");
        view.AddComponent<RectTransform>().sizeDelta = new Vector2(800, 400);
        var grid = new GameObject("Grid").AddComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(300, 400);
        grid.spacing = new Vector2(20, 0);
        // Pages sit at a 320 stride, so page i is at x = -320 i. The content end lets x go down to
        // -(2000 - 800) = -1200.
        for (int i = 0; i < 7; i++) new GameObject("Page" + i).transform.SetParent(grid.transform);
        content = grid.gameObject.AddComponent<RectTransform>();
        content.sizeDelta = new Vector2(2000, 400);
        view.SetActive(false);
        var scroll = view.AddComponent<SnapScroll>();
        scroll.type = type;
        scroll.girdLayout = grid;
        scroll.content = content;
        scroll.scrollRect = view.AddComponent<ScrollRect>();
        scroll.speed = 480;
        scroll.normalizeSpeed = 0.25f;
        scroll.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 0.8f), new Keyframe(1, 1));
        scroll.onValueChanged.AddListener(changed.Add);
        scroll.onScrollEnd = () => ends++;
        view.SetActive(true);
        EngineLoop.RunFrame(0.1f);
        return scroll;
    }

    /// <summary>A drag by dx: the ScrollRect moves the content with the pointer.</summary>
    void Drag(SnapScroll scroll, float dx)
    {
        // The content is shifted by hand between the start and end events, and press and release
        // are dx apart.
        scroll.OnDragStart(new PointerEventData());
        content.anchoredPosition = new Vector2(content.anchoredPosition.x + dx, 0);
        scroll.OnDragEnd(new PointerEventData { pressPosition = new Vector2(500, 0), position = new Vector2(500 + dx, 0) });
    }

    float X => content.anchoredPosition.x;
    string Changed => string.Join(",", changed);

    [Fact]
    public void SnapScrollDragMovesOnePageAlongTheCurve()
    {
        var scroll = Scroll(SnapScrollType.Snap);
        Drag(scroll, -200);
        // A 200 drag to the left selects page 1 at once and fires the change with 1.
        Assert.Equal((1, "1"), (scroll.CurIndex, Changed));
        EngineLoop.RunFrame(0.125f);
        // The remaining 120 at speed 480 takes 0.25 s. At half time the curve gives 0.8, so x =
        // -200 - 96 = -296.
        Assert.Equal(-296f, X, 3);
        EngineLoop.RunFrame(0.125f);
        // At full time it lands on -320 and reports one scroll end.
        Assert.Equal((-320f, 1), (X, ends));
    }

    [Fact]
    public void SnapScrollShortDragSpringsBack()
    {
        var scroll = Scroll(SnapScrollType.Snap);
        // A 60 drag is too short to change page and springs back toward 0. A further 40 drag also
        // settles at 0 with no change or end event.
        Drag(scroll, -60);
        EngineLoop.RunFrame(0.125f);
        Assert.InRange(X, -59f, -1f);
        Drag(scroll, -40);
        EngineLoop.Run(0.5f);
        Assert.Equal((0f, 0, 0), (X, scroll.CurIndex, changed.Count + ends));
    }

    [Fact]
    public void SnapScrollHoldsTheTargetAtTheContentsEnd()
    {
        var scroll = Scroll(SnapScrollType.Snap);
        // Page 3 is at -960. Page 4 would need -1280, past the -1200 limit, so x stops at -1200
        // while the index becomes 4.
        scroll.ScrollToIndex(3, false);
        Drag(scroll, -200);
        EngineLoop.Run(0.5f);
        Assert.Equal((-1200f, 4), (X, scroll.CurIndex));
    }

    [Fact]
    public void SnapScrollDropsADragPastEitherEnd()
    {
        var scroll = Scroll(SnapScrollType.Snap);
        // Dragging right from page 0, or left from page 6, is dropped. The "6" and the one end
        // come from the jump itself.
        Drag(scroll, 250);
        EngineLoop.Run(0.5f);
        Assert.Equal((0, 0, 0), (scroll.CurIndex, changed.Count, ends));
        scroll.ScrollToIndex(6, false);
        Drag(scroll, -250);
        EngineLoop.Run(0.5f);
        Assert.Equal((6, "6", 1), (scroll.CurIndex, Changed, ends));
    }

    [Fact]
    public void SnapScrollToIndexJumpsOrTweensFromTheNeighbouringPage()
    {
        var scroll = Scroll(SnapScrollType.Snap);
        // 9 is past the seven pages and does nothing. 2 jumps to -640, fires change 2 and one end.
        scroll.ScrollToIndex(9, false);
        scroll.ScrollToIndex(2, false);
        Assert.Equal((-640f, "2", 1), (X, Changed, ends));
        // An animated jump first places the content on the neighbouring page 5 at -1600, then
        // tweens to -1920, adding a second end.
        scroll.ScrollToIndex(6, true);
        Assert.Equal((-1600f, 6, 1), (X, changed[^1], ends));
        EngineLoop.Run(0.7f);
        Assert.Equal((-1920f, 2), (X, ends));
        // Going to 0 animated starts from neighbour 1 at -320.
        scroll.ScrollToIndex(0, true);
        Assert.Equal(-320f, X);
    }

    [Fact]
    public void CommonScrollToPositionClampsAndEases()
    {
        var scroll = Scroll(SnapScrollType.Common);
        // 1.5 is clamped to 1. At 0.2 s the curve's 0.8 point is reached, and by 0.4 s it is at 1
        // with one end event.
        scroll.ScrollToPosition(1.5f, true);
        EngineLoop.RunFrame(0.2f);
        Assert.Equal(0.8f, scroll.scrollRect.horizontalNormalizedPosition, 3);
        EngineLoop.RunFrame(0.2f);
        Assert.Equal((1f, 1), (scroll.scrollRect.horizontalNormalizedPosition, ends));
        // -1 clamps to 0, and without animation it lands on the next frame with a second end.
        scroll.ScrollToPosition(-1, false);
        EngineLoop.RunFrame(0.1f);
        Assert.Equal((0f, 2), (scroll.scrollRect.horizontalNormalizedPosition, ends));
    }
}

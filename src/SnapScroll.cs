/*
 * Animates a ScrollRect in one of two modes set by type. In Snap mode, a drag end or ScrollToIndex
 * picks a page index, and UpdateSnap tweens content.anchoredPosition along curve from startPos to
 * targetPos. A drag shorter than minOffset springs back instead. In Common mode, ScrollToPosition
 * sets a target and UpdateCommon tweens horizontalNormalizedPosition. Both modes share time,
 * totalDuration and done, and page or position tweens call onScrollEnd when they finish.
 */
using System;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SnapScroll : MonoBehaviour {
    [Serializable]
    public class SnapperEvent : UnityEngine.Events.UnityEvent<int>
    {
    }

    public AnimationCurve curve;
    [Range(100, 3000)]
    public float speed = 100f;
    [Range(0.01f, 1f)]
    public float normalizeSpeed = 0.01f;
    public SnapScrollType type;
    public GridLayoutGroup girdLayout;
    public RectTransform content;
    public float minOffset = 200f;
    public ScrollRect scrollRect;
    public Action onScrollEnd;

    public SnapperEvent onValueChanged = new SnapperEvent();


    /// <summary>
    /// Valid indices run from 0 to allChildCount-1. The count comes from SetChildCount, or from the
    /// grid's child count if it is still 0 in Start.
    /// </summary>
    private int allChildCount;
    private int curIndex;
    private float cellWidth;
    /// <summary>
    /// done is false while a page tween runs, and elasticOffset is nonzero while a spring-back
    /// runs. Both drag handlers ignore input while either is active.
    /// </summary>
    private bool done = true;
    private Vector2 targetPos;
    private Vector2 startPos;
    private float startNormal;
    private float targetNormal;
    private float totalDuration;
    private float time;
    private float elasticOffset;

    public int CurIndex {
        get { return curIndex; }
    }


    private void Awake() {
        if (type == SnapScrollType.Common) return;
        // One page is a cell plus its spacing, for example 300 + 20 = 320 units. Common mode
        // returns before this line, so cellWidth stays 0.
        cellWidth = girdLayout.cellSize.x + girdLayout.spacing.x;
        startPos = content.anchoredPosition;
        targetPos = startPos;
    }

    private void Start() {
        if (allChildCount == 0) allChildCount = girdLayout.transform.childCount;
    }

    public void SetChildCount(int num) {
        allChildCount = num;
    }

    //drag start    
    [DoNotToLua]
    public void OnDragStart(BaseEventData data) {
        if (done == false || elasticOffset != 0) return;
        startPos = content.anchoredPosition;
        targetPos = startPos;
    }

    [DoNotToLua]
    public void OnDragEnd(BaseEventData data) {
        if (done == false || elasticOffset != 0) return;
        PointerEventData pData = data as PointerEventData;
        // Screen distance from press to release. A rightward drag is positive and moves to the
        // previous index.
        var offsetX = pData.position.x - pData.pressPosition.x;

        if (Math.Abs(offsetX) < minOffset) {
            //elastic
            elasticOffset = Math.Abs(content.anchoredPosition.x - targetPos.x);
            totalDuration = elasticOffset / speed * 3;
            targetPos = startPos;
            startPos = content.anchoredPosition;
            time = 0;
            return;
        }

        var index = curIndex;
        if (offsetX > 0) {
            index--;
        } else {
            index++;
        }

        if (index < 0 || index > allChildCount - 1) {
            //over index
            return;
        }

        float offset = index * cellWidth;
        curIndex = index;
        // max is the viewport's sizeDelta.x minus the content's, so the last pages clamp to the
        // content's end. With a viewport of 1000 and content of 3000, max is -2000; index 7 at 320
        // per page gives offset 2240, which clamps to x -2000.
        var max = scrollRect.transform.GetComponent<RectTransform>().sizeDelta.x - content.sizeDelta.x;
        if (-offset < max) {
            offset = -max;
        }

        targetPos = new Vector2(-offset, 0);
        startPos = content.anchoredPosition;
        // Page tweens last distance over speed, so 320 units at speed 100 take 3.2 s.
        totalDuration = Math.Abs(targetPos.x - startPos.x) / speed;
        scrollRect.velocity = Vector2.zero;
        time = 0;
        done = false;

        if (onValueChanged != null) {
            onValueChanged.Invoke(curIndex);
        }
    }

    private void UpdateSnap() {
        if (type != SnapScrollType.Snap) return;
        if (done && elasticOffset == 0) return;
        if (done == false) {
            time += Time.deltaTime;
            // curve maps the elapsed fraction to a lerp weight, and once time reaches
            // totalDuration the content is placed exactly on targetPos.
            var x = curve.Evaluate(time / totalDuration);
            content.anchoredPosition = Vector2.Lerp(startPos, targetPos, x);
            if (time >= totalDuration) {
                content.anchoredPosition = targetPos;
                startPos = targetPos;
                scrollRect.velocity = Vector2.zero;
                done = true;
                if (onScrollEnd != null) {
                    onScrollEnd.Invoke();
                }
            }
        }

        if (elasticOffset != 0) {
            time += Time.deltaTime;
            var x = curve.Evaluate(time / totalDuration);
            content.anchoredPosition = Vector2.Lerp(startPos, targetPos, x);
            if (time >= totalDuration) {
                content.anchoredPosition = targetPos;
                startPos = targetPos;
                scrollRect.velocity = Vector2.zero;
                elasticOffset = 0;
            }
        }
    }


    private void Update() {
        UpdateSnap();
        UpdateCommon();
    }

    public void ScrollToIndex(int index, bool isAni) {
        if (index < 0 || index > allChildCount - 1) return;
        if (isAni) {
            // An animated jump first places the content one page before the target and then tweens
            // only that last page. Going from index 0 to 5, it jumps to page 4 and tweens to page
            // 5 in cellWidth/speed seconds.
            if (index - 1 > CurIndex) {
                curIndex = index - 1;
            }

            if (index + 1 < CurIndex) {
                curIndex = index + 1;
            }

            content.anchoredPosition = new Vector2(-curIndex * cellWidth, 0);
            float offset = index * cellWidth;
            curIndex = index;
            targetPos = new Vector2(-offset, 0);
            startPos = content.anchoredPosition;
            totalDuration = cellWidth / speed;
            scrollRect.velocity = Vector2.zero;
            time = 0;
            done = false;
        } else {
            // Without animation, the index and position change at once, and onScrollEnd fires
            // before onValueChanged.
            curIndex = index;
            content.anchoredPosition = new Vector2(-curIndex * cellWidth, 0);
            if (onScrollEnd != null) {
                onScrollEnd.Invoke();
            }
        }

        if (onValueChanged != null) {
            onValueChanged.Invoke(curIndex);
        }
    }

    private void UpdateCommon() {
        if (type != SnapScrollType.Common) return;
        if (done) return;
        time += Time.deltaTime;
        var x = curve.Evaluate(time / totalDuration);
        scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startNormal, targetNormal, x);
        if (time >= totalDuration) {
            scrollRect.horizontalNormalizedPosition = targetNormal;
            done = true;
            if (onScrollEnd != null) {
                onScrollEnd.Invoke();
            }
        }
    }

    public void ScrollToPosition(float nomalized, bool isAnimation) {
        startNormal = scrollRect.horizontalNormalizedPosition;
        targetNormal = nomalized;
        targetNormal = Mathf.Clamp(nomalized, 0, 1);
        done = false;
        time = 0;
        if (isAnimation) {
            // Duration does not depend on distance: normalizeSpeed 0.01 gives 10 s and 1 gives 0.1
            // s. With a duration of 0, the next UpdateCommon in Common mode jumps to the target
            // and fires onScrollEnd.
            totalDuration = 0.1f / normalizeSpeed;
        } else {
            totalDuration = 0f;
        }
    }
}

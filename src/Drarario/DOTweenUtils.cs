using System;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Drarario
{
    /// <summary>
    /// The tweens the views start, through DOTween. Each calls its callback, when one is given, as
    /// the tween ends.
    /// </summary>
    public static class DOTweenUtils
    {
        public static void AnchorY(RectTransform target, float endValue, float duration, Ease easeType, Action finishCallback)
        {
            target.DOAnchorPosY(endValue, duration).SetEase(easeType).OnComplete(() => { if (finishCallback != null) finishCallback(); });
        }

        public static void TextFade3(TextMeshProUGUI text, float endValue, float duration, Action finishCallback)
        {
            text.DOFade(endValue, duration).OnComplete(() => { if (finishCallback != null) finishCallback(); });
        }
    }
}

// Stand-in for DOTween (DG.Tweening): float tweens with an ease and a completion callback, moved on
// each frame by a hidden runner object, and the shortcut calls the game makes (anchored Y, text fade).
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad }

    public delegate void TweenCallback();

    public class Tweener
    {
        readonly float start, end, duration;
        readonly Action<float> set;
        float elapsed;
        Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;

        internal Tweener(float start, float end, float duration, Action<float> set)
        {
            this.start = start; this.end = end; this.duration = duration; this.set = set;
            TweenRunner.Add(this);
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }

        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>Moves on by dt; true once the end value is set.</summary>
        internal bool Step(float dt)
        {
            elapsed += dt;
            float t = duration > 0 ? Math.Min(1f, elapsed / duration) : 1f;
            set(start + (end - start) * Eased(t));
            return t >= 1f;
        }

        float Eased(float t) => ease == Ease.OutQuad ? t * (2 - t) : t;
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            new Tweener(target.anchoredPosition.y, endValue, duration, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y));

        public static Tweener DOFade(this TextMeshProUGUI target, float endValue, float duration) =>
            new Tweener(target.alpha, endValue, duration, a => target.alpha = a);
    }

    /// <summary>DOTween's hidden object: made with the first tween (again after the scene is cleared), it moves every tween on in its Update.</summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        static readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (!instance) instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            tweens.Add(tween);
        }

        void Update()
        {
            foreach (var tween in tweens.ToList())
                if (tween.Step(Time.deltaTime))
                {
                    tweens.Remove(tween);
                    EngineLoop.Guard(() => tween.onComplete?.Invoke());
                }
        }

        void OnDestroy() => tweens.Clear();
    }
}

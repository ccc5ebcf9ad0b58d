// Stand-in for the DOTween plug-in (DG.Tweening): linear tweens advanced each frame by
// Time.deltaTime from a behaviour on a kept "[DOTween]" GameObject, each ending on its end value.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static DOTweenComponent runner;

        public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float from = 0;
            // The progress is applied linearly, with no ease, while DOTween eases with
            // Ease.OutQuad by default.
            return new Tween(duration, () => from = getter(), p => setter(p < 1 ? from + (endValue - from) * p : endValue));
        }

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween tween)
        {
            if (runner == null)
            {
                GameObject o = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(o);
                runner = o.AddComponent<DOTweenComponent>();
            }
            runner.tweens.Add(tween);
        }

        internal static void Remove(Tween tween) => runner.tweens.Remove(tween);
    }

    public class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (Tween t in tweens.ToList())
            {
                if (!t.Advance(Time.deltaTime)) tweens.Remove(t);
            }
        }
    }

    public class Tween
    {
        readonly float duration;
        readonly Action begin;
        readonly Action<float> apply;
        float elapsed;
        bool begun;

        internal Tween(float duration, Action begin, Action<float> apply)
        {
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            DOTween.Add(this);
        }

        // Applies the progress after dt more seconds; false once the tween has ended.
        internal virtual bool Advance(float dt)
        {
            if (!begun)
            {
                begun = true;
                begin();
            }
            elapsed += dt;
            apply(Math.Min(elapsed / duration, 1f));
            return elapsed < duration;
        }
    }

    // Appended tweens play one after another.
    public class Sequence : Tween
    {
        readonly Queue<Tween> queue = new Queue<Tween>();

        internal Sequence() : base(0, null, null) { }

        public Sequence Append(Tween tween)
        {
            DOTween.Remove(tween);
            queue.Enqueue(tween);
            return this;
        }

        internal override bool Advance(float dt)
        {
            // Time left over when a tween ends is dropped, and the next tween starts on the
            // following frame, unlike a DOTween sequence, which runs on one continuous timeline.
            if (queue.Count > 0 && !queue.Peek().Advance(dt)) queue.Dequeue();
            return queue.Count > 0;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return new Tween(duration, () => from = target.localScale,
                p => target.localScale = p < 1 ? from * (1 - p) + endValue * p : endValue);
        }

        // The scale swings vibrato times around where it began, and ends there.
        public static Tween DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            // The randomness argument is ignored, so every shake is the same fixed sine, while
            // DOTween randomises the shake.
            Vector3 from = default;
            return new Tween(duration, () => from = target.localScale, p =>
            {
                float swing = p < 1 ? strength * (float)Math.Sin(p * vibrato * Math.PI) * (fadeOut ? 1 - p : 1) : 0;
                target.localScale = from + new Vector3(swing, swing, swing);
            });
        }
    }
}

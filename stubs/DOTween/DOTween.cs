// Stand-in for DOTween (DG.Tweening): the transform tweens the game starts. Each moves its value to
// the end over the duration in the engine's frame loop, on scaled time and linearly; the ease is
// kept but not applied. A shake leaves the position where it is.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear
    }

    public class Tweener
    {
        static readonly List<Tweener> running = new List<Tweener>();
        static readonly Action<float> hook = Advance;

        readonly Transform target;
        readonly Action<float> apply;
        readonly float duration;
        float elapsed;
        Ease ease;
        int loops = 1;

        internal Tweener(Transform target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
            if (!Engine.frameHooks.Contains(hook)) Engine.frameHooks.Add(hook);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetLoops(int loops)
        {
            this.loops = loops;
            return this;
        }

        static void Advance(float deltaTime)
        {
            foreach (Tweener t in running.ToArray())
            {
                if (!t.target) { running.Remove(t); continue; }
                t.elapsed += deltaTime;
                float k = t.duration <= 0 ? 1 : Mathf.Clamp(t.elapsed / t.duration, 0, 1);
                t.apply?.Invoke(k);
                // Unlike DOTween, where SetLoops(-1) restarts the tween endlessly, a negative
                // count here holds the end value and keeps the tween running. Any count of 0 or
                // more plays the tween once.
                if (k >= 1 && t.loops >= 0) running.Remove(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.x;
            return new Tweener(target, duration, k => target.localPosition = new Vector3(Mathf.Lerp(start, endValue, k), target.localPosition.y, target.localPosition.z));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.y;
            return new Tweener(target, duration, k => target.localPosition = new Vector3(target.localPosition.x, Mathf.Lerp(start, endValue, k), target.localPosition.z));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return new Tweener(target, duration, k => target.localScale = Vector3.Lerp(start, endValue, k));
        }

        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato) => new Tweener(target, duration, null);
    }
}

// Stand-in for the DOTween tweening library (namespace DG.Tweening): DOTween.Init, Tween with the
// chained SetEase/SetDelay/SetSpeedBased/OnComplete, and the DO… shortcuts the scripts call.
// Tweens run on the engine's frame loop (UnityEngine.Host.Tick, scaled time): after its delay a
// tween reads its start value and moves to the target over its duration, linearly (the ease is
// kept but not applied); a zero duration with no delay applies at once, in the DO… call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { ErrorsOnly }

    public enum Ease { InQuad, InOutQuad, InQuint, InOutQuint, InExpo, OutBounce, OutElastic, InElastic }

    public delegate void TweenCallback();

    public struct Color2
    {
        public Color ca, cb;
        public Color2(Color ca, Color cb) { this.ca = ca; this.cb = cb; }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();

        static DOTween()
        {
            Host.Tick += dt => { foreach (var t in running.ToArray()) if (t.Step(dt)) running.Remove(t); };
        }

        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        // begin reads the start value when the tween starts and returns how to set the value at
        // progress 0..1 and the distance to go (for speed-based tweens).
        internal static Tween Add(float duration, Func<(Action<float> apply, float distance)> begin)
        {
            var t = new Tween { duration = duration, begin = begin };
            running.Add(t);
            if (duration <= 0) { t.Start(); t.apply(1); }
            return t;
        }
    }

    public class Tween
    {
        internal float duration, delay, waited, elapsed;
        internal bool started, speedBased, ticked;
        internal Func<(Action<float> apply, float distance)> begin;
        internal Action<float> apply;
        TweenCallback onComplete;

        internal void Start()
        {
            started = true;
            var (a, distance) = begin();
            apply = a;
            if (speedBased && duration > 0) duration = distance / duration;
        }

        // One frame; true once the tween has ended.
        internal bool Step(float dt)
        {
            bool appliedInCall = started && !ticked;
            ticked = true;
            if (!started)
            {
                waited += dt;
                if (waited < delay) return false;
                dt = waited - delay;
                Start();
            }
            elapsed += dt;
            float k = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            if (!appliedInCall) apply(k);
            if (k < 1) return false;
            onComplete?.Invoke();
            return true;
        }

        public Tween SetEase(Ease e) => this;
        public Tween SetSpeedBased(bool isSpeedBased = true) { speedBased = isSpeedBased; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        // A zero-duration tween already applied in its DO… call waits for its delay instead.
        public Tween SetDelay(float seconds)
        {
            delay = seconds;
            if (seconds > 0 && started && !ticked) { apply(0); started = false; }
            return this;
        }
    }
}

// Replacement for the DOTween package (DG.Tweening), written from its callers: linear tweens that
// advance each frame from a runner object the replacement creates itself.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public enum RotateMode { LocalAxisAdd }

    public enum LoopType { Restart, Incremental }

    public class Tween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static TweenRunner runner;

        internal readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action<float> apply;
        internal bool playing = true;
        int loops = 1;
        LoopType loopType;
        float position;

        // apply places the target at a time measured from the tween's start (from the loop's start for
        // Restart loops).
        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            tweens.Add(this);
            if (runner == null)
                runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
        }

        public bool IsPlaying() => playing;

        public float Duration(bool includeLoops = true) => !includeLoops ? duration : loops < 0 ? float.PositiveInfinity : duration * loops;

        // Setting it applies the tween at that time at once, paused or not.
        public float fullPosition
        {
            get => position;
            set
            {
                position = Mathf.Clamp(value, 0f, Duration());
                apply(loopType == LoopType.Restart && position > duration ? position % duration : position);
            }
        }

        public Tween SetEase(Ease ease) => this;

        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        internal static void StepAll(float deltaTime)
        {
            tweens.RemoveAll(tween => tween.target == null);
            foreach (Tween tween in tweens.Where(tween => tween.playing).ToList())
            {
                tween.fullPosition += deltaTime;
                tween.playing = tween.position < tween.Duration();
            }
        }
    }

    class TweenRunner : MonoBehaviour
    {
        void Update() => Tween.StepAll(Time.deltaTime);
    }

    public static class TweenShortcuts
    {
        // LocalAxisAdd: adds endValue to the local Euler angles over each loop of duration.
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 start = target.localEulerAngles;
            return new Tween(target, duration, time => target.localEulerAngles = start + endValue * (time / duration));
        }
    }
}

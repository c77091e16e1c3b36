// Stand-in for DOTween (DG.Tweening): Tween, Tweener, TweenCallback, Ease, LoopType and the frame runner. Tweens run on
// the engine stand-in's frame step (TweenRunner.Step, between Update and LateUpdate); a tween whose target is a
// destroyed Unity object is killed, as in DOTween's safe mode.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Each TweenerCore adds itself to TweenRunner when it is built, and each frame step advances
    /// every active tween by scaled or unscaled time: first through its delay, then it reads its
    /// start value once, fires onStart, and applies eased progress for the current loop, reversing
    /// odd loops under Yoyo. It then fires update, step-complete and complete callbacks, and an
    /// auto-killed tween leaves the list at the end of that step. Kill, complete, play, pause and
    /// restart each return at once on an inactive tween, so any call after a kill does nothing.
    /// </summary>
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        public TweenCallback onPlay;
        public TweenCallback onPause;
        public TweenCallback onUpdate;
        public TweenCallback onStepComplete;
        public TweenCallback onComplete;
        public TweenCallback onKill;
        internal TweenCallback onStart;

        public object target;
        public object id;
        public float timeScale = 1f;

        internal float delay;
        internal float duration;
        internal Ease easeType = Ease.OutQuad;
        internal float easeOvershootOrAmplitude = 1.70158f;
        internal float easePeriod;
        internal bool isIndependentUpdate;
        internal bool autoKill = true;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;

        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        private bool mStarted;
        private float mElapsedDelay;
        private float mPosition;
        private int mCompletedLoops;

        /// <summary>Reads the start value (once, when the delay is over).</summary>
        internal abstract void Startup();

        /// <summary>Sets the target to the value at the given eased progress (0 = start, 1 = end).</summary>
        internal abstract void Apply(float easedProgress);

        private void ApplyAt(float progress, int loopIndex)
        {
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1)
            {
                progress = 1f - progress;
            }
            Apply(EaseManager.Evaluate(easeType, progress, easeOvershootOrAmplitude, easePeriod));
        }

        internal void Advance(float dt)
        {
            if (!active || !isPlaying)
            {
                return;
            }
            dt *= timeScale;
            if (mElapsedDelay < delay)
            {
                mElapsedDelay += dt;
                if (mElapsedDelay < delay)
                {
                    return;
                }
                dt = mElapsedDelay - delay;
                mElapsedDelay = delay;
            }
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            if (!mStarted)
            {
                mStarted = true;
                onStart?.Invoke();
                if (!active)
                {
                    return;
                }
            }
            mPosition += dt;
            int loopsDone = duration <= 0f ? int.MaxValue : (int)(mPosition / duration);
            bool finished = loops != -1 && loopsDone >= loops;
            int loopIndex = finished ? loops - 1 : loopsDone;
            float progress = finished ? 1f : (mPosition - loopsDone * duration) / duration;
            ApplyAt(progress, loopIndex);
            onUpdate?.Invoke();
            if (!active)
            {
                return;
            }
            int nowCompleted = finished ? loops : loopsDone;
            if (nowCompleted > mCompletedLoops)
            {
                mCompletedLoops = nowCompleted;
                onStepComplete?.Invoke();
            }
            if (finished && active)
            {
                Finish();
            }
        }

        private void Finish()
        {
            isComplete = true;
            isPlaying = false;
            onComplete?.Invoke();
            if (autoKill)
            {
                DoKill();
            }
        }

        internal void DoComplete()
        {
            if (!active || isComplete || loops == -1)
            {
                return;
            }
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            mElapsedDelay = delay;
            mPosition = duration * loops;
            mCompletedLoops = loops;
            ApplyAt(1f, loops - 1);
            onUpdate?.Invoke();
            Finish();
        }

        internal void DoKill()
        {
            if (!active)
            {
                return;
            }
            active = false;
            isPlaying = false;
            onKill?.Invoke();
        }

        internal void DoPlay()
        {
            if (!active || isComplete || isPlaying)
            {
                return;
            }
            isPlaying = true;
            onPlay?.Invoke();
        }

        internal void DoPause()
        {
            if (!active || !isPlaying)
            {
                return;
            }
            isPlaying = false;
            onPause?.Invoke();
        }

        internal void DoRestart(bool includeDelay)
        {
            if (!active)
            {
                return;
            }
            mElapsedDelay = includeDelay ? 0f : delay;
            mPosition = 0f;
            mCompletedLoops = 0;
            isComplete = false;
            if (startupDone)
            {
                ApplyAt(0f, 0);
            }
            DoPlay();
        }
    }

    public abstract class Tweener : Tween
    {
        /// <summary>Makes the tween run from the given end value back to the current one (DOTween's From()).</summary>
        internal abstract void SetFrom();
    }

    internal sealed class TweenerCore<T> : Tweener
    {
        private readonly Func<T> mGetter;
        private readonly Action<T> mSetter;
        private readonly Func<T, T, float, T> mLerp;
        private T mStartValue;
        private T mEndValue;
        private bool mIsFrom;

        internal TweenerCore(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.target = target;
            mGetter = getter;
            mSetter = setter;
            mEndValue = endValue;
            mLerp = lerp;
            this.duration = duration;
            TweenRunner.Add(this);
        }

        internal override void Startup()
        {
            if (!mIsFrom)
            {
                mStartValue = mGetter();
            }
        }

        internal override void Apply(float easedProgress)
        {
            mSetter(mLerp(mStartValue, mEndValue, easedProgress));
        }

        internal override void SetFrom()
        {
            mIsFrom = true;
            mStartValue = mEndValue;
            mEndValue = mGetter();
            mSetter(mStartValue);
        }
    }

    /// <summary>The engine stand-in's frame step drives this.</summary>
    internal static class TweenRunner
    {
        private static readonly List<Tween> sTweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            sTweens.Add(tween);
        }

        internal static List<Tween> ActiveTweens()
        {
            return sTweens.FindAll(t => t.active);
        }

        internal static void Step(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween tween in sTweens.ToArray())
            {
                if (!tween.active)
                {
                    continue;
                }
                if (tween.target is UnityEngine.Object unityObject && unityObject == null)
                {
                    tween.DoKill();
                    continue;
                }
                tween.Advance(tween.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
            }
            sTweens.RemoveAll(t => !t.active);
        }

        /// <summary>Drops every tween without callbacks (Host.Reset).</summary>
        internal static void Clear()
        {
            foreach (Tween tween in sTweens)
            {
                tween.active = false;
                tween.isPlaying = false;
            }
            sTweens.Clear();
        }
    }
}

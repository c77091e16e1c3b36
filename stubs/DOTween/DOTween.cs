// Stand-in for DOTween's static API and settings (DG.Tweening DOTween, TweenParams, TweenSettingsExtensions,
// TweenExtensions).
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float>(null, () => getter(), v => setter(v), endValue, duration, Lerp.Float);
        }

        /// <summary>Kills the tweens whose target or id is targetOrId; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween tween in TweenRunner.ActiveTweens())
            {
                if (Matches(tween, targetOrId))
                {
                    tween.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        public static int Play(object targetOrId)
        {
            int count = 0;
            foreach (Tween tween in TweenRunner.ActiveTweens())
            {
                if (Matches(tween, targetOrId) && !tween.isPlaying && !tween.isComplete)
                {
                    tween.DoPlay();
                    count++;
                }
            }
            return count;
        }

        public static int Pause(object targetOrId)
        {
            int count = 0;
            foreach (Tween tween in TweenRunner.ActiveTweens())
            {
                if (Matches(tween, targetOrId) && tween.isPlaying)
                {
                    tween.DoPause();
                    count++;
                }
            }
            return count;
        }

        public static int Restart(object targetOrId, bool includeDelay = true)
        {
            int count = 0;
            foreach (Tween tween in TweenRunner.ActiveTweens())
            {
                if (Matches(tween, targetOrId))
                {
                    tween.DoRestart(includeDelay);
                    count++;
                }
            }
            return count;
        }

        private static bool Matches(Tween tween, object targetOrId)
        {
            return targetOrId != null && (Equals(tween.target, targetOrId) || Equals(tween.id, targetOrId));
        }
    }

    public class TweenParams
    {
        internal object id;
        internal object target;
        internal bool autoKill = true;
        internal bool isIndependentUpdate;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal float delay;
        internal Ease easeType = Ease.Unset;
        internal float easeOvershootOrAmplitude = 1.70158f;
        internal float easePeriod;
        internal TweenCallback onStart;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;

        public TweenParams SetAutoKill(bool autoKillOnCompletion = true) { autoKill = autoKillOnCompletion; return this; }
        public TweenParams SetEase(Ease ease, float? overshootOrAmplitude = null, float? period = null)
        {
            easeType = ease;
            // Unlike DOTween, which falls back to its changeable
            // DOTween.defaultEaseOvershootOrAmplitude and defaultEasePeriod, this stub always
            // falls back to the fixed values 1.70158 and 0.
            easeOvershootOrAmplitude = overshootOrAmplitude ?? 1.70158f;
            easePeriod = period ?? 0f;
            return this;
        }
        public TweenParams SetUpdate(bool isIndependentUpdate) { this.isIndependentUpdate = isIndependentUpdate; return this; }
        public TweenParams SetDelay(float delay) { this.delay = delay; return this; }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// These setters check only for null. DOTween's also return without changing anything when
        /// the tween is no longer active, so here a killed tween still takes new settings.
        /// </summary>
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { if (t != null) { t.autoKill = autoKillOnCompletion; } return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { if (t != null) { t.id = id; } return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) { t.target = target; } return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null)
            {
                t.loops = loops < -1 ? -1 : (loops == 0 ? 1 : loops);
                t.loopType = loopType;
            }
            return t;
        }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) { t.easeType = ease; } return t; }
        /// <summary>true: the tween runs on unscaled time (ignores Time.timeScale).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) { t.isIndependentUpdate = isIndependentUpdate; } return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) { t.delay = delay; } return t; }
        public static T SetAs<T>(this T t, TweenParams tweenParams) where T : Tween
        {
            if (t == null || tweenParams == null) { return t; }
            t.id = tweenParams.id;
            if (tweenParams.target != null) { t.target = tweenParams.target; }
            t.autoKill = tweenParams.autoKill;
            t.isIndependentUpdate = tweenParams.isIndependentUpdate;
            t.loops = tweenParams.loops;
            t.loopType = tweenParams.loopType;
            t.delay = tweenParams.delay;
            if (tweenParams.easeType != Ease.Unset) { t.easeType = tweenParams.easeType; }
            t.easeOvershootOrAmplitude = tweenParams.easeOvershootOrAmplitude;
            t.easePeriod = tweenParams.easePeriod;
            t.onStart = tweenParams.onStart;
            t.onUpdate = tweenParams.onUpdate;
            t.onComplete = tweenParams.onComplete;
            t.onKill = tweenParams.onKill;
            return t;
        }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) { t.onStart = action; } return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) { t.onUpdate = action; } return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) { t.onComplete = action; } return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) { t.onKill = action; } return t; }
        /// <summary>The target jumps to the given end value at once and tweens back to where it was.</summary>
        public static T From<T>(this T t) where T : Tweener { if (t != null && !t.startupDone) { t.SetFrom(); t.startupDone = true; } return t; }
    }

    /// <summary>Control calls; on a null or killed tween they do nothing, as DOTween's do.</summary>
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) { return; }
            if (complete) { t.DoComplete(); }
            t.DoKill();
        }
        public static T Pause<T>(this T t) where T : Tween { if (t != null) { t.DoPause(); } return t; }
        public static T Play<T>(this T t) where T : Tween { if (t != null) { t.DoPlay(); } return t; }
        public static bool IsActive(this Tween t) { return t != null && t.active; }
    }
}

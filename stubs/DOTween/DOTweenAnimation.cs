// Stand-in for DOTween Pro's ABSAnimationComponent and DOTweenAnimation: a component whose serialized fields describe
// one tween (local move or fade), made in Awake when autoGenerate is on, and played, paused and
// restarted by target (its GameObject), as DOTween Pro does. With no target set, Fade takes the CanvasGroup on the
// object (else its Graphic); LocalMove takes the object's Transform.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG.Tweening
{
    public abstract class ABSAnimationComponent : MonoBehaviour
    {
        public bool hasOnStart;
        public bool hasOnUpdate;
        public bool hasOnComplete;
        public UnityEvent onStart = new UnityEvent();
        public UnityEvent onUpdate = new UnityEvent();
        public UnityEvent onComplete = new UnityEvent();

        [NonSerialized] public Tween tween;

        public abstract void DOPlay();

        public abstract void DOPause();

        public abstract void DORestart(bool fromHere = false);
    }

    public class DOTweenAnimation : ABSAnimationComponent
    {
        /// <summary>
        /// Only these kinds exist in this stub; DOTween Pro's DOTweenAnimation also offers world
        /// moves, rotations, scales, colors, text and more.
        /// </summary>
        public enum AnimationType { None, LocalMove, Fade }

        public float delay;
        public float duration = 1f;
        public Ease easeType = Ease.OutQuad;
        public LoopType loopType = LoopType.Restart;
        public int loops = 1;
        public string id = "";
        public bool isFrom;
        public bool isIndependentUpdate;
        public bool autoKill = true;
        public bool autoGenerate = true;
        public bool isActive = true;
        public bool isValid = true;
        public Component target;
        public AnimationType animationType;
        public bool autoPlay = true;
        public float endValueFloat;
        public Vector3 endValueV3;

        private void Awake()
        {
            if (!isActive || !isValid || !autoGenerate)
            {
                return;
            }
            CreateTween(false, autoPlay);
        }

        private void OnDestroy()
        {
            if (tween != null && tween.IsActive())
            {
                tween.Kill();
            }
            tween = null;
        }

        public void CreateTween(bool regenerateIfExists = false, bool andPlay = true)
        {
            if (tween != null)
            {
                if (tween.IsActive())
                {
                    if (!regenerateIfExists)
                    {
                        return;
                    }
                    tween.Kill();
                }
                tween = null;
            }
            Transform targetTransform = target as Transform ?? transform;
            Tweener created = null;
            switch (animationType)
            {
                case AnimationType.LocalMove: created = targetTransform.DOLocalMove(endValueV3, duration); break;
                case AnimationType.Fade:
                {
                    CanvasGroup group = target != null ? target as CanvasGroup : GetComponent<CanvasGroup>();
                    Graphic graphic = target != null ? target as Graphic : GetComponent<Graphic>();
                    if (group != null) { created = group.DOFade(endValueFloat, duration); }
                    else if (graphic != null) { created = graphic.DOFade(endValueFloat, duration); }
                    break;
                }
            }
            if (created == null)
            {
                return;
            }
            if (isFrom)
            {
                created.From();
            }
            created.SetTarget(gameObject).SetDelay(delay).SetLoops(loops, loopType).SetAutoKill(autoKill).OnKill(() => tween = null);
            created.SetEase(easeType).SetUpdate(isIndependentUpdate);
            if (!string.IsNullOrEmpty(id))
            {
                created.SetId(id);
            }
            if (hasOnStart) { created.OnStart(onStart.Invoke); }
            if (hasOnUpdate) { created.OnUpdate(onUpdate.Invoke); }
            if (hasOnComplete) { created.OnComplete(onComplete.Invoke); }
            tween = created;
            if (andPlay)
            {
                tween.Play();
            }
            else
            {
                tween.Pause();
            }
        }

        public override void DOPlay() { DOTween.Play(gameObject); }

        public override void DOPause() { DOTween.Pause(gameObject); }

        /// <summary>fromHere only matters to relative tweens in DOTween Pro; there are none here.</summary>
        public override void DORestart(bool fromHere = false) { DOTween.Restart(gameObject); }
    }
}

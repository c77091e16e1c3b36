using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LTool.Custom
{
    /// <summary>
    /// A black image over the whole page. BeginTransition fades it in; once it is black, the
    /// callbacks in ccOnComplete run once and are cleared for the next transition.
    /// </summary>
    public class TransitionBlackCurtain : MonoBehaviour
    {
        public static TransitionBlackCurtain mInstance;

        private const float kDuration = 0.3f;

        private Image mImage;

        private Action mOnComplete;

        public Action ccOnComplete
        {
            get
            {
                return this.mOnComplete;
            }
            set
            {
                this.mOnComplete = value;
            }
        }

        private void Awake()
        {
            mInstance = this;
            this.mImage = this.GetComponent<Image>();
        }

        public void BeginTransition()
        {
            this.mImage.DOFade(1f, kDuration).OnComplete(this.OnTransitionComplete);
        }

        private void OnTransitionComplete()
        {
            Action onComplete = this.mOnComplete;
            this.mOnComplete = null;
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}

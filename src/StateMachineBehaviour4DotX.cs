/*
 * Turns per-frame polling of an Animator into enter, enter-completed, update and exit callbacks
 * for every layer. They are raised through virtual methods that subclasses can override and that
 * forward to public events. Start records each layer's current state. LateUpdate compares each
 * layer's state hash and transition flag with the recorded ones, fires callbacks on a change and
 * updates the record, then raises an update callback for every layer.
 */
using UnityEngine;

[RequireComponent (typeof(Animator))]
public class StateMachineBehaviour4DotX : MonoBehaviour
{
    public delegate void EventSMB4DotX (Animator animator, AnimatorStateInfo stateInfo, int layerIndex);

    public event EventSMB4DotX onStateEnter;
    public event EventSMB4DotX onStateEnterCompleted;
    public event EventSMB4DotX onStateUpdate;
    public event EventSMB4DotX onStateExit;

    Animator mAnimator;
    int[] mLayerLastStateNameHash;
    AnimatorStateInfo[] mLayerLastStateInfos;
    bool[] mLayerStateIsInTransition;
    int mLayerCount = 0;

    protected virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (onStateEnter != null)
            onStateEnter (animator, stateInfo, layerIndex);
    }

    protected virtual void OnStateEnterCompleted (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (onStateEnterCompleted != null)
            onStateEnterCompleted (animator, stateInfo, layerIndex);
    }

    protected virtual void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (onStateUpdate != null)
            onStateUpdate (animator, stateInfo, layerIndex);
    }

    protected virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (onStateExit != null)
            onStateExit (animator, stateInfo, layerIndex);
    }

    protected virtual void Start ()
    {
        mAnimator = GetComponent<Animator> ();
        if (mAnimator == null)
            return;

        mAnimator.applyRootMotion = false;

        // The transition flags start false, so a layer that is already transitioning at Start
        // fires enter on the first LateUpdate.
        mLayerCount = mAnimator.layerCount;
        mLayerLastStateNameHash = new int[mLayerCount];
        mLayerLastStateInfos = new AnimatorStateInfo[mLayerCount];
        mLayerStateIsInTransition = new bool[mLayerCount];
        for (int i = 0; i != mLayerCount; ++i) {
            mLayerLastStateNameHash [i] = mAnimator.GetCurrentAnimatorStateInfo (i).shortNameHash;
            mLayerLastStateInfos [i] = mAnimator.GetCurrentAnimatorStateInfo (i);
        }
    }

    protected virtual void LateUpdate ()
    {
        if (mAnimator == null)
            return;

        int currentStateHash;
        // Declared outside the layer loop, so a value set for one layer carries into the following
        // layers in the same pass.
        int nextStateHash = 0;
        AnimatorStateInfo currentStateInfo;
        AnimatorStateInfo nextStateInfo;
        bool isInTransition;
        for (int l = 0; l != mLayerCount; ++l) {
            isInTransition = mAnimator.IsInTransition (l);
            currentStateInfo = mAnimator.GetCurrentAnimatorStateInfo (l);
            currentStateHash = currentStateInfo.shortNameHash;

            // A layer with no current state hash is skipped unless an earlier layer in this pass
            // set nextStateHash.
            if (currentStateHash == 0 && nextStateHash == 0)
                continue;

            // Example: a layer idles in A. When A to B starts, the flag flips, so enter fires with
            // A's info and completed is held back. The next frame, the else branch fires completed
            // and exit for A and enter for B; later frames skip. When the transition ends, the
            // hash changes to B, so enter and completed fire for B.
            if (currentStateHash != mLayerLastStateNameHash [l] || mLayerStateIsInTransition [l] != isInTransition) {
                OnStateEnter (mAnimator, currentStateInfo, l);
                if (!isInTransition) {
                    OnStateEnterCompleted (mAnimator, currentStateInfo, l);
                }
                mLayerLastStateInfos [l] = currentStateInfo;
                mLayerLastStateNameHash [l] = currentStateHash;
                mLayerStateIsInTransition [l] = isInTransition;
            } else {
                // Same state but transitioning: once per target, exit fires for the recorded state
                // and enter for the target, whose info is recorded. The recorded hash stays the
                // source's until the transition ends.
                if (isInTransition) {
                    nextStateInfo = mAnimator.GetNextAnimatorStateInfo (l);
                    nextStateHash = nextStateInfo.shortNameHash;
                    if (nextStateHash == mLayerLastStateInfos [l].shortNameHash)
                        continue;
                    if (nextStateHash != mLayerLastStateNameHash [l]) {
                        OnStateEnterCompleted (mAnimator, mLayerLastStateInfos [l], l);
                    }
                    OnStateExit (mAnimator, mLayerLastStateInfos [l], l);
                    OnStateEnter (mAnimator, nextStateInfo, l);
                    mLayerLastStateInfos [l] = nextStateInfo;
                    mLayerStateIsInTransition [l] = mAnimator.IsInTransition (l);
                } else {
                    // Outside transitions this fires every frame the state stays unchanged, not
                    // just once.
                    OnStateEnterCompleted (mAnimator, mAnimator.GetCurrentAnimatorStateInfo (l), l);
                }
            }
        }

        // Update callbacks run after all change callbacks for the frame, including for layers
        // skipped above.
        for (int l = 0; l != mLayerCount; ++l) {
            OnStateUpdate (mAnimator, mAnimator.GetCurrentAnimatorStateInfo (l), l);
        }
    }

}

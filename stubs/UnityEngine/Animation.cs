// Stand-in for UnityEngine.Animator: keeps its parameters and, per layer, the current state and a running
// transition. Play switches a layer's state at once; CrossFade/CrossFadeInFixedTime start a transition
// (IsInTransition true, GetNextAnimatorStateInfo the target) that completes after its duration of game time.
// States have no controller graph: a state lasts one second unless SetStateLength says otherwise.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public struct AnimatorStateInfo
    {
        internal int mFullPathHash;
        internal int mShortNameHash;
        internal float mNormalizedTime;
        internal float mLength;
        internal float mSpeed;
        internal string mName;

        public int fullPathHash => mFullPathHash;
        public int shortNameHash => mShortNameHash;
        public int nameHash => mFullPathHash;
        public float normalizedTime => mNormalizedTime;
        public float length => mLength;
        public float speed => mSpeed;
        public float speedMultiplier => 1f;
        public int tagHash => 0;
        public bool loop => false;

        public bool IsName(string name)
        {
            int h = Animator.StringToHash(name);
            return h == mShortNameHash || h == mFullPathHash;
        }

        public bool IsTag(string tag) => false;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public bool isLooping { get; set; }
    }

    public class Animator : Behaviour
    {
        private sealed class Layer
        {
            public string state;
            public float time;
            public string next;
            public float nextTime;
            public float transitionDuration;
            public float transitionElapsed;
            public float weight = 1f;
        }

        private readonly List<Layer> mLayers = new List<Layer> { new Layer() };
        private readonly Dictionary<int, object> mParams = new Dictionary<int, object>();
        private readonly Dictionary<int, float> mStateLengths = new Dictionary<int, float>();

        public bool applyRootMotion { get; set; }
        public float speed { get; set; } = 1f;
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool isInitialized => true;
        public bool hasBoundPlayables => true;
        public bool keepAnimatorControllerStateOnDisable { get; set; }

        /// <summary>The number of layers (settable in the stand-in, for tests).</summary>
        public int layerCount
        {
            get { return mLayers.Count; }
            set
            {
                while (mLayers.Count < value) mLayers.Add(new Layer());
                if (value >= 1 && mLayers.Count > value) mLayers.RemoveRange(value, mLayers.Count - value);
            }
        }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        /// <summary>Stand-in only: how long a state lasts (for normalizedTime), default one second.</summary>
        public void SetStateLength(string stateName, float seconds) => mStateLengths[StringToHash(stateName)] = seconds;

        private float LengthOf(string state)
            => state != null && mStateLengths.TryGetValue(StringToHash(state), out float l) ? l : 1f;

        private AnimatorStateInfo Info(string state, float time, int layer)
        {
            if (state == null) return default;
            float length = LengthOf(state);
            return new AnimatorStateInfo
            {
                mName = state,
                mShortNameHash = StringToHash(state),
                mFullPathHash = StringToHash(LayerName(layer) + "." + state),
                mNormalizedTime = length > 0f ? time / length : 0f,
                mLength = length,
                mSpeed = speed
            };
        }

        public string GetLayerName(int layerIndex) => LayerName(layerIndex);

        private static string LayerName(int layer) => layer == 0 ? "Base Layer" : "Layer " + layer;

        public int GetLayerIndex(string layerName)
        {
            for (int i = 0; i < mLayers.Count; i++)
            {
                if (LayerName(i) == layerName) return i;
            }
            return -1;
        }

        public float GetLayerWeight(int layerIndex) => mLayers[layerIndex].weight;

        public void SetLayerWeight(int layerIndex, float weight) => mLayers[layerIndex].weight = weight;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Layer l = mLayers[layerIndex];
            return Info(l.state, l.time, layerIndex);
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            Layer l = mLayers[layerIndex];
            return l.next == null ? default : Info(l.next, l.nextTime, layerIndex);
        }

        public bool IsInTransition(int layerIndex) => mLayers[layerIndex].next != null;

        public bool HasState(int layerIndex, int stateID) => true;

        public void Play(string stateName) => Play(stateName, -1, 0f);

        public void Play(string stateName, int layer) => Play(stateName, layer, 0f);

        public void Play(string stateName, int layer, float normalizedTime)
        {
            Layer l = mLayers[layer < 0 ? 0 : layer];
            l.state = stateName;
            l.time = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * LengthOf(stateName);
            l.next = null;
        }

        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = 0f)
            => Play(stateName, layer, fixedTime / Math.Max(LengthOf(stateName), 1e-6f));

        /// <summary>Transition whose duration is a fraction of the current state's length.</summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = 0f)
        {
            Layer l = mLayers[layer < 0 ? 0 : layer];
            CrossFadeInFixedTime(stateName, normalizedTransitionDuration * LengthOf(l.state), layer, normalizedTimeOffset * LengthOf(stateName));
        }

        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f)
        {
            Layer l = mLayers[layer < 0 ? 0 : layer];
            if (l.state == null || fixedTransitionDuration <= 0f)
            {
                Play(stateName, layer, fixedTimeOffset / Math.Max(LengthOf(stateName), 1e-6f));
                return;
            }
            l.next = stateName;
            l.nextTime = fixedTimeOffset;
            l.transitionDuration = fixedTransitionDuration;
            l.transitionElapsed = 0f;
        }

        // ---- parameters ----

        public void SetBool(string name, bool value) => mParams[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => mParams[id] = value;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => mParams.TryGetValue(id, out object v) && v is bool b && b;
        public void SetFloat(string name, float value) => mParams[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => mParams[id] = value;
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public float GetFloat(int id) => mParams.TryGetValue(id, out object v) && v is float f ? f : 0f;
        public void SetInteger(string name, int value) => mParams[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => mParams[id] = value;
        public int GetInteger(string name) => GetInteger(StringToHash(name));
        public int GetInteger(int id) => mParams.TryGetValue(id, out object v) && v is int i ? i : 0;

        /// <summary>A trigger stays set until ResetTrigger (nothing consumes it without a controller graph).</summary>
        public void SetTrigger(string name) => mParams[StringToHash(name)] = true;
        public void SetTrigger(int id) => mParams[id] = true;
        public void ResetTrigger(string name) => mParams.Remove(StringToHash(name));
        public void ResetTrigger(int id) => mParams.Remove(id);

        public void Rebind()
        {
            foreach (Layer l in mLayers) { l.time = 0f; l.next = null; }
        }

        public void StopPlayback() { }

        /// <summary>Advances the states by deltaTime (also run every frame by the engine).</summary>
        public void Update(float deltaTime)
        {
            float dt = deltaTime * speed;
            foreach (Layer l in mLayers)
            {
                l.time += dt;
                if (l.next == null) continue;
                l.nextTime += dt;
                l.transitionElapsed += dt;
                if (l.transitionElapsed + 1e-5f >= l.transitionDuration)
                {
                    l.state = l.next;
                    l.time = l.nextTime;
                    l.next = null;
                }
            }
        }

        internal override void EngineUpdate() => Update(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>Legacy Animation component: plays named clips for their length.</summary>
    public sealed class Animation : Behaviour
    {
        private string mPlaying;
        private float mTime;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public bool isPlaying => mPlaying != null;

        public bool Play() => Play(clip != null ? clip.name : "");

        public bool Play(string animation)
        {
            mPlaying = animation;
            mTime = 0f;
            return true;
        }

        public bool IsPlaying(string name) => mPlaying == name;

        public void Stop() => mPlaying = null;

        internal override void EngineUpdate()
        {
            if (mPlaying == null) return;
            mTime += Time.deltaTime;
            if (mTime >= (clip != null ? clip.length : 1f)) mPlaying = null;
        }
    }
}

// Stand-in for UnityEngine.Animator: keeps its parameters and, per layer, the current state and a running
// transition. Play switches a layer's state at once; CrossFadeInFixedTime starts a transition
// (IsInTransition true, GetNextAnimatorStateInfo the target) that completes after its duration of game time.
// States have no controller graph: a state lasts one second.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal, UnscaledTime }

    public struct AnimatorStateInfo
    {
        internal int mFullPathHash;
        internal int mShortNameHash;
        internal string mName;

        public int shortNameHash => mShortNameHash;

        public bool IsName(string name)
        {
            int h = Animator.StringToHash(name);
            return h == mShortNameHash || h == mFullPathHash;
        }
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
        }

        [NonSerialized] private readonly List<Layer> mLayers = new List<Layer> { new Layer() }; // an Instantiate copy starts with its own layer
        private readonly Dictionary<int, object> mParams = new Dictionary<int, object>();
        private readonly Dictionary<int, float> mStateLengths = new Dictionary<int, float>();

        public bool applyRootMotion { get; set; }
        public float speed { get; set; } = 1f;
        public AnimatorUpdateMode updateMode { get; set; }

        /// <summary>The number of layers: one in the stand-in.</summary>
        public int layerCount
        {
            get { return mLayers.Count; }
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

        private float LengthOf(string state)
            => state != null && mStateLengths.TryGetValue(StringToHash(state), out float l) ? l : 1f;

        private AnimatorStateInfo Info(string state, float time, int layer)
        {
            if (state == null) return default;
            return new AnimatorStateInfo
            {
                mName = state,
                mShortNameHash = StringToHash(state),
                mFullPathHash = StringToHash(LayerName(layer) + "." + state)
            };
        }

        private static string LayerName(int layer) => layer == 0 ? "Base Layer" : "Layer " + layer;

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

        public void Play(string stateName) => Play(stateName, -1, 0f);

        public void Play(string stateName, int layer, float normalizedTime)
        {
            Layer l = mLayers[layer < 0 ? 0 : layer];
            l.state = stateName;
            // A normalizedTime of negative infinity counts as the start of the state here. No name
            // is checked: this stub accepts any state, where Unity warns that a state it cannot
            // find does not exist.
            l.time = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * LengthOf(stateName);
            l.next = null;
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
}

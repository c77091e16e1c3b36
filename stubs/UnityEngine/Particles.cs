// Stand-in for UnityEngine.ParticleSystem: no particles are simulated; the system keeps its modules'
// settings (MainModule as a view onto the system, as in Unity) and its play state.
namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local, Custom }

    public sealed class ParticleSystem : Component
    {
        /// <summary>
        /// Holds only a constant; Unity's MinMaxCurve also has curve and random-range modes.
        /// </summary>
        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) { this.constant = constant; }

            public float constant { get; }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MainModule
        {
            private readonly ParticleSystem mSystem;

            internal MainModule(ParticleSystem system) { mSystem = system; }

            public float duration
            {
                get { return mSystem.mDuration; }
                // As Unity: a playing system keeps its duration and logs an error.
                set
                {
                    if (mSystem.mPlaying) Debug.LogError("Setting the duration while system is still playing is not supported.");
                    else mSystem.mDuration = value;
                }
            }
            public MinMaxCurve startLifetime { get { return mSystem.mStartLifetime; } set { mSystem.mStartLifetime = value; } }
            public MinMaxCurve startSpeed { get { return mSystem.mStartSpeed; } set { mSystem.mStartSpeed = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return mSystem.mSpace; } set { mSystem.mSpace = value; } }
            public Transform customSimulationSpace { get { return mSystem.mCustomSpace; } set { mSystem.mCustomSpace = value; } }
        }

        internal float mDuration = 5f;
        internal bool mLoop = true;
        internal MinMaxCurve mStartLifetime = 5f;
        internal MinMaxCurve mStartSpeed = 5f;
        internal float mSimulationSpeed = 1f;
        internal bool mPlayOnAwake = true;
        internal ParticleSystemSimulationSpace mSpace;
        internal Transform mCustomSpace;

        private bool mPlaying;
        private bool mPaused;

        public MainModule main => new MainModule(this);
        public bool isPlaying => mPlaying;
        public float time { get; set; }

        public void Play() => Play(true);

        public void Play(bool withChildren)
        {
            mPlaying = true;
            mPaused = false;
            if (withChildren) foreach (ParticleSystem c in ChildSystems()) c.Play(false);
        }

        private ParticleSystem[] ChildSystems()
        {
            var list = new System.Collections.Generic.List<ParticleSystem>();
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
            {
                if (p != this) list.Add(p);
            }
            return list.ToArray();
        }

        internal override void EngineEnable()
        {
            if (mPlayOnAwake) Play(false);
        }

        internal override void EngineUpdate()
        {
            if (!mPlaying || mPaused) return;
            time += Time.deltaTime * mSimulationSpeed;
            if (time >= mDuration)
            {
                // With no particles, a non-looping system stops at duration plus the constant
                // start lifetime (5 + 5 = 10 seconds with the defaults); Unity stops it once its
                // last particle dies.
                if (mLoop) time %= System.Math.Max(mDuration, 1e-6f);
                else if (time >= mDuration + mStartLifetime.constant) { mPlaying = false; time = 0f; }
            }
        }
    }
}

// Stand-in for UnityEngine.ParticleSystem: no particles are simulated; the system keeps its modules'
// settings (MainModule, EmissionModule as views onto the system, as in Unity) and its play state.
namespace UnityEngine
{
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public enum ParticleSystemSimulationSpace { Local, World, Custom }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            private float mMin;
            private float mMax;

            public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; mMin = mMax = constant; }

            public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; mMin = min; mMax = max; }

            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get { return mMax; } set { mMax = value; mMin = value; } }
            public float constantMin { get { return mMin; } set { mMin = value; } }
            public float constantMax { get { return mMax; } set { mMax = value; } }
            public float curveMultiplier { get { return mMax; } set { mMax = value; } }

            public float Evaluate(float time) => mMax;

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color) { this.color = color; colorMin = colorMax = color; }

            public Color color { get; set; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct MainModule
        {
            private readonly ParticleSystem mSystem;

            internal MainModule(ParticleSystem system) { mSystem = system; }

            public float duration { get { return mSystem.mDuration; } set { mSystem.mDuration = value; } }
            public bool loop { get { return mSystem.mLoop; } set { mSystem.mLoop = value; } }
            public MinMaxCurve startLifetime { get { return mSystem.mStartLifetime; } set { mSystem.mStartLifetime = value; } }
            public MinMaxCurve startSpeed { get { return mSystem.mStartSpeed; } set { mSystem.mStartSpeed = value; } }
            public MinMaxCurve startSize { get { return mSystem.mStartSize; } set { mSystem.mStartSize = value; } }
            public MinMaxCurve startDelay { get { return mSystem.mStartDelay; } set { mSystem.mStartDelay = value; } }
            public MinMaxCurve startRotation { get { return mSystem.mStartRotation; } set { mSystem.mStartRotation = value; } }
            public MinMaxGradient startColor { get { return mSystem.mStartColor; } set { mSystem.mStartColor = value; } }
            public float simulationSpeed { get { return mSystem.mSimulationSpeed; } set { mSystem.mSimulationSpeed = value; } }
            public int maxParticles { get { return mSystem.mMaxParticles; } set { mSystem.mMaxParticles = value; } }
            public bool playOnAwake { get { return mSystem.mPlayOnAwake; } set { mSystem.mPlayOnAwake = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return mSystem.mSpace; } set { mSystem.mSpace = value; } }
            public Transform customSimulationSpace { get { return mSystem.mCustomSpace; } set { mSystem.mCustomSpace = value; } }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem mSystem;

            internal EmissionModule(ParticleSystem system) { mSystem = system; }

            public bool enabled { get { return mSystem.mEmission; } set { mSystem.mEmission = value; } }
            public MinMaxCurve rateOverTime { get { return mSystem.mRate; } set { mSystem.mRate = value; } }
        }

        internal float mDuration = 5f;
        internal bool mLoop = true;
        internal MinMaxCurve mStartLifetime = 5f;
        internal MinMaxCurve mStartSpeed = 5f;
        internal MinMaxCurve mStartSize = 1f;
        internal MinMaxCurve mStartDelay = 0f;
        internal MinMaxCurve mStartRotation = 0f;
        internal MinMaxGradient mStartColor = Color.white;
        internal float mSimulationSpeed = 1f;
        internal int mMaxParticles = 1000;
        internal bool mPlayOnAwake = true;
        internal ParticleSystemSimulationSpace mSpace;
        internal Transform mCustomSpace;
        internal bool mEmission = true;
        internal MinMaxCurve mRate = 10f;

        private bool mPlaying;
        private bool mPaused;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public float time { get; set; }
        public bool isPlaying => mPlaying && !mPaused;
        public bool isPaused => mPaused;
        public bool isStopped => !mPlaying;
        public bool isEmitting => mPlaying && !mPaused;
        public int particleCount => 0;

        public void Play() => Play(true);

        public void Play(bool withChildren)
        {
            mPlaying = true;
            mPaused = false;
            if (withChildren) foreach (ParticleSystem c in ChildSystems()) c.Play(false);
        }

        public void Stop() => Stop(true);

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            mPlaying = false;
            mPaused = false;
            time = 0f;
            if (withChildren) foreach (ParticleSystem c in ChildSystems()) c.Stop(false, stopBehavior);
        }

        public void Pause() => Pause(true);

        public void Pause(bool withChildren)
        {
            mPaused = true;
            if (withChildren) foreach (ParticleSystem c in ChildSystems()) c.Pause(false);
        }

        public void Clear() => Clear(true);

        public void Clear(bool withChildren) { }

        public void Simulate(float t, bool withChildren = true, bool restart = true)
        {
            time = restart ? t : time + t;
        }

        public void Emit(int count) { }

        public bool IsAlive() => IsAlive(true);

        public bool IsAlive(bool withChildren) => mPlaying;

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
                if (mLoop) time %= System.Math.Max(mDuration, 1e-6f);
                else if (time >= mDuration + mStartLifetime.constantMax) { mPlaying = false; time = 0f; }
            }
        }
    }

    public sealed class ParticleSystemRenderer : Renderer { }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public bool emitting { get; set; } = true;
        public void Clear() { }
    }
}

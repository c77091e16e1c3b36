// Stand-in for UnityEngine.AudioSource: nothing is heard; a source "plays" its clip for the
// clip's length of (unscaled) game time, or until stopped when it loops.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private bool mPlaying;
        private bool mPaused;
        private float mDelay;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public float time { get; set; }
        public bool isPlaying => mPlaying && !mPaused;

        public void Play()
        {
            mPlaying = clip != null;
            mPaused = false;
            mDelay = 0f;
            time = 0f;
            // Each clip that starts playing is written to the log, which Unity does not do.
            if (mPlaying) Debug.Log(gameObject.name + " plays " + clip.name);
        }

        public void PlayDelayed(float delay)
        {
            Play();
            mDelay = delay;
        }

        public void Stop()
        {
            mPlaying = false;
            mPaused = false;
            time = 0f;
        }

        internal override void EngineEnable()
        {
            if (playOnAwake && clip != null && !mPlaying) Play();
        }

        internal override void EngineDisable() => Stop();

        internal override void EngineUpdate()
        {
            if (!mPlaying || mPaused) return;
            float dt = Time.unscaledDeltaTime * pitch;
            if (mDelay > 0f)
            {
                mDelay -= Time.unscaledDeltaTime;
                if (mDelay > 0f) return;
                dt = -mDelay;
                mDelay = 0f;
            }
            time += dt;
            float length = clip != null ? clip.length : 0f;
            if (time >= length)
            {
                if (loop && length > 0f) time %= length;
                else { mPlaying = false; time = 0f; }
            }
        }
    }
}

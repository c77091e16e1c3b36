/*
 * Plays 2D audio through one shared looping background source and a pool of effect sources
 * addressed by integer ids. Each PlayEffect takes a new id, reuses a pooled source or creates one,
 * and maps the id to it. Stop calls, and the component's Update once per frame, move sources out
 * of the map and back into the pool. Mute flags are read lazily from PlayerPrefs, saved on every
 * set, and muting stops whatever is playing. All state is static, so Update only reclaims finished
 * effects while a Sound2D component exists.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class Sound2D : MonoBehaviour
{
    static Sound2D _instance;

    static bool sFirstReadSoundEffectMute = true;
    static bool sIsSoundEffectMute = false;
    static bool sFirstReadBackgroundMute = true;
    static bool sIsBackgroundMute = false;

    static AudioSource sAudioBackgroundSource = null;
    static string sLastClipResName = null;

    static Dictionary<int, AudioSource> sAudioEffectSources = new Dictionary<int, AudioSource> ();
    static List<AudioSource> sAudioEffectSourceBuffer = new List<AudioSource> ();
    static int sAutomaticId = 0;
    /// <summary>
    /// A per-instance scratch list: finished ids are gathered here first because the dictionary
    /// can't be changed while it is being enumerated.
    /// </summary>
    List<int> mWaitRemoveList = new List<int> ();

    void Awake ()
    {
        // Only the first component becomes the instance; a later one removes itself at once and
        // leaves its GameObject in place.
        if (_instance != null) {
            DestroyImmediate (this);
            return;
        }
        _instance = this;
    }

    public static bool IsSoundEffectMute {
        get {
            // The first read pulls the saved flag, with a missing key counting as not muted; after
            // that the cached value is used.
            if (sFirstReadSoundEffectMute) {
                sFirstReadSoundEffectMute = false;
                sIsSoundEffectMute = PlayerPrefs.GetInt ("__boolean_sound_effect_mute__", 0) == 1;
            }
            return sIsSoundEffectMute;
        }

        set {
            // A set counts as the first read, so a later get never replaces the value with the
            // saved one.
            sFirstReadSoundEffectMute = false;
            sIsSoundEffectMute = value;
            if (sIsSoundEffectMute) {
                PlayerPrefs.SetInt ("__boolean_sound_effect_mute__", 1);
                // Unmuting doesn't restart anything that was stopped.
                StopAllEffect ();
            } else
                PlayerPrefs.SetInt ("__boolean_sound_effect_mute__", 0);
        }
    }

    public static bool IsBackgroundMute {
        get {
            if (sFirstReadBackgroundMute) {
                sFirstReadBackgroundMute = false;
                sIsBackgroundMute = PlayerPrefs.GetInt ("__boolean_background_mute__", 0) == 1;
            }
            return sIsBackgroundMute;
        }
        set {
            sFirstReadBackgroundMute = false;
            sIsBackgroundMute = value;

            if (sIsBackgroundMute) {
                PlayerPrefs.SetInt ("__boolean_background_mute__", 1);
                StopBackground ();
            } else
                PlayerPrefs.SetInt ("__boolean_background_mute__", 0);
        }
    }

    public static void PlayBackground (string clipResName, float volume, float fadeInDuration, float lastFadeoutDuration)
    {
        // Null or empty names, and clips that fail to load, leave the current background playing.
        if (string.IsNullOrEmpty (clipResName))
            return;

        AudioClip clip;
        clip = ResourceMgr.Instance.Load (clipResName) as AudioClip;

        if (clip == null) {
            Debug.LogWarning ("Can't load audio " + clipResName);
            return;
        }

        // The background node is created on first use and reused; the clip is always played
        // looping.
        if (sAudioBackgroundSource == null) {
            var node = new GameObject ("__background_sound_source__");
            sAudioBackgroundSource = AudioUtility.Create2DTrackSoundNode (node);
        }
        AudioUtility.PlayAudioClip (sAudioBackgroundSource, clip, true, volume, fadeInDuration, lastFadeoutDuration);
        sLastClipResName = clipResName;
    }

    public static void StopBackground ()
    {
        if (sAudioBackgroundSource == null)
            return;

        AudioUtility.StopWithoutFadeout (sAudioBackgroundSource);
        // Stopping keeps the source node for the next PlayBackground.
        sLastClipResName = null;
    }


    void Update ()
    {
        if (sAudioEffectSources.Count == 0)
            return;

        foreach (KeyValuePair<int, AudioSource> kv in sAudioEffectSources) {
            // Sources that stopped on their own are reclaimed here, and their ids then resolve to
            // nothing.
            if (!kv.Value.isPlaying)
                mWaitRemoveList.Add (kv.Key);
        }
        if (mWaitRemoveList.Count > 0) {
            foreach (int key in mWaitRemoveList) {
                AudioSource s = sAudioEffectSources [key];
                sAudioEffectSources.Remove (key);
                Recycle (s);
            }
            mWaitRemoveList.Clear ();
        }
    }

    /// <summary>
    /// A source leaving the map goes into the pool while it holds fewer than 5, else it is destroyed.
    /// </summary>
    static void Recycle (AudioSource s)
    {
        if (sAudioEffectSourceBuffer.Count >= 5) {
            Destroy (s.gameObject);
            return;
        }
        sAudioEffectSourceBuffer.Add (s);
    }

    public static int PlayEffect (string clipResName)
    {
        return PlayEffect (clipResName, false, 0f, 1f);
    }

    public static int PlayEffect (string clipResName, float delay)
    {
        return PlayEffect (clipResName, false, delay, 1f);
    }

    public static int PlayEffect (string clipResName, bool isLoop, float delay, float volume)
    {
        int id;
        // The counter wraps past int.MaxValue instead of throwing. The id is taken before any
        // check, so every call uses up an id, even one that plays nothing.
        unchecked { id = ++sAutomaticId; }
        // Early returns still hand back the id, but it is never mapped, so queries on it report
        // not playing, time 0 and null.
        if (string.IsNullOrEmpty (clipResName))
            return id;

        if (IsSoundEffectMute)
            return id;

        var clip = ResourceMgr.Instance.Load (clipResName) as AudioClip;

        if (clip == null) {
            Debug.LogWarning ("Can't load audio " + clipResName);
            return id;
        }

        AudioSource sampleSound;
        if (sAudioEffectSourceBuffer.Count > 0) {
            // The pool is first in, first out: the oldest recycled source is taken.
            sampleSound = sAudioEffectSourceBuffer [0];
            sAudioEffectSourceBuffer.RemoveAt (0);
        } else {
            // New nodes are named after the id that first used them, and a pooled node keeps that
            // name when reused.
            var sampleSoundNode = new GameObject ("__effect_sound_source_node__" + id);
            sampleSound = AudioUtility.Create2DTrackSoundNode (sampleSoundNode);
        }

        sAudioEffectSources [id] = sampleSound;

        sampleSound.clip = clip;
        sampleSound.loop = isLoop;
        sampleSound.volume = volume;
        // A pooled source keeps its old settings, so each one is reset here before playing.
        sampleSound.playOnAwake = false;
        sampleSound.gameObject.SetActive (true);

        sampleSound.PlayDelayed (delay);
        return id;
    }

    public static float GetEffectTime (int id)
    {
        AudioSource sampleSound;
        if (sAudioEffectSources.TryGetValue (id, out sampleSound))
            return sampleSound.time;
        return 0f;
    }

    public static bool IsEffectPlaying (int id)
    {
        AudioSource sampleSound;
        if (sAudioEffectSources.TryGetValue (id, out sampleSound))
            return sampleSound.isPlaying;
        return false;
    }

    /// <summary>
    /// Unknown or finished ids are ignored. A stopped source goes to the pool like a finished one.
    /// </summary>
    public static void StopEffect (int id)
    {
        AudioSource sampleSound;
        if (sAudioEffectSources.TryGetValue (id, out sampleSound)) {
            sampleSound.Stop ();
            sAudioEffectSources.Remove (id);
            Recycle (sampleSound);
        }
    }

    /// <summary>
    /// Clears the whole map, so no id handed out before this call resolves afterwards. The sources
    /// go to the pool like finished ones.
    /// </summary>
    public static void StopAllEffect ()
    {
        if (sAudioEffectSources.Count == 0)
            return;

        foreach (KeyValuePair<int, AudioSource> kv in sAudioEffectSources) {
            AudioSource s = kv.Value;
            s.loop = false;
            s.volume = 0f;
            s.Stop ();
            Recycle (s);
        }
        sAudioEffectSources.Clear ();
    }

    /// <summary>
    /// Returns null for unknown or reclaimed ids.
    /// </summary>
    public static AudioSource QueryEffect (int id)
    {
        AudioSource sampleSound;
        sAudioEffectSources.TryGetValue (id, out sampleSound);
        return sampleSound;
    }
}

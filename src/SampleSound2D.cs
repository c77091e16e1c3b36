/*
 * A static front end over Sound2D that turns sound keys into clip resource names through one of
 * two callback hooks. For each clip name it remembers the id Sound2D returned for that clip's
 * latest play. Stop, playing, time and query calls resolve a key the same way and look the id up
 * in that map, so they only reach effects played through this class. Mute flags pass straight
 * through to Sound2D.
 */
using UnityEngine;
using System.Collections.Generic;

public class SampleSound2D
{
    /// <summary>
    /// Maps a key to a clip name and playback settings; when set, it also decides the clip and
    /// volume for PlayBackground.
    /// </summary>
    public delegate void EventKey2AudioInfo (string key, out string clipResName, out bool isLoop, out float delay, out float volume);
    public static EventKey2AudioInfo OnKey2Audio = null;
    public delegate void EventKey2AudioInfoNoParam (string key, out string clipResName);
    public static EventKey2AudioInfoNoParam OnKey2AudioNoParam = null;

    /// <summary>
    /// Keyed by clip name, not by key, so two keys that resolve to the same clip share one entry.
    /// Replaying a clip overwrites its id, so later stop or query calls reach only the newest play.
    /// </summary>
    static Dictionary<string, int> sSoundKeys = new Dictionary<string, int> ();

    public static bool IsSoundEffectMute {
        get {
            return Sound2D.IsSoundEffectMute;
        }
        set {
            Sound2D.IsSoundEffectMute = value;
        }
    }

    public static bool IsBackgroundMute {
        get {
            return Sound2D.IsBackgroundMute;
        }
        set {
            Sound2D.IsBackgroundMute = value;
        }
    }

    public static void PlayBackground (string key, float fadeInDuration = 1f, float lastFadeoutDuration = 1f)
    {
        // Without OnKey2Audio the key itself is the clip name and volume stays 1; the loop and
        // delay outputs are not used for background.
        string clipResName = key;
        float volume = 1f;
        if (OnKey2Audio != null) {
            bool isLoop;
            float delay;
            OnKey2Audio (key, out clipResName, out isLoop, out delay, out volume);
        }

        Sound2D.PlayBackground (clipResName, volume, fadeInDuration, lastFadeoutDuration);
    }

    public static void StopBackground ()
    {
        Sound2D.StopBackground ();
    }

    public static void PlayEffect (string key)
    {
        string clipResName;
        bool isLoop;
        float delay;
        float volume;
        // When both hooks are set, the parameterless one wins and the clip plays with Sound2D's
        // defaults. When neither is set, nothing plays.
        if (OnKey2AudioNoParam != null) {
            OnKey2AudioNoParam (key, out clipResName);
            isLoop = false;
            delay = 0f;
            volume = 1f;
            // Sound2D hands out an id even for a null or empty name, but only a non-null name is
            // recorded.
            int id = Sound2D.PlayEffect (clipResName);
            if (clipResName != null)
                sSoundKeys [clipResName] = id;
        } else if (OnKey2Audio != null) {
            OnKey2Audio (key, out clipResName, out isLoop, out delay, out volume);
            int id = Sound2D.PlayEffect (clipResName, isLoop, delay, volume);
            if (clipResName != null)
                sSoundKeys [clipResName] = id;
        }
    }

    /// <summary>
    /// The caller's isLoop, delay and volume apply only on the OnKey2Audio path; the hook's own
    /// settings land in throwaway locals. On the parameterless path the clip plays with defaults.
    /// </summary>
    public static void PlayEffect (string key, bool isLoop, float delay, float volume)
    {
        string clipResName;
        bool _;
        float __;
        float ___;
        if (OnKey2AudioNoParam != null) {
            OnKey2AudioNoParam (key, out clipResName);
            _ = false;
            __ = 0f;
            ___ = 1f;
            int id = Sound2D.PlayEffect (clipResName);
            if (clipResName != null)
                sSoundKeys [clipResName] = id;
        } else if (OnKey2Audio != null) {
            OnKey2Audio (key, out clipResName, out _, out __, out ___);
            int id = Sound2D.PlayEffect (clipResName, isLoop, delay, volume);
            if (clipResName != null)
                sSoundKeys [clipResName] = id;
        }
    }

    public static void StopEffect (string key)
    {
        // Lookups try OnKey2Audio before OnKey2AudioNoParam, the reverse of the order PlayEffect
        // uses.
        if (OnKey2Audio != null) {
            string clipResName;
            bool _;
            float __;
            float ___;
            OnKey2Audio (key, out clipResName, out _, out __, out ___);
            int id;
            // A key that was never played, or whose id Sound2D has already dropped, stops nothing;
            // the map entry itself is kept.
            if (clipResName != null && sSoundKeys.TryGetValue (clipResName, out id))
                Sound2D.StopEffect (id);
        } else if (OnKey2AudioNoParam != null) {
            string clipResName;
            OnKey2AudioNoParam (key, out clipResName);
            int id;
            if (clipResName != null && sSoundKeys.TryGetValue (clipResName, out id))
                Sound2D.StopEffect (id);
        }
    }

    public static void StopAllEffect ()
    {
        Sound2D.StopAllEffect ();
    }

    public static bool IsEffectPlaying (string key)
    {
        // Returns false when no hook is set, the name is null, or the clip was never played here;
        // Sound2D also answers false once a finished source has been reclaimed.
        if (OnKey2Audio != null) {
            string clipResName;
            bool _;
            float __;
            float ___;
            OnKey2Audio (key, out clipResName, out _, out __, out ___);
            int id;
            if (clipResName != null && sSoundKeys.TryGetValue (clipResName, out id))
                return Sound2D.IsEffectPlaying (id);
        } else if (OnKey2AudioNoParam != null) {
            string clipResName;
            OnKey2AudioNoParam (key, out clipResName);
            int id;
            if (clipResName != null && sSoundKeys.TryGetValue (clipResName, out id))
                return Sound2D.IsEffectPlaying (id);
        }

        return false;
    }

    public static float GetEffectTime (string key)
    {
        // 0 covers every miss, so a result of 0 can't tell "not found" apart from "at the start".
        if (OnKey2Audio != null) {
            string clipResName;
            bool _;
            float __;
            float ___;
            OnKey2Audio (key, out clipResName, out _, out __, out ___);
            int id;
            if (clipResName != null && sSoundKeys.TryGetValue (clipResName, out id))
                return Sound2D.GetEffectTime (id);
        } else if (OnKey2AudioNoParam != null) {
            string clipResName;
            OnKey2AudioNoParam (key, out clipResName);
            int id;
            if (clipResName != null && sSoundKeys.TryGetValue (clipResName, out id))
                return Sound2D.GetEffectTime (id);
        }

        return 0f;
    }

    public static AudioSource QueryEffect (string key)
    {
        // Returns the live AudioSource or null. Sound2D pools its sources, so a reference kept
        // after the effect ends may later play another clip.
        if (OnKey2Audio != null) {
            string clipResName;
            bool _;
            float __;
            float ___;
            OnKey2Audio (key, out clipResName, out _, out __, out ___);
            int id;
            if (clipResName != null && sSoundKeys.TryGetValue (clipResName, out id))
                return Sound2D.QueryEffect (id);
        } else if (OnKey2AudioNoParam != null) {
            string clipResName;
            OnKey2AudioNoParam (key, out clipResName);
            int id;
            if (clipResName != null && sSoundKeys.TryGetValue (clipResName, out id))
                return Sound2D.QueryEffect (id);
        }

        return null;
    }
}

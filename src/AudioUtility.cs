using DG.Tweening;
using UnityEngine;

/// <summary>
/// Plays clips on 2D (not positioned) sources, fading the volume through DOTween.
/// </summary>
public static class AudioUtility
{
    /// <summary>
    /// Adds a 2D source to the node. The node is kept across scene loads, since its source is held
    /// in statics and reused.
    /// </summary>
    public static AudioSource Create2DTrackSoundNode(GameObject node)
    {
        Object.DontDestroyOnLoad(node);
        AudioSource source = node.AddComponent<AudioSource>();
        source.spatialBlend = 0f;
        source.playOnAwake = false;
        return source;
    }

    /// <summary>
    /// A clip that is playing fades out over lastFadeoutDuration first; then clip plays from silence
    /// up to volume over fadeInDuration. A silent source starts the new clip at once; a duration of
    /// 0 means no fade.
    /// </summary>
    public static void PlayAudioClip(AudioSource source, AudioClip clip, bool loop, float volume, float fadeInDuration, float lastFadeoutDuration)
    {
        DOTween.Kill(source);
        if (source.isPlaying && lastFadeoutDuration > 0f)
        {
            DOTween.To(() => source.volume, v => source.volume = v, 0f, lastFadeoutDuration).SetTarget(source).SetEase(Ease.Linear)
                .OnComplete(() => StartClip(source, clip, loop, volume, fadeInDuration));
        }
        else
            StartClip(source, clip, loop, volume, fadeInDuration);
    }

    static void StartClip(AudioSource source, AudioClip clip, bool loop, float volume, float fadeInDuration)
    {
        source.clip = clip;
        source.loop = loop;
        source.Play();
        if (fadeInDuration > 0f)
        {
            source.volume = 0f;
            DOTween.To(() => source.volume, v => source.volume = v, volume, fadeInDuration).SetTarget(source).SetEase(Ease.Linear);
        }
        else
            source.volume = volume;
    }

    /// <summary>
    /// Stops at once, ending any fade on the source.
    /// </summary>
    public static void StopWithoutFadeout(AudioSource source)
    {
        DOTween.Kill(source);
        source.Stop();
    }
}

using UnityEngine;
using ZALMENEX;

/// <summary>
/// The click and back sounds of the menus: one node, kept across scenes, with a source for each.
/// </summary>
public class SoundPlayer : MonoBehaviour
{
    static SoundPlayer sInstance;

    AudioSource mUsePlay;
    AudioSource mGoBack;

    public static SoundPlayer ccInstance
    {
        get
        {
            if (sInstance == null)
                sInstance = new GameObject("__sound_player__").AddComponent<SoundPlayer>();
            return sInstance;
        }
    }

    void Awake()
    {
        mUsePlay = CreateSource("ui/use_play");
        mGoBack = CreateSource("ui/go_back");
    }

    AudioSource CreateSource(string clipPath)
    {
        AudioSource source = AudioUtility.Create2DTrackSoundNode(gameObject);
        source.clip = ResourceMgr.Instance.Load(LocalConstant.Use(clipPath)) as AudioClip;
        return source;
    }

    /// <summary>
    /// Muting the effects in the settings mutes these sounds too.
    /// </summary>
    public AudioSource ccUsePlay
    {
        get
        {
            mUsePlay.mute = Sound2D.IsSoundEffectMute;
            return mUsePlay;
        }
    }

    public AudioSource ccGoBack
    {
        get
        {
            mGoBack.mute = Sound2D.IsSoundEffectMute;
            return mGoBack;
        }
    }
}

using UnityEngine;

/// <summary>
/// The game's video preview: plays the video of a more-games group into a texture. Off-device
/// there is no decoder, so it keeps the state of the playback: the file it plays and whether it
/// plays.
/// </summary>
public class VideoPlayer : MonoBehaviour
{
    private MoreGameGroup mMoreGameGroup;

    public RenderTexture targetTexture { get; set; }

    public string url { get; private set; }

    public bool isPlaying { get; private set; }

    /// <summary>
    /// Plays the group's first material: its downloaded file, or its address while not downloaded.
    /// </summary>
    public MoreGameGroup moreGameGroup
    {
        get { return mMoreGameGroup; }
        set
        {
            mMoreGameGroup = value;
            MoreGameMaterial material = mMoreGameGroup.Materials[0];
            url = string.IsNullOrEmpty(material.videoFilePath) ? material.videoUrl : material.videoFilePath;
            isPlaying = true;
            Debug.Log("VideoPlayer plays " + url);
        }
    }
}

/*
 * A clickable tile that shows a MoreGameGroup. Assigning the group sets its title, spawns a video
 * player prefab under the tile, and points the tile's RawImage at a render texture that the player
 * writes to. Clicks are passed to the static onClick and onDisplay callbacks along with the
 * current group.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGameView : MonoBehaviour
{
    public static System.Action<MoreGameGroup> onDisplay;
    public static System.Action<MoreGameGroup> onClick;
    public static MoreGameView sLastMoreGameView;

    RenderTexture mVideoRT;

    void Awake()
    {
        // The listener is wired in Awake, so a click before any group is assigned passes null to
        // the callbacks.
        var btn = this.FindComponent<Button>("ClickButton");
        btn.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// Clears the static reference only while it still points at this view, so a newer view's
    /// reference is left in place, and frees the view's render texture.
    /// </summary>
    void OnDestroy()
    {
        if (sLastMoreGameView == this)
            sLastMoreGameView = null;
        if (mVideoRT != null)
            Destroy(mVideoRT);
    }

    private MoreGameGroup mMoreGameGroup;

    public MoreGameGroup moreGameGroup
    {
        get { return mMoreGameGroup; }
        set
        {
            mMoreGameGroup = value;
            SetText("GameTitle", mMoreGameGroup.GameTitle);
            // 加载视频播放
            VideoPlayer player = null;
            // Each assignment instantiates another player without removing earlier ones here, so
            // setting the group twice leaves two players under the tile, both sharing the one
            // render texture.
            player = ResourceMgr.Instance.InstantiatePrefab<VideoPlayer>("Popup/VideoPlayer_Spin", null);
            if (player != null)
            {
                player.transform.SetParent(transform, false);
                if (mVideoRT == null)
                {
                    // Created on the first assignment only and reused afterwards; OnDestroy
                    // releases it.
                    mVideoRT = new RenderTexture(3746, 1881, 0, RenderTextureFormat.RGB565);
                    mVideoRT.Create();
                }

                player.moreGameGroup = mMoreGameGroup;
                player.targetTexture = mVideoRT;
            }

            if (player != null)
            {
                var rawImage = this.FindComponent<RawImage>("Mask/IconImage");
                rawImage.texture = player.targetTexture;
            }
        }
    }

    void OnClick()
    {
        // onClick runs before onDisplay.
        if (onClick != null)
            onClick(mMoreGameGroup);
        if (onDisplay != null)
            onDisplay(mMoreGameGroup);
    }

    void SetText(string nodeName, string text)
    {
        if (string.IsNullOrEmpty(text))
            return;
        this.FindComponent<Text>(nodeName).text = text;
    }
}

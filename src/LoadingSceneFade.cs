/*
 * Implements the loading transitions by fading an Image over 0.3 seconds. Enter makes it
 * transparent and fades it to opaque, Exit fades it back to transparent, and each calls its
 * callback when the tween completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 实现了使用UI.Image的切换场景动画
/// </summary>
public class LoadingSceneFade : LoadingScene
{
    public Image image;

    private const float FadeDuration = 0.3f;

    protected override void Enter(System.Action callback)
    {
        Debug.Log("[LoadingSceneFade] fade in");
        Color color = this.image.color;
        color.a = 0f;
        this.image.color = color;
        // SetUpdate(true) runs the tween on unscaled time, so it still completes while
        // Time.timeScale is zero.
        this.image.DOFade(1f, FadeDuration).SetUpdate(true).OnComplete(() => callback());
    }

    protected override void Exit(System.Action callback)
    {
        Debug.Log("[LoadingSceneFade] fade out");
        this.image.DOFade(0f, FadeDuration).SetUpdate(true).OnComplete(() => callback());
    }
}

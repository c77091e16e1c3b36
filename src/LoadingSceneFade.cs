using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 实现了使用UI.Image的切换场景动画
/// </summary>
public class LoadingSceneFade : LoadingScene
{
    /// <summary>
    /// Public, so Unity serializes it and it can be assigned in the Inspector.
    /// </summary>
    public Image image;

    protected override void Enter(System.Action callback)
    {
    }

    protected override void Exit(System.Action callback)
    {
    }
}

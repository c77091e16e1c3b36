using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Screen adapter 屏幕适配脚本
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class ScreenAdapter : MonoBehaviour
{
    private void Awake()
    {
        // The safe-area edges are the insets, in pixels, from each side of the screen.
        RectTransform rectTransform = GetComponent<RectTransform>();
        rectTransform.anchorMin = new Vector2(YHUtils.safeAreaLeft / Screen.width, YHUtils.safeAreaBottom / Screen.height);
        rectTransform.anchorMax = new Vector2(1f - YHUtils.safeAreaRight / Screen.width, 1f - YHUtils.safeAreaTop / Screen.height);
        rectTransform.offsetMin = Vector2.zero;
        rectTransform.offsetMax = Vector2.zero;
    }
}

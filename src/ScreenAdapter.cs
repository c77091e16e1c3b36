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
    }
}

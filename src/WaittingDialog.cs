using UnityEngine;
using UnityEngine.UI;
using ALVOFEN;
/// <summary>
/// 加载界面
/// </summary>
public class WaittingDialog : MonoBehaviour
{
    private CanvasGroup mCanvasGroup;

    public static void Show()
	{
	}

    public static void Hide()
	{
	}

    private void Awake()
	{
	}

    /// <summary>
    /// Not a Unity message; Unity calls OnDestroy, so this runs only if called.
    /// </summary>
    private void Destroy()
	{
	}

    private void FadeIn()
	{
	}

    private void FadeOut()
	{
	}

    private static WaittingDialog instance;
}

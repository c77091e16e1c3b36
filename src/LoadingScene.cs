using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public abstract class LoadingScene : MonoBehaviour
{
    /// <summary>
    /// Static fields outlive scene loads, so these values carry over into the loading scene.
    /// </summary>
    public static string NextScene;
    public static bool Loading;

    /// <summary>
    /// loadingSceneName must be a scene included in the build.
    /// </summary>
    public static void GotoScene(string nextSceneName, string loadingSceneName = "LoadingScene")
    {
    }

    void Awake()
    {
    }

    IEnumerator LoadNextSceneAsync()
    {
        return null;
    }

    protected abstract void Enter(System.Action callback);
    protected abstract void Exit(System.Action callback);
}

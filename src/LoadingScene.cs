/*
 * Moves between scenes by way of a loading scene. GotoScene stores the target in static state and
 * loads the loading scene. A subclass there plays an entry transition, then the target scene loads
 * asynchronously, then the subclass plays an exit transition. Loading stays true from GotoScene
 * until the exit callback runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public abstract class LoadingScene : MonoBehaviour
{
    public static string NextScene;
    public static bool Loading;

    public static void GotoScene(string nextSceneName, string loadingSceneName = "LoadingScene")
    {
        NextScene = nextSceneName;
        Loading = true;
        SceneManager.LoadScene(loadingSceneName);
    }

    void Awake()
    {
        // The loading view stays over the next scene's load and goes once it has faded out.
        DontDestroyOnLoad(this.transform.root.gameObject);
        // The coroutine runs on this persisted object, so it survives the target scene replacing
        // the loading scene.
        this.Enter(() => this.StartCoroutine(this.LoadNextSceneAsync()));
    }

    IEnumerator LoadNextSceneAsync()
    {
        yield return SceneManager.LoadSceneAsync(NextScene);
        this.Exit(() =>
        {
            Loading = false;
            Destroy(this.transform.root.gameObject);
        });
    }

    protected abstract void Enter(System.Action callback);
    protected abstract void Exit(System.Action callback);
}

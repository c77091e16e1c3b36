using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingBlankScene : MonoBehaviour
{
    /// <summary>
    /// Start runs after every Awake in the scene.
    /// </summary>
    void Start()
    {
        // The application comes up first (platform, real-name check), then the game goes through
        // the loading scene to its startup scene.
        _ = GameApplication.Instance;
        LoadingScene.GotoScene(GameApplication.StartupScene);
    }
}

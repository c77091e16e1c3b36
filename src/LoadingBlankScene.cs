using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingBlankScene : MonoBehaviour
{
    /// <summary>
    /// Start runs after every Awake in the scene.
    /// </summary>
    void Start()
    {
    }
}

// Stand-in for UnityEngine.SceneManagement: scenes are what the host registered (Host.RegisterScene, a name
// and an action that builds the scene's root objects). Loading unloads the roots not kept by
// DontDestroyOnLoad, then runs the build. LoadScene during a frame happens at the end of that frame;
// LoadSceneAsync completes on a later frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal string mName;

        public string name => mName;
        public bool isLoaded => mName != null;

        public static bool operator ==(Scene a, Scene b) => a.mName == b.mName;
        public static bool operator !=(Scene a, Scene b) => a.mName != b.mName;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => mName?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        internal static readonly List<KeyValuePair<string, Action>> sScenes = new List<KeyValuePair<string, Action>>();
        internal static Scene sActive;
        private static readonly List<Action> sDeferred = new List<Action>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() => sActive;

        private static int IndexOf(string name) => sScenes.FindIndex(p => p.Key == name);

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= sScenes.Count)
            {
                Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex);
                return;
            }
            LoadScene(sScenes[sceneBuildIndex].Key, mode);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (IndexOf(sceneName) < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (Host.sInStep) sDeferred.Add(() => Load(sceneName, mode));
            else Load(sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (IndexOf(sceneName) < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation();
            Engine.sPendingOps.Add((op, () =>
            {
                if (!op.allowSceneActivation) return false;
                Load(sceneName, mode);
                return true;
            }));
            return op;
        }

        internal static void RunDeferred()
        {
            Action[] loads = sDeferred.ToArray();
            sDeferred.Clear();
            foreach (Action a in loads) a();
        }

        private static void Load(string sceneName, LoadSceneMode mode)
        {
            int index = IndexOf(sceneName);
            Scene old = sActive;
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in Engine.RootsSnapshot())
                {
                    if (!go.mDontDestroyOnLoad) Engine.DestroyNow(go);
                }
                if (old.isLoaded) sceneUnloaded?.Invoke(old);
                sActive = new Scene { mName = sceneName };
            }
            try
            {
                sScenes[index].Value?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Scene loaded = new Scene { mName = sceneName };
            sceneLoaded?.Invoke(loaded, mode);
            if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, sActive);
        }

        internal static void Reset()
        {
            sScenes.Clear();
            sDeferred.Clear();
            sActive = default;
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
        }
    }
}

// Stand-in for UnityEngine.SceneManagement: scenes are what the host registered (Host.RegisterScene, a name
// and an action that builds the scene's root objects). Loading unloads the roots not kept by
// DontDestroyOnLoad, then runs the build. LoadScene during a frame happens at the end of that frame;
// LoadSceneAsync completes on a later frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string mName;

        public string name => mName;
    }

    public static class SceneManager
    {
        internal static readonly List<KeyValuePair<string, Action>> sScenes = new List<KeyValuePair<string, Action>>();
        internal static Scene sActive;
        private static readonly List<Action> sDeferred = new List<Action>();

        public static Scene GetActiveScene() => sActive;

        private static int IndexOf(string name) => sScenes.FindIndex(p => p.Key == name);

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= sScenes.Count)
            {
                Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex);
                return;
            }
            LoadScene(sScenes[sceneBuildIndex].Key);
        }

        public static void LoadScene(string sceneName)
        {
            if (IndexOf(sceneName) < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (Host.sInStep) sDeferred.Add(() => Load(sceneName));
            else Load(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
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
                Load(sceneName);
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

        private static void Load(string sceneName)
        {
            int index = IndexOf(sceneName);
            foreach (GameObject go in Engine.RootsSnapshot())
            {
                if (!go.mDontDestroyOnLoad) Engine.DestroyNow(go);
            }
            sActive = new Scene { mName = sceneName };
            try
            {
                sScenes[index].Value?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Reset()
        {
            sScenes.Clear();
            sDeferred.Clear();
            sActive = default;
        }
    }
}

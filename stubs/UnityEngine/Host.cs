// Stand-in for what the Unity player itself does: run frames (Step/Run), hold the scenes the host
// registers, and give tests and the example host the scene's roots and objects by path.
// (The input/screen part - Click, Drag, Type, Show - is in another part of this class.)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Host
    {
        internal static bool sInStep;

        /// <summary>One frame: time advances, then Start, coroutines, Invoke, Update, tweens, LateUpdate,
        /// physics contacts, end-of-frame coroutines, destroys, scene loads and finished async operations.</summary>
        public static void Step(float seconds)
        {
            if (sInStep) throw new InvalidOperationException("Host.Step called inside a frame");
            sInStep = true;
            try
            {
                Time.frameCount++;
                Time.unscaledDeltaTime = seconds;
                Time.deltaTime = seconds * Time.timeScale;
                Time.sUnscaledTime += seconds;
                Time.sTime += Time.deltaTime;

                Engine.RunStarts();
                Engine.RunCoroutines(false);
                Engine.RunInvokes();
                Engine.RunUpdate("Update");
                DG.Tweening.TweenRunner.Step(Time.deltaTime, Time.unscaledDeltaTime);
                Engine.RunUpdate("LateUpdate");
                Physics.Step(Time.deltaTime);
                Engine.RunCoroutines(true);
                Engine.RunPendingDestroys();
            }
            finally
            {
                sInStep = false;
            }
            SceneManagement.SceneManager.RunDeferred();
            Engine.RunPendingOps();
        }

        /// <summary>Steps frames of `step` seconds until `seconds` have passed.</summary>
        public static void Run(float seconds, float step = 1f / 30f)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / step));
            for (int i = 0; i < frames; i++)
                Step(step);
        }

        /// <summary>Registers a scene: the action creates the scene's root objects. The order of
        /// registration is the build order (scene index).</summary>
        public static void RegisterScene(string name, Action build)
        {
            var scenes = SceneManagement.SceneManager.sScenes;
            int i = scenes.FindIndex(p => p.Key == name);
            if (i >= 0) scenes[i] = new KeyValuePair<string, Action>(name, build);
            else scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>For tests: destroys everything (DontDestroyOnLoad too), forgets the scenes, time back to zero,
        /// kills the tweens, drops loaded resources and unsaved PlayerPrefs.</summary>
        public static void Reset()
        {
            Engine.Clear();
            SceneManagement.SceneManager.Reset();
            Time.Reset();
            DG.Tweening.TweenRunner.Clear();
            Resources.ClearCache();
            PlayerPrefs.Unload();
            Physics.Reset();
            Screen.SetResolution(1080, 1920, true);
            Application.sQuitRequested = false;
        }

        /// <summary>The root objects of the active scene, DontDestroyOnLoad ones included.</summary>
        public static IReadOnlyList<GameObject> Roots => Engine.RootsSnapshot();

        /// <summary>An active object by its path of names from a root, e.g. "Canvas/TaskPanel/close".</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (GameObject root in Engine.RootsSnapshot())
            {
                if (root.name != parts[0] || !root.activeInHierarchy) continue;
                GameObject found = FindActive(root, parts, 1);
                if (found != null) return found;
            }
            return null;
        }

        private static GameObject FindActive(GameObject go, string[] parts, int index)
        {
            if (index == parts.Length) return go;
            foreach (Transform child in go.transform.mChildren)
            {
                GameObject c = child.gameObject;
                if (c.name != parts[index] || !c.activeInHierarchy) continue;
                GameObject found = FindActive(c, parts, index + 1);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The path of names from the root to the object (as Find takes it).</summary>
        public static string PathOf(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
                path = t.gameObject.name + "/" + path;
            return path;
        }

        /// <summary>Sends OnApplicationFocus/OnApplicationPause to every active script.</summary>
        public static void Focus(bool focus)
        {
            Engine.Broadcast("OnApplicationFocus", focus);
            Engine.Broadcast("OnApplicationPause", !focus);
        }

        /// <summary>Whether the game asked to quit (Application.Quit).</summary>
        public static bool QuitRequested => Application.sQuitRequested;
    }
}

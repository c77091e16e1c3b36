using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LTool.Custom
{
    /// <summary>
    /// A page of the game that is a scene of its own: it binds its view when it wakes, and leaves for
    /// the race through the loading scene or goes back.
    /// </summary>
    public abstract class SceneBase : MonoBehaviour
    {
        public enum Page
        {
            motorcycle_scene
        }

        protected abstract SceneBase.Page page { get; }

        /// <summary>
        /// Binds the page's fields from its view.
        /// </summary>
        protected abstract void MapComponent();

        /// <summary>
        /// The view is bound before anything else runs.
        /// </summary>
        protected virtual void Awake()
        {
            this.MapComponent();
        }

        /// <summary>
        /// Nothing every page does each frame; a page adds its own.
        /// </summary>
        protected virtual void Update()
        {
        }

        /// <summary>
        /// Back to the scene the game starts in: through the loading scene or at once, after the black
        /// curtain has closed or straight away.
        /// </summary>
        protected void GoBack(bool loading, bool curtain)
        {
            if (curtain)
            {
                TransitionBlackCurtain.mInstance.ccOnComplete += () => this.GoBack(loading, false);
                TransitionBlackCurtain.mInstance.BeginTransition();
                return;
            }
            if (loading)
            {
                LoadingScene.GotoScene(GameApplication.StartupScene);
            }
            else
            {
                SceneManager.LoadScene(GameApplication.StartupScene);
            }
        }

        /// <summary>
        /// To the race through the loading scene.
        /// </summary>
        protected void GoLoading()
        {
            LoadingScene.GotoScene(GameApplication.StartupScene);
        }
    }
}

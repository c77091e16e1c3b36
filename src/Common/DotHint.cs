using UnityEngine;

namespace Common
{
	/// <summary>
	/// The red-dot badge (view UIPrefabs/DotHint) hung on a button.
	/// </summary>
	public static class DotHint
	{
		public static GameObject Add(GameObject parent, Vector3 scale)
		{
			GameObject dotHint = Object.Instantiate(Resources.Load<GameObject>("UIPrefabs/DotHint"), parent.transform);
			dotHint.transform.localScale = scale;
			return dotHint;
		}

		public static void Remove(GameObject dotHint)
		{
			Object.Destroy(dotHint);
		}
	}

	/// <summary>
	/// Where the badges of each scene hang: the object named after the place.
	/// </summary>
	public static class DotHintRuntime
	{
		public enum MainScene
		{
			HomeMenu
		}

		private static DotHintScenes sInstance;

		public static DotHintScenes GetInstance()
		{
			if (sInstance == null)
			{
				sInstance = new DotHintScenes();
			}
			return sInstance;
		}
	}

	public class DotHintScenes
	{
		public DotHintMainScene MainScene = new DotHintMainScene();
	}

	public class DotHintMainScene
	{
		/// <summary>
		/// The active object the place's badge hangs on; null when the scene has none.
		/// </summary>
		public GameObject GetBadge(DotHintRuntime.MainScene place)
		{
			return GameObject.Find(place.ToString());
		}
	}
}

using UnityEngine;

namespace ZALMENEX
{
	public static class GameObjectExtension
	{
		/// <summary>
		/// Gives the object back when it is done with. Nothing pools popups, so it is destroyed.
		/// </summary>
		public static void Release(this GameObject gameObject)
		{
			Object.Destroy(gameObject);
		}
	}
}

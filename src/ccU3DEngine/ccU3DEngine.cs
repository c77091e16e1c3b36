using System;
using UnityEngine;
using UnityEngine.UI;

namespace ccU3DEngine
{
	/// <summary>
	/// Resource paths of the HUD views, by category.
	/// </summary>
	public static class AssetCategoryNames
	{
		public const string UI_HUD = "UI_HUD/CurrencyTips";

		public const string UI_HUD_SP = "UI_HUD_SP/CurrencyTips";
	}

	public class ccUpdateSelect
	{
		public static readonly ccUpdateSelect self = new ccUpdateSelect();

		/// <summary>
		/// Instantiates the view at path id and returns its component of the given type.
		/// </summary>
		public UnityEngine.Object LoadPrefab(string id, Type type, bool dontDestroyOnLoad)
		{
			GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(id));
			if (dontDestroyOnLoad)
			{
				UnityEngine.Object.DontDestroyOnLoad(go);
			}
			return go.GetComponent(type);
		}
	}

	/// <summary>
	/// The race scene's cameras: the world camera and the one the HUD canvas renders with.
	/// </summary>
	public class GamePlayCameraLogic : MonoBehaviour
	{
		public static GamePlayCameraLogic self;

		public Camera mainCamera;

		public Camera canvasCamera;

		private void Awake()
		{
			self = this;
		}
	}

	/// <summary>
	/// Marks a HUD object with the currency it shows: 0 coin, 1 gem, 2 flag.
	/// </summary>
	public class CurrencyIcon : MonoBehaviour
	{
		public int iconType;
	}

	public class CurrencyIconData
	{
		public Sprite sprIcon;
	}

	public static class ccChangeGameUIManager
	{
		private static readonly string[] sIconPaths = { "UI/Icons/coin", "UI/Icons/gem", "UI/Icons/flag" };

		public static CurrencyIconData GetCurrencyIconDataByType(int iconType)
		{
			return new CurrencyIconData { sprIcon = Resources.Load<Sprite>(sIconPaths[iconType]) };
		}
	}

	public static class ccUguiUtil
	{
		/// <summary>
		/// The HUD camera shows one world unit per screen pixel, so a screen point lies at the
		/// screen corner's world point (rayOrigin) plus its pixel offsets.
		/// </summary>
		public static void SetScreenPos(Vector3 screenPos, Transform root, Vector3 rayOrigin)
		{
			root.position = new Vector3(rayOrigin.x + screenPos.x, rayOrigin.y + screenPos.y, root.position.z);
		}
	}

	public static class ccMathUtil
	{
		public static int Round(float value)
		{
			return (int)Math.Round(value);
		}
	}

	public static class ccImageExtensions
	{
		public static void SetSprite(this Image image, Sprite sprite)
		{
			image.sprite = sprite;
		}
	}
}

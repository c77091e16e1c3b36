using System.Collections.Generic;
using GameProtocol;

namespace EventSystem
{
	/// <summary>
	/// A loader of the game's resources by folder and name (through ResourceMgr). Recycle gives it
	/// back, and the next Load hands it out again.
	/// </summary>
	public class StockLoader
	{
		private static readonly Stack<StockLoader> sPool = new Stack<StockLoader>();

		public static StockLoader Load()
		{
			return sPool.Count > 0 ? sPool.Pop() : new StockLoader();
		}

		/// <summary>
		/// The resource at path + name (path ends with '/').
		/// </summary>
		public StockRes GetRes(string path, string name)
		{
			return new StockRes(ResourceMgr.Instance.Load(path + name));
		}

		public void Recycle()
		{
			sPool.Push(this);
		}
	}
}

namespace GameProtocol
{
	/// <summary>
	/// One loaded resource.
	/// </summary>
	public class StockRes
	{
		private UnityEngine.Object mAsset;

		public StockRes(UnityEngine.Object asset)
		{
			this.mAsset = asset;
		}

		/// <summary>
		/// The resource as a view; null when it is none.
		/// </summary>
		public UnityEngine.GameObject GameObject()
		{
			return this.mAsset as UnityEngine.GameObject;
		}
	}
}

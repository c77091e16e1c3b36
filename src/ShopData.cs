using System;
using GameSystem.I18N;
using GameSystem.Live;

public abstract class ShopData
{
	public abstract ShopData.ItemType type { get; }

	public event Action<ShopData, string> onGetted;

	public event Action<ShopData> onUpgraded;

	public event Action onWatchAds;

	/// <summary>
	/// Private setters mean only ShopData itself can change these values; subclasses and callers
	/// can only read them.
	/// </summary>
	public int index { get; private set; }

	public string id { get; private set; }

	public string key { get; private set; }

	public QualityTemplate quality { get; private set; }

	public bool activityGet { get; private set; }

	public int unlockLevel { get; private set; }

	public bool unlock
	{
		get
		{
			return default(bool);
		}
	}

	public int getGemPrice { get; private set; }

	public string getIAP { get; private set; }

	public string iapPrice
	{
		get
		{
			return null;
		}
	}

	public int getAdsTimes { get; private set; }

	/// <summary>
	/// Abstract with a protected setter, so each subclass decides where the ad-watch count is kept,
	/// and outside code can only read it.
	/// </summary>
	public abstract int watchAdsTimes { get; protected set; }

	public bool getted { get; private set; }

	public abstract int upgradeCoinCost { get; }

	protected ShopData()
	{
	}

	public void WatchAds()
	{
	}

	public void Get(string method)
	{
	}

	/// <summary>
	/// Every subclass must supply this, and because it is protected, outside code cannot call it.
	/// </summary>
	protected abstract void OnLevelUpdate();

	public int level { get; private set; }

	public int maxLevel { get; private set; }

	public bool isMaxLevel
	{
		get
		{
			return default(bool);
		}
	}

	public abstract string name { get; }

	public abstract string nameMax { get; }

	private void OnIapRestored(string productIdentifier, string receipt)
	{
	}

	public void Upgrade(string site)
	{
	}

	public enum ItemType
	{
		weapon,
		motor
	}
}

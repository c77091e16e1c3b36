using System;
using System.Collections.Generic;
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
			return GameManager.playerLevel >= this.unlockLevel;
		}
	}

	public int getGemPrice { get; private set; }

	public string getIAP { get; private set; }

	/// <summary>
	/// The product's price as the store shows it: the text kept under the product's identifier.
	/// </summary>
	public string iapPrice
	{
		get
		{
			return GameManager.GetText(this.getIAP);
		}
	}

	public int getAdsTimes { get; private set; }

	/// <summary>
	/// Abstract with a protected setter, so each subclass decides where the ad-watch count is kept,
	/// and outside code can only read it.
	/// </summary>
	public abstract int watchAdsTimes { get; protected set; }

	/// <summary>
	/// Kept in the save under the item's id.
	/// </summary>
	public bool getted
	{
		get
		{
			return YHPlayerPrefs.GetInt(this.id + "_getted") == 1;
		}
		private set
		{
			YHPlayerPrefs.SetInt(this.id + "_getted", value ? 1 : 0);
		}
	}

	public abstract int upgradeCoinCost { get; }

	protected ShopData()
	{
		GameManager.onIapRestored += this.OnIapRestored;
	}

	/// <summary>
	/// Takes the item's row values; the subclass calls it from its constructor once its template is set.
	/// </summary>
	protected void Init(int index, string key, QualityTemplate quality, bool activityGet, int unlockLevel, int getGemPrice, string getIAP, int getAdsTimes, int maxLevel)
	{
		this.index = index;
		this.id = this.type + "_" + key;
		this.key = key;
		this.quality = quality;
		this.activityGet = activityGet;
		this.unlockLevel = unlockLevel;
		this.getGemPrice = getGemPrice;
		this.getIAP = getIAP;
		this.getAdsTimes = getAdsTimes;
		this.maxLevel = maxLevel;
		this.OnLevelUpdate();
	}

	/// <summary>
	/// One more ad watched toward getAdsTimes; the item is got when the count is reached.
	/// </summary>
	public void WatchAds()
	{
		this.watchAdsTimes++;
		if (this.watchAdsTimes >= this.getAdsTimes)
		{
			this.Get("ads");
		}
		if (this.onWatchAds != null)
		{
			this.onWatchAds();
		}
	}

	public void Get(string method)
	{
		this.getted = true;
		GameManager.TrackGetEqu(this.type, this.key, this.quality, method);
		if (this.onGetted != null)
		{
			this.onGetted(this, method);
		}
	}

	/// <summary>
	/// Every subclass must supply this, and because it is protected, outside code cannot call it.
	/// </summary>
	protected abstract void OnLevelUpdate();

	/// <summary>
	/// Kept in the save under the item's id; 1 until the first upgrade.
	/// </summary>
	public int level
	{
		get
		{
			return YHPlayerPrefs.GetInt(this.id + "_level", 1);
		}
		private set
		{
			YHPlayerPrefs.SetInt(this.id + "_level", value);
		}
	}

	public int maxLevel { get; private set; }

	public bool isMaxLevel
	{
		get
		{
			return this.level >= this.maxLevel;
		}
	}

	public abstract string name { get; }

	public abstract string nameMax { get; }

	private void OnIapRestored(string productIdentifier, string receipt)
	{
		if (!this.getted && productIdentifier == this.getIAP)
		{
			this.Get("iap_restore");
		}
	}

	public void Upgrade(string site)
	{
		this.level++;
		this.OnLevelUpdate();
		GameManager.Track("upgrade_equ", new Dictionary<string, object>
		{
			{ "type", this.type.ToString() },
			{ "key", this.key },
			{ "level", this.level },
			{ "site", site }
		});
		TaskManager.AddProgress(TaskType.kUpgrade, 1);
		if (this.onUpgraded != null)
		{
			this.onUpgraded(this);
		}
	}

	public enum ItemType
	{
		weapon,
		motor
	}
}

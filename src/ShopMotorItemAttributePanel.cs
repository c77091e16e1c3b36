using UnityEngine;
using UnityEngine.UI;
using ZALMENEX;

/// <summary>
/// 商店道具-载具道具的参数面板
/// </summary>
public class ShopMotorItemAttributePanel : ShopItemAttributePanel
{
	public override string activityDescriptionKey { get { return "shop_item_activity_tip_start"; } }
	public override string attributeNameKey { get { return "attribute_human_armor_bonus"; } }

	/// <summary>
	/// Sets the top of the attribute scale, so the actor's shield bonus is shown as a fraction of
	/// the config's Motor_attribute_max.
	/// </summary>
	public override float attributeMaxValue
	{
		get
		{
			return GameManager.config.Motor_attribute_max;
		}
	}
	public override float attributeValue
	{
		get
		{
			// Read on every access, so the panel shows the current bonus of the item after an
			// upgrade.
			return ((ShopDataMotorcycle)this.shopData).attribute.refValue;
		}
	}

	public override GameManager.eAdsTag buyAdsTag	{ get { return GameManager.eAdsTag.reward_shop_motor; } }
	public override GameManager.eAdsTag upgradeAdsTag { get { return GameManager.eAdsTag.reward_shop_motor_upgrade; } }

	private ConfigurationMotorcycle mPreviewMotorcycle;

	/// <summary>
	/// The motorcycle the panel holds (the garage's configuration or preview of it); the panel shows
	/// its shop entry.
	/// </summary>
	public ConfigurationMotorcycle previewMotorcycle
	{
		get
		{
			return this.mPreviewMotorcycle;
		}
		set
		{
			this.mPreviewMotorcycle = value;
			this.shopData = value.ccShopData;
		}
	}

	/// <summary>
	/// Typed shortcut for the generic base Create.
	/// </summary>
	public static ShopMotorItemAttributePanel Create(Transform parent)
	{
		return ShopItemAttributePanel.Create<ShopMotorItemAttributePanel>(parent);
	}
}

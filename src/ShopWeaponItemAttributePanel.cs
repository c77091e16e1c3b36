using UnityEngine;
using UnityEngine.UI;
using ZALMENEX;

/// <summary>
/// 商店道具-武器道具的参数面板
/// </summary>
public class ShopWeaponItemAttributePanel : ShopItemAttributePanel
{
	public override string activityDescriptionKey { get { return "shop_item_activity_tip_stop"; } }
	public override string attributeNameKey { get { return "shop_item_attribute_evaluation"; } }

	/// <summary>
	/// Sets the top of the attribute scale, so the actor's weapon level is shown as a fraction of
	/// the config's Weapon_attribute_max.
	/// </summary>
	public override float attributeMaxValue
	{
		get
		{
			return GameManager.config.Weapon_attribute_max;
		}
	}
	public override float attributeValue
	{
		get
		{
			// Read on every access, so the panel shows the current level of the item after an
			// upgrade.
			return ((ShopDataWeapon)this.shopData).attribute.refValue;
		}
	}

	public override GameManager.eAdsTag buyAdsTag	  { get { return GameManager.eAdsTag.reward_shop_weapon; } }
	public override GameManager.eAdsTag upgradeAdsTag { get { return GameManager.eAdsTag.reward_shop_weapon_upgrade; } }

	/// <summary>
	/// Typed shortcut for the generic base Create.
	/// </summary>
	public static ShopWeaponItemAttributePanel Create(Transform parent)
	{
		return ShopItemAttributePanel.Create<ShopWeaponItemAttributePanel>(parent);
	}
}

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
	/// MAX_WEAPON.
	/// </summary>
	public override float attributeMaxValue
	{
		get
		{
			var bonus = ShopItemManager.MAX_WEAPON;
			return bonus;
		}
	}
	public override float attributeValue
	{
		get
		{
			// Read on every access, so the panel shows the current level for actorID after an
			// upgrade.
			var bonus = ShopItemManager.Instance.GetWeaponLevel(this.actorID);
			return bonus;
		}
	}

	public override GameManager.eAdsTag buyAdsTag	  { get { return GameManager.eAdsTag.ShopWeaponItemBuyAdsTag; } }
	public override GameManager.eAdsTag upgradeAdsTag { get { return GameManager.eAdsTag.ShopWeaponItemUpgradeAdsTag; } }

	/// <summary>
	/// Typed shortcut for the generic base Create.
	/// </summary>
	public static ShopWeaponItemAttributePanel Create(Transform parent)
	{
		return ShopItemAttributePanel.Create<ShopWeaponItemAttributePanel>(parent);
	}
}

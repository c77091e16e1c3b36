/*
 * Two TrialPanel subclasses supply the panel's attribute label key, attribute maximum and current
 * value, reward-ad tag and icon from a motorcycle or weapon shop entry. Every property casts
 * shopData to the matching type, so shopData must hold that type before any of them is read. The
 * motor panel leaves shopData to the caller, while the weapon panel looks it up by the config's
 * trial weapon key.
 */
using UnityEngine;
using UnityEngine.UI;

public class MotorTrialPanel : TrialPanel {
    public override string attributeNameKey => "attribute_human_armor_bonus";

    public override float attributeMaxValue => GameManager.config.Motor_attribute_max;

    public override float attributeValue => ((ShopDataMotorcycle)this.shopData).maxAttribute.refValue;

    public override GameManager.eAdsTag adsTag => GameManager.eAdsTag.reward_trial_motor;

    public override string displayIcon => ((ShopDataMotorcycle)this.shopData).template.icon;

    /// <summary>
    /// The caller sets the motorcycle to offer (shopData).
    /// </summary>
    public static MotorTrialPanel Create(Transform parent) {
        return TrialPanel.Create<MotorTrialPanel>(parent);
    }
}

public class WeaponTrialPanel : TrialPanel {
    public override string attributeNameKey => "shop_item_attribute_evaluation";

    public override float attributeMaxValue => GameManager.config.Weapon_attribute_max;

    public override float attributeValue => ((ShopDataWeapon)this.shopData).maxAttribute.refValue;

    public override GameManager.eAdsTag adsTag => GameManager.eAdsTag.reward_trial_weapon;

    public override string displayIcon => ((ShopDataWeapon)this.shopData).template.icon;

    /// <summary>
    /// Offers the config's trial weapon (TrialWeapon).
    /// </summary>
    public static WeaponTrialPanel Create(Transform parent) {
        WeaponTrialPanel panel = TrialPanel.Create<WeaponTrialPanel>(parent);
        // Takes the entry from ShopDataWeapon.list whose key equals the configured trial weapon's
        // key.
        panel.shopData = ShopDataWeapon.list.Find(sd => sd.key == GameManager.config.TrialWeapon.key);
        return panel;
    }
}

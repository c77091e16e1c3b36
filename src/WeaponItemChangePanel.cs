/// <summary>
/// Item change pop-up offering a weapon: the one the view UIPrefabs/ItemChangePanel holds.
/// </summary>
public class WeaponItemChangePanel : ItemChangePanel
{
    public override string attributeNameKey => "shop_item_attribute_evaluation";

    public override float attributeMaxValue => GameManager.config.Weapon_attribute_max;

    public override float attributeValue => ((ShopDataWeapon)this.shopData).attribute.refValue;

    public override string displayIcon => ((ShopDataWeapon)this.shopData).template.icon;

    public override string descriptionKey => "item_change_weapon_description";

    public override GameManager.eAdsTag adsTag => GameManager.eAdsTag.reward_change_weapon;
}

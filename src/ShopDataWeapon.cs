using System.Collections.Generic;

/// <summary>
/// Shop entry typed to weapon templates and their attribute templates.
/// </summary>
public class ShopDataWeapon : ShopDataGenericity<WeaponTemplate, WeaponAttributeTemplate>
{
	/// <summary>
	/// One entry per WeaponTemplate row, in the table's order (index = place in this list).
	/// </summary>
	public static readonly List<ShopDataWeapon> list = new List<ShopDataWeapon>();

	private ShopDataWeapon(int index, WeaponTemplate template)
	{
		this.template = template;
		this.Init(index, template.key, template.quality, template.activityGet, template.unlockLevel, template.getGemPrice, template.getIAP, template.getAdsTimes, template.attributeList.Count);
	}

	/// <summary>
	/// The attribute row of the current level, and the last row as the maximum.
	/// </summary>
	protected override void OnLevelUpdate()
	{
		this.attribute = this.template.attributeList[this.level - 1];
		this.maxAttribute = this.template.attributeList[this.template.attributeList.Count - 1];
	}
	public override string name
	{
		get
		{
			return this.template.nameList[0].text;
		}
	}
	public override string nameMax
	{
		get
		{
			return this.template.nameList[this.template.nameList.Count - 1].text;
		}
	}
	/// <summary>
	/// The coins from the current level to the next: the current attribute row's cost.
	/// </summary>
	public override int upgradeCoinCost
	{
		get
		{
			return this.attribute.upgradeCoinCost;
		}
	}
	public override int watchAdsTimes
	{
		get
		{
			return YHPlayerPrefs.GetInt(this.id + "_watchAdsTimes");
		}
		// The protected setter lets only derived shop types change this count.
		protected set
		{
			YHPlayerPrefs.SetInt(this.id + "_watchAdsTimes", value);
		}
	}
	public override ShopData.ItemType type
	{
		get
		{
			return ShopData.ItemType.weapon;
		}
	}
	static ShopDataWeapon()
	{
		foreach (WeaponTemplate template in WeaponTemplate.Lis())
		{
			list.Add(new ShopDataWeapon(list.Count, template));
		}
	}
}

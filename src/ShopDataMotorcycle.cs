/// <summary>
/// Shop entry typed to motorcycle templates and their attribute templates.
/// </summary>
public class ShopDataMotorcycle : ShopDataGenericity<MotorcycleTemplate, MotorcycleAttributeTemplate>
{
	protected override void OnLevelUpdate()
	{
	}
	public override string name
	{
		get
		{
			return null;
		}
	}
	public override string nameMax
	{
		get
		{
			return null;
		}
	}
	public override int upgradeCoinCost
	{
		get
		{
			return default(int);
		}
	}
	public override int watchAdsTimes
	{
		get
		{
			return default(int);
		}
		// The protected setter lets only derived shop types change this count.
		protected set
		{
		}
	}
	public override ShopData.ItemType type
	{
		get
		{
			return default(ShopData.ItemType);
		}
	}
	static ShopDataMotorcycle()
	{
	}
}

/// <summary>
/// One motorcycle as the player has it: its shop entry, whether it is the chosen one, and the
/// tool and seat fitted to it (kept in the save under the item's id; 0 = the stock ones). Where it
/// is shown is up to the subclass.
/// </summary>
public abstract class ConfigurationMotorcycle
{
    private readonly ShopDataMotorcycle mShopData;

    protected ConfigurationMotorcycle(ShopDataMotorcycle shopData)
    {
        this.mShopData = shopData;
    }

    public ShopDataMotorcycle ccShopData { get { return this.mShopData; } }

    public bool ccSelect { get { return PlayerData.GetCustomer().selectMotorcycleIndex == this.mShopData.index; } }

    public int ccToolId { get { return YHPlayerPrefs.GetInt(this.mShopData.id + "_toolId"); } }

    public int ccSeatId { get { return YHPlayerPrefs.GetInt(this.mShopData.id + "_seatId"); } }

    /// <summary>
    /// Shows the motorcycle as it is configured.
    /// </summary>
    public abstract void Preview();
}

/// <summary>
/// The player's side of the save as the pages read it: the level (GameManager.playerLevel) and
/// the motorcycle chosen in the garage (its place in the motorcycle table).
/// </summary>
public class PlayerData
{
    public static readonly PlayerData singleton = new PlayerData();

    public static PlayerData GetCustomer()
    {
        return singleton;
    }

    public int Level
    {
        get
        {
            return GameManager.playerLevel;
        }
    }

    public int selectMotorcycleIndex
    {
        get
        {
            return YHPlayerPrefs.GetInt("selectMotorcycleIndex");
        }
        set
        {
            YHPlayerPrefs.SetInt("selectMotorcycleIndex", value);
        }
    }
}

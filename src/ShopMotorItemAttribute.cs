using UnityEngine;

/// <summary>
/// The attribute badge over a garage motorcycle.
/// </summary>
public class ShopMotorItemAttribute : MonoBehaviour
{
    /// <summary>
    /// Whether the badge shows.
    /// </summary>
    public bool ccEnable
    {
        get
        {
            return this.gameObject.activeSelf;
        }
        set
        {
            this.gameObject.SetActive(value);
        }
    }
}

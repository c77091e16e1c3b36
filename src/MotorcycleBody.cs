using UnityEngine;

/// <summary>
/// The body of a garage motorcycle, the part that moves along the row.
/// </summary>
public class MotorcycleBody : MonoBehaviour
{
    /// <summary>
    /// The local z the body stands at as the bike in front.
    /// </summary>
    public float mReadyZ;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The motorcycles of the game, one per row of the shop's list (same order), each shown in the
/// garage by its preview: the previews stand in a row along z with the selected one in front.
/// </summary>
public class MotorcycleResource
{
    private static MotorcycleResource sInstance;

    /// <summary>
    /// The z between two bikes of the row: the one behind the front bike stands beyond 72.
    /// </summary>
    private const float kSpacingZ = 100f;

    private readonly List<ConfigurationMotorcycle> mMotorcycles = new List<ConfigurationMotorcycle>();

    private readonly PreviewMotorcycle[] mPreviewMotorcycles;

    public static MotorcycleResource ccInstance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new MotorcycleResource();
            }
            return sInstance;
        }
    }

    private MotorcycleResource()
    {
        foreach (ShopDataMotorcycle shopData in ShopDataMotorcycle.list)
        {
            this.mMotorcycles.Add(new PreviewMotorcycle(shopData));
        }
        this.mPreviewMotorcycles = new PreviewMotorcycle[this.mMotorcycles.Count];
    }

    public List<ConfigurationMotorcycle> ccMotorcycles { get { return this.mMotorcycles; } }

    /// <summary>
    /// One slot per motorcycle, filled by its Preview(); empty where the garage has no such bike.
    /// </summary>
    public PreviewMotorcycle[] ccPreviewMotorcycles { get { return this.mPreviewMotorcycles; } }

    /// <summary>
    /// The garage's root of the bikes, with the tools and seats laid out by them; the garage sets it.
    /// </summary>
    public Transform ccMotorRoot { get; set; }

    public void ShowToolResource(int toolId)
    {
        this.ShowResource("tool_", toolId);
    }

    public void ShowSeatResource(int seatId)
    {
        this.ShowResource("seat_", seatId);
    }

    /// <summary>
    /// Of the motor root's children named prefix + id, only the one of this id shows.
    /// </summary>
    private void ShowResource(string prefix, int id)
    {
        for (int i = 0; i < this.ccMotorRoot.childCount; i++)
        {
            Transform child = this.ccMotorRoot.GetChild(i);
            if (child.name.StartsWith(prefix))
            {
                child.gameObject.SetActive(child.name == prefix + id);
            }
        }
    }

    /// <summary>
    /// Brings the motorcycle at motorcycleIndex to the front, at its body's ready z, and the others
    /// behind it in order along the row. With loop an index past either end goes round the row,
    /// without it stops at the last motorcycle. Returns the index brought to the front.
    /// </summary>
    public int SwitchMotorcycle(int motorcycleIndex, bool loop)
    {
        int count = this.mPreviewMotorcycles.Length;
        int front = loop ? (motorcycleIndex % count + count) % count : Mathf.Min(motorcycleIndex, count - 1);
        for (int i = 0; i < count; i++)
        {
            PreviewMotorcycle previewMotorcycle = this.mPreviewMotorcycles[i];
            if (previewMotorcycle == null)
            {
                continue;
            }
            int place = (i - front + count) % count;
            Transform body = previewMotorcycle.ccMotorcycleBody_Transform;
            Vector3 position = body.localPosition;
            position.z = place == 0 ? previewMotorcycle.ccMotorcycleBody.mReadyZ : place * kSpacingZ;
            body.localPosition = position;
        }
        return front;
    }
}

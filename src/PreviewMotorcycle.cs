using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A motorcycle shown in the garage: the bike of its key under the garage's motor root, with the
/// body that moves along the row, the attribute badge over it and the raycaster of the badge's
/// canvas.
/// </summary>
public class PreviewMotorcycle : ConfigurationMotorcycle
{
    private Transform mMotorcycleBody_Transform;
    private MotorcycleBody mMotorcycleBody;
    private ShopMotorItemAttribute mShopMotorItemAttribute;
    private GraphicRaycaster mGraphicRaycaster;

    public PreviewMotorcycle(ShopDataMotorcycle shopData) : base(shopData)
    {
    }

    public Transform ccMotorcycleBody_Transform { get { return this.mMotorcycleBody_Transform; } }
    public MotorcycleBody ccMotorcycleBody { get { return this.mMotorcycleBody; } }
    public ShopMotorItemAttribute ccShopMotorItemAttribute { get { return this.mShopMotorItemAttribute; } }
    public GraphicRaycaster ccGraphicRaycaster { get { return this.mGraphicRaycaster; } }

    /// <summary>
    /// Takes the garage's bike of this key and its slot among the previews; the slot stays empty
    /// when the garage has no such bike.
    /// </summary>
    public override void Preview()
    {
        MotorcycleResource motorcycleResource = MotorcycleResource.ccInstance;
        Transform bike = motorcycleResource.ccMotorRoot.Find(this.ccShopData.key);
        if (bike == null)
        {
            motorcycleResource.ccPreviewMotorcycles[this.ccShopData.index] = null;
            return;
        }
        this.mMotorcycleBody_Transform = bike.Find("body");
        this.mMotorcycleBody = this.mMotorcycleBody_Transform.GetComponent<MotorcycleBody>();
        this.mGraphicRaycaster = this.mMotorcycleBody_Transform.Find("canvas").GetComponent<GraphicRaycaster>();
        this.mShopMotorItemAttribute = this.mMotorcycleBody_Transform.Find("canvas/attribute").GetComponent<ShopMotorItemAttribute>();
        motorcycleResource.ccPreviewMotorcycles[this.ccShopData.index] = this;
    }
}

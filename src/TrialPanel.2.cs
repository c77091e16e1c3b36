using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Trial panel offering a motorbike; its overrides supply the attribute name key, values, ad tag
/// and icon the base panel shows.
/// </summary>
public class MotorTrialPanel : TrialPanel {
    public override string attributeNameKey => null;

    public override float attributeMaxValue => 0;

    public override float attributeValue => 0;

    public override GameManager.eAdsTag adsTag => default;

    public override string displayIcon => null;

    public static MotorTrialPanel Create(Transform parent) {
        return null;
    }
}

/// <summary>
/// Same contract as MotorTrialPanel, but the offer is for a weapon.
/// </summary>
public class WeaponTrialPanel : TrialPanel {
    public override string attributeNameKey => null;

    public override float attributeMaxValue => 0;

    public override float attributeValue => 0;

    public override GameManager.eAdsTag adsTag => default;

    public override string displayIcon => null;

    public static WeaponTrialPanel Create(Transform parent) {
        return null;
    }
}

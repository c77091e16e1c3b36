/// <summary>
/// What is recommended: nothing, a motorcycle or a weapon.
/// </summary>
public enum RecommendType
{
	kNone,
	kMotorcycle,
	kWeapon,
}

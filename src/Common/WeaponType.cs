/*
 * Two weapon kinds, melee and ranged, in the Common namespace.
 */
namespace Common
{
	public enum WeaponType
	{
		kMelee,
		kRanged,
	}
}

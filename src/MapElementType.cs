/// <summary>
/// Kinds of map element, from accelerators to jumping platforms.
/// </summary>
public enum MapElementType
{
	kAccelerator,
	kAirBlock,
	kAnimated,
	kGem,
	kJumpingPlatform,
}

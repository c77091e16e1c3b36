/// <summary>
/// The two kinds of boss: kCar and kCopter.
/// </summary>
public enum BossType
{
	kCar,
	kCopter,
}

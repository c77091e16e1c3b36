/// <summary>
/// Task kinds. Map1Controller reports the first three after each race.
/// </summary>
public enum TaskType
{
	kCompleteLevel,
	kDefeatPlayer,
	kWinRace,
	kUpgrade,
}

/// <summary>
/// Level kinds; Map1Controller creates a boss only for kRaceBoss.
/// </summary>
public enum LevelType
{
	kGameLevel,
	kRaceBoss,
	kTheme,
}

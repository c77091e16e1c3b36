/// <summary>
/// Urgent task kinds: defeat players, rank first, collect gems.
/// </summary>
public enum UrgentTaskType
{
	kDefeatPlayer,
	kRankFirst,
	kCollectGem,
}

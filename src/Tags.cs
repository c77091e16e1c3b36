/// <summary>
/// The tags the game's objects carry, for CompareTag.
/// </summary>
public static class Tags
{
    public const string colliders = "Colliders";
    public const string fireworksRocket = "FireworksRocket";
}

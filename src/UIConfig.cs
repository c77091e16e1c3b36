/// <summary>
/// Settings of the build the UI reads.
/// </summary>
public static class UIConfig
{
	/// <summary>
	/// The store channel of the build; empty or "DEFAULT" is the overseas build.
	/// </summary>
	public static string ChannelID = "DEFAULT";
}

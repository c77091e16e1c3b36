using System.Collections.Generic;

/// <summary>
/// One promoted game: its title and the materials (video, link) that present it.
/// </summary>
public class MoreGameGroup
{
    public string GameTitle;

    public List<MoreGameMaterial> Materials = new List<MoreGameMaterial>();
}

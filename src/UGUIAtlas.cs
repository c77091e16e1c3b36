using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class UGUIAtlas
{
    public enum AtlasType {
        game,
    }

    /// <summary>
    /// One entry per AtlasType, each pairing the SpriteAtlas with a name-to-sprite map.
    /// </summary>
    private static Dictionary<AtlasType, SpriteAtlasInfo> atlas;
    public class SpriteAtlasInfo {
        public SpriteAtlas spriteAtlas;
        public Dictionary<string, Sprite> sprites;
    }
    /// <summary>
    /// The name must match a sprite name in the atlas exactly.
    /// </summary>
    public static Sprite GetSprite(string name)
    {
        return null;
    }
    public static Sprite GetSprite(AtlasType type, string name)
    {
        return null;
    }
}

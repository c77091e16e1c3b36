/*
 * Loads sprite atlases from Resources on demand. It caches each atlas by type and each sprite by
 * name within its atlas. The one-argument overload reads from the game atlas.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class UGUIAtlas
{
    public enum AtlasType {
        game,
    }

    private static Dictionary<AtlasType, SpriteAtlasInfo> atlas;
    public class SpriteAtlasInfo {
        public SpriteAtlas spriteAtlas;
        public Dictionary<string, Sprite> sprites;
    }
    public static Sprite GetSprite(string name)
    {
        return GetSprite(AtlasType.game, name);
    }
    /// <summary>
    /// Loads the atlas "UIAtlas/&lt;type&gt;" on first use and keeps each sprite once asked for.
    /// </summary>
    public static Sprite GetSprite(AtlasType type, string name)
    {
        if (atlas == null) {
            atlas = new Dictionary<AtlasType, SpriteAtlasInfo>();
        }
        SpriteAtlasInfo info;
        if (!atlas.TryGetValue(type, out info)) {
            info = new SpriteAtlasInfo();
            // The path is built from the enum name, so AtlasType.game loads "UIAtlas/game".
            info.spriteAtlas = Resources.Load<SpriteAtlas>("UIAtlas/" + type);
            info.sprites = new Dictionary<string, Sprite>();
            atlas[type] = info;
        }
        Sprite sprite;
        if (!info.sprites.TryGetValue(name, out sprite)) {
            sprite = info.spriteAtlas.GetSprite(name);
            // The result is stored even when it is null, so a missing name is not looked up again.
            // Later calls get the same Sprite rather than a fresh clone from
            // SpriteAtlas.GetSprite.
            info.sprites[name] = sprite;
        }
        return sprite;
    }
}

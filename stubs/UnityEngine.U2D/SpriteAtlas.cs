// Stand-in for Unity's UnityEngine.U2D.SpriteAtlas: a placeholder atlas (a .spriteatlas file under Resources/ naming its
// sprites, one a line) hands out a blank Sprite for a name it holds and null for any other, as the engine does.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        private readonly HashSet<string> mNames;

        internal SpriteAtlas(IEnumerable<string> names) { mNames = new HashSet<string>(names); }

        public Sprite GetSprite(string name)
        {
            if (!mNames.Contains(name)) return null;
            Texture2D texture = new Texture2D(2, 2) { name = name };
            Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            sprite.name = name;
            return sprite;
        }
    }
}

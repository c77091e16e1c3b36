// Stand-in for Unity's UnityEngine.U2D.SpriteAtlas: a placeholder atlas hands out a blank Sprite for any name.
namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public Sprite GetSprite(string name)
        {
            Texture2D texture = new Texture2D(2, 2) { name = name };
            Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            sprite.name = name;
            return sprite;
        }
    }
}

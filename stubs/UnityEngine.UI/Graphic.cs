// Stand-in for Unity's uGUI graphics (UnityEngine.UI Graphic, MaskableGraphic, Text, Image, RawImage): plain state
// holders, nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = new Color(1f, 1f, 1f, 1f);

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; SetVerticesDirty(); }
        }

        // Nothing is drawn, so there is no mesh or material to rebuild.
        public virtual void SetAllDirty() { SetVerticesDirty(); SetMaterialDirty(); }

        public virtual void SetVerticesDirty() { }

        public virtual void SetMaterialDirty() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        protected string m_Text = string.Empty;
        private int m_FontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; SetVerticesDirty(); }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; SetVerticesDirty(); }
        }
    }

    public class Image : MaskableGraphic
    {
        /// <summary>
        /// Unity also has Sliced and Tiled between Simple and Filled, so Filled is 1 here but 3 in
        /// Unity.
        /// </summary>
        public enum Type { Simple, Filled }

        private Sprite m_Sprite;
        private Type m_Type = Type.Simple;
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; SetAllDirty(); }
        }

        public Type type
        {
            get { return m_Type; }
            set { m_Type = value; SetVerticesDirty(); }
        }

        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); SetVerticesDirty(); }
        }
    }

    public class RawImage : MaskableGraphic
    {
        private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; SetMaterialDirty(); }
        }
    }

    public class Mask : UIBehaviour
    {
    }
}

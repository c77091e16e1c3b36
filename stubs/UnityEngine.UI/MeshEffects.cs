// Stand-in for Unity's uGUI mesh effects (UnityEngine.UI BaseMeshEffect, Shadow, Outline), VertexHelper and UIVertex.
// Graphics are not drawn, so no mesh is built for them: VertexHelper only holds the vertices and triangles given to it.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector4 uv0;

        public static UIVertex simpleVert = new UIVertex
        {
            position = new Vector3(0f, 0f, 0f),
            color = new Color32(255, 255, 255, 255),
        };
    }

    public class VertexHelper : System.IDisposable
    {
        private readonly List<UIVertex> mVerts = new List<UIVertex>();
        private readonly List<int> mIndices = new List<int>();

        public VertexHelper() { }

        public int currentVertCount { get { return mVerts.Count; } }

        public int currentIndexCount { get { return mIndices.Count; } }

        public void Clear()
        {
            mVerts.Clear();
            mIndices.Clear();
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = mVerts[i]; }

        public void AddVert(Vector3 position, Color32 color, Vector4 uv0)
        {
            UIVertex v = UIVertex.simpleVert;
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            mVerts.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            mIndices.Add(idx0);
            mIndices.Add(idx1);
            mIndices.Add(idx2);
        }

        public void Dispose() { Clear(); }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

        public Color effectColor
        {
            get { return m_EffectColor; }
            set { m_EffectColor = value; }
        }

        // Nothing is drawn: the effect only keeps its settings.
        public override void ModifyMesh(VertexHelper vh) { }
    }

    public class Outline : Shadow { }
}

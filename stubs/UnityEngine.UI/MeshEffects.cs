// Stand-in for Unity's uGUI mesh effects (UnityEngine.UI BaseMeshEffect, Shadow, Outline), VertexHelper and UIVertex.
// Graphics are not drawn, so no mesh is built for them: VertexHelper only holds the vertices and triangles given to it.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector4 uv0;
        public Vector4 uv1;

        public static UIVertex simpleVert = new UIVertex
        {
            position = new Vector3(0f, 0f, 0f),
            normal = new Vector3(0f, 0f, -1f),
            tangent = new Vector4(1f, 0f, 0f, -1f),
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

        public void SetUIVertex(UIVertex vertex, int i) { mVerts[i] = vertex; }

        public void AddVert(UIVertex v) { mVerts.Add(v); }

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

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = mVerts.Count;
            for (int i = 0; i < 4; i++)
            {
                mVerts.Add(verts[i]);
            }
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }

        /// <summary>Replaces the contents with the given triangle list (three vertices a triangle).</summary>
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            if (verts == null)
            {
                return;
            }
            Clear();
            mVerts.AddRange(verts);
            for (int i = 0; i < verts.Count; i++)
            {
                mIndices.Add(i);
            }
        }

        /// <summary>Fills stream with the vertices of each triangle in turn.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in mIndices)
            {
                stream.Add(mVerts[i]);
            }
        }

        public void Dispose() { Clear(); }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected Graphic graphic { get { return GetComponent<Graphic>(); } }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        private Vector2 m_EffectDistance = new Vector2(1f, -1f);
        private bool m_UseGraphicAlpha = true;

        public Color effectColor
        {
            get { return m_EffectColor; }
            set { m_EffectColor = value; }
        }

        public Vector2 effectDistance
        {
            get { return m_EffectDistance; }
            set { m_EffectDistance = value; }
        }

        public bool useGraphicAlpha
        {
            get { return m_UseGraphicAlpha; }
            set { m_UseGraphicAlpha = value; }
        }

        // Nothing is drawn: the effect only keeps its settings.
        public override void ModifyMesh(VertexHelper vh) { }
    }

    public class Outline : Shadow { }
}

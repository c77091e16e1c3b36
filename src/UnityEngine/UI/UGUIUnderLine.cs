/*
 * A mesh effect that appends an underline quad to a UI graphic's mesh. It scans every existing
 * vertex for the bounds, then adds four vertices and two triangles after them and leaves the
 * original geometry untouched. Nothing is added while the component is inactive or the mesh is
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/UnderLine", 14)]
    public class UGUIUnderLine : BaseMeshEffect
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive() || vh.currentVertCount == 0)
            {
                return;
            }
            // The line spans the glyphs from the leftmost to the rightmost vertex, just below the
            // lowest one, in the colour and with the texture point of the first glyph.
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, 0);
            float left = vertex.position.x;
            float right = vertex.position.x;
            float bottom = vertex.position.y;
            for (int i = 1; i < vh.currentVertCount; i++)
            {
                UIVertex v = new UIVertex();
                vh.PopulateUIVertex(ref v, i);
                left = Mathf.Min(left, v.position.x);
                right = Mathf.Max(right, v.position.x);
                bottom = Mathf.Min(bottom, v.position.y);
            }
            // The line is 2 units of the mesh's local space thick and extends downward from
            // bottom.
            const float thickness = 2f;
            // start is the index the first new vertex gets. For example, ten glyph quads give 40,
            // so the line uses indices 40 to 43.
            int start = vh.currentVertCount;
            vh.AddVert(new Vector3(left, bottom, 0f), vertex.color, vertex.uv0);
            vh.AddVert(new Vector3(right, bottom, 0f), vertex.color, vertex.uv0);
            vh.AddVert(new Vector3(right, bottom - thickness, 0f), vertex.color, vertex.uv0);
            vh.AddVert(new Vector3(left, bottom - thickness, 0f), vertex.color, vertex.uv0);
            // The triangles (0,1,2) and (2,3,0) over the new vertices (left-bottom, right-bottom,
            // right-lower, left-lower) cover the rectangle.
            vh.AddTriangle(start, start + 1, start + 2);
            vh.AddTriangle(start + 2, start + 3, start);
        }
    }
}

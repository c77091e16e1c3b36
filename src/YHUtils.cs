using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public sealed class YHUtils
{
    public static GameObject Instantiate(string path)
    {
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path));
    }

    public static GameObject Instantiate(string path, Transform parent)
    {
        return AddChild(Instantiate(path), parent);
    }

    public static GameObject Instantiate(string path, Transform parent,
        Vector3 localPos, Quaternion localRotation, Vector3 localScale)
    {
        return AddChild(Instantiate(path), parent, localPos, localRotation, localScale);
    }

    // Moves child (not a copy) under parent and sets its local transform.
    public static GameObject AddChild(GameObject child, Transform parent, Vector3 localPos,
        Quaternion localRotation, Vector3 localScale)
    {
        Transform t = child.transform;
        t.SetParent(parent, false);
        t.localPosition = localPos;
        t.localRotation = localRotation;
        t.localScale = localScale;
        return child;
    }

    public static GameObject AddChild(GameObject child, Transform parent)
    {
        return AddChild(child, parent, Vector3.zero, Quaternion.identity, Vector3.one);
    }

    public static Transform CreateTransform(string name, Transform parent)
    {
        return CreateGameObject(name, parent).transform;
    }

    public static GameObject CreateGameObject(string name, Transform parent)
    {
        return AddChild(new GameObject(name), parent);
    }

    public static GameObject CreateGameObject(string name, Transform parent, Vector3 localPos,
        Quaternion localRotation, Vector3 localScale)
    {
        return AddChild(new GameObject(name), parent, localPos, localRotation, localScale);
    }

    public static T FindComponent<T>(GameObject go, string name) where T : Component
    {
        GameObject child = FindGameObjectByNameInAllChildren(go, name);
        return child != null ? child.GetComponent<T>() : null;
    }

    // Direct children only.
    public static GameObject FindGameObjectByName(GameObject parent, string name)
    {
        Transform t = parent.transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            if (t.GetChild(i).name == name)
                return t.GetChild(i).gameObject;
        }
        return null;
    }

    // A direct child wins over a deeper one; then each child's subtree in order.
    public static GameObject FindGameObjectByNameInAllChildren(GameObject parent, string name)
    {
        GameObject found = FindGameObjectByName(parent, name);
        Transform t = parent.transform;
        for (int i = 0; found == null && i < t.childCount; ++i)
        {
            found = FindGameObjectByNameInAllChildren(t.GetChild(i).gameObject, name);
        }
        return found;
    }

    // retPoint is the nearest point of the segment and d its distance. True when the foot of the
    // perpendicular falls on the segment; otherwise retPoint is the nearer end.
    public static bool ClosestPointOnLine2D(Vector2 point, Vector2 start, Vector2 end, out Vector2 retPoint, out float d)
    {
        Vector2 dir = end - start;
        float t = dir.sqrMagnitude > 0f ? Vector2.Dot(point - start, dir) / dir.sqrMagnitude : 0f;
        retPoint = start + dir * Mathf.Clamp01(t);
        d = Vector2.Distance(point, retPoint);
        return t >= 0f && t <= 1f;
    }

    // 0..180 degrees
    public static float CalcIncludedAngle2D(Vector2 from, Vector2 to)
    {
        float cos = Vector2.Dot(from.normalized, to.normalized);
        return Mathf.Acos(Mathf.Clamp(cos, -1f, 1f)) * Mathf.Rad2Deg;
    }

    // Even-odd rule: counts the edges a ray from point towards +x crosses.
    public static bool IsPointInPoly2D(Vector2 point, Vector2[] poly)
    {
        bool inside = false;
        for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
        {
            if ((poly[i].y > point.y) != (poly[j].y > point.y) &&
                point.x < (poly[j].x - poly[i].x) * (point.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
                inside = !inside;
        }
        return inside;
    }

    // > 0: p is on the left of start->end, < 0: on the right, 0: on the line.
    public static float IsPointOnLine2D(Vector2 p, Vector2 start, Vector2 end)
    {
        return (end.x - start.x) * (p.y - start.y) - (end.y - start.y) * (p.x - start.x);
    }

    public static float CalcTriangleArea2D(Vector2 p1, Vector2 p2, Vector3 p3)
    {
        return Mathf.Abs(IsPointOnLine2D(p3, p1, p2)) * 0.5f;
    }

    public static float CalcPolygonArea2D(Vector2[] points)
    {
        return Mathf.Abs(CalcSignedArea2D(points));
    }

    // Shoelace sum: > 0 when the points run counter-clockwise.
    private static float CalcSignedArea2D(Vector2[] points)
    {
        float area = 0f;
        for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            area += points[j].x * points[i].y - points[i].x * points[j].y;
        return area * 0.5f;
    }

    // Where the line through p1, p2 meets the line through p3, p4 (not only the segments); parallel
    // lines give no finite point.
    public static Vector2 CalcLineIntersection2D(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
    {
        Vector2 d1 = p2 - p1;
        Vector2 d2 = p4 - p3;
        float t = ((p3.x - p1.x) * d2.y - (p3.y - p1.y) * d2.x) / (d1.x * d2.y - d1.y * d2.x);
        return p1 + d1 * t;
    }

    // Cross product of (a - c) and (b - c).
    private static double Cross(Vector2 a, Vector2 b, Vector2 c)
    {
        return (double)(a.x - c.x) * (b.y - c.y) - (double)(b.x - c.x) * (a.y - c.y);
    }

    // Segments aa-bb and cc-dd touch or cross: their boxes overlap and each one's ends are not both
    // on the same side of the other.
    public static bool IsLineSegmentIntersect(Vector2 aa, Vector2 bb, Vector2 cc, Vector2 dd)
    {
        if (Mathf.Max(aa.x, bb.x) < Mathf.Min(cc.x, dd.x) || Mathf.Max(aa.y, bb.y) < Mathf.Min(cc.y, dd.y) ||
            Mathf.Max(cc.x, dd.x) < Mathf.Min(aa.x, bb.x) || Mathf.Max(cc.y, dd.y) < Mathf.Min(aa.y, bb.y))
            return false;
        if (Cross(cc, bb, aa) * Cross(bb, dd, aa) < 0)
            return false;
        if (Cross(aa, dd, cc) * Cross(dd, bb, cc) < 0)
            return false;
        return true;
    }

    /// <summary>
    /// 贝塞尔曲线
    /// </summary>
    /// <param name="precision">精确度</param>
    /// <param name="points"></param>
    public static List<Vector2> BezierCurve(int precision, params Vector2[] points)
    {
        return BezierCurveWithArray(precision, points);
    }

    // precision segments, so precision + 1 points from the first control point (t = 0) to the last
    // (t = 1), for any number of control points (de Casteljau).
    public static List<Vector2> BezierCurveWithArray(int precision, Vector2[] points)
    {
        List<Vector2> curve = new List<Vector2>(precision + 1);
        Vector2[] tmp = new Vector2[points.Length];
        for (int i = 0; i <= precision; ++i)
        {
            float t = (float)i / precision;
            Array.Copy(points, tmp, points.Length);
            for (int k = points.Length - 1; k > 0; --k)
            {
                for (int j = 0; j < k; ++j)
                    tmp[j] = Vector2.LerpUnclamped(tmp[j], tmp[j + 1], t);
            }
            curve.Add(tmp[0]);
        }
        return curve;
    }

    // Each corner of the closed polygon becomes a quadratic Bezier curve of precision segments, from
    // range before the corner on the edge in to range after it on the edge out (at most half of each
    // edge). With cornerEquidistance both distances are the shorter one. z is the corner's.
    public static List<Vector3> SmoothingPolygon2D(Vector3[] points, float range, int precision,
        bool cornerEquidistance)
    {
        List<Vector3> result = new List<Vector3>();
        int n = points.Length;
        for (int i = 0; i < n; ++i)
        {
            Vector2 prev = points[(i + n - 1) % n];
            Vector2 cur = points[i];
            Vector2 next = points[(i + 1) % n];
            float inLen = Mathf.Min(range, (cur - prev).magnitude * 0.5f);
            float outLen = Mathf.Min(range, (next - cur).magnitude * 0.5f);
            if (cornerEquidistance)
                inLen = outLen = Mathf.Min(inLen, outLen);
            List<Vector2> curve = BezierCurve(precision, cur + (prev - cur).normalized * inLen, cur,
                cur + (next - cur).normalized * outLen);
            for (int j = 0; j < curve.Count; ++j)
                result.Add(new Vector3(curve[j].x, curve[j].y, points[i].z));
        }
        return result;
    }

    // Drops every point closer than optimization to the segment between its neighbours (nearly
    // straight runs and doubled points), until none is left to drop; at least 3 points stay.
    public static Vector2[] OptimizePolygon2D(Vector2[] inpoints, float optimization = 1f)
    {
        List<Vector2> points = new List<Vector2>(inpoints);
        for (int i = 0; i < points.Count && points.Count > 3;)
        {
            Vector2 retPoint;
            float d;
            ClosestPointOnLine2D(points[i], points[(i + points.Count - 1) % points.Count],
                points[(i + 1) % points.Count], out retPoint, out d);
            if (d < optimization)
            {
                points.RemoveAt(i);
                i = 0;
            }
            else
            {
                ++i;
            }
        }
        return points.ToArray();
    }

    // A point of a piece's ring. For a cut point invPos is its place in the cut line's frame (x along
    // the line); an exit cut's next is the entry cut across the inside of the polygon.
    private class PolygonCutPoint
    {
        public Vector2 pos;
        public Vector2 invPos;
        public PolygonCutPoint next;
        public PolygonCutPoint prev;
    }

    private class Vector2Node
    {
        public Vector2 point;
        public Vector2Node next;
    }

    public class PolygonPointSet
    {
        public List<Vector2> Points;
        public int Side;
    }

    /// <summary>
    /// 多边形切割
    /// </summary>
    /// <param name="start">切割线端1</param>
    /// <param name="end">切割线端2</param>
    /// <param name="cutLineWidth">切割线两边偏移量(距离中线的距离，不能小于0)</param>
    /// <param name="minArea">切割出的多边形的最小面积</param>
    /// <param name="points">被切的多边形的点集合</param>
    /// <param name="polygons">切割出的多边形的点集合以及在切线的哪一侧</param>
    // The cut is the whole line through start and end. Each side keeps what lies farther than
    // cutLineWidth from it, in one piece or several (a concave polygon), Side 1 on the left of
    // start->end and -1 on the right. False (polygons null) when the line does not cross the polygon.
    public static bool CutPolygon2D(Vector2 start, Vector2 end, float cutLineWidth, float minArea, Vector2[] points,
        out List<PolygonPointSet> polygons)
    {
        polygons = null;
        Vector2 dir = (end - start).normalized;
        Vector2 normal = new Vector2(-dir.y, dir.x);
        bool left = false, right = false;
        for (int i = 0; i < points.Length; ++i)
        {
            float dist = Vector2.Dot(points[i] - start, normal);
            left |= dist > 0f;
            right |= dist < 0f;
        }
        if (!left || !right)
            return false;

        polygons = new List<PolygonPointSet>();
        for (int side = 1; side >= -1; side -= 2)
        {
            // The ring of the points kept on this side, with a cut point wherever an edge crosses the
            // line moved cutLineWidth to this side.
            List<PolygonCutPoint> ring = new List<PolygonCutPoint>();
            List<PolygonCutPoint> cuts = new List<PolygonCutPoint>();
            List<PolygonCutPoint> exits = new List<PolygonCutPoint>();
            for (int i = 0; i < points.Length; ++i)
            {
                Vector2 a = points[i];
                Vector2 b = points[(i + 1) % points.Length];
                float fa = side * Vector2.Dot(a - start, normal) - cutLineWidth;
                float fb = side * Vector2.Dot(b - start, normal) - cutLineWidth;
                if (fa > 0f)
                    ring.Add(new PolygonCutPoint { pos = a });
                if ((fa > 0f) != (fb > 0f))
                {
                    PolygonCutPoint cut = new PolygonCutPoint { pos = a + (b - a) * (fa / (fa - fb)) };
                    cut.invPos = new Vector2(Vector2.Dot(cut.pos - start, dir), Vector2.Dot(cut.pos - start, normal));
                    ring.Add(cut);
                    cuts.Add(cut);
                    if (fa > 0f)
                        exits.Add(cut);
                }
            }
            for (int i = 0; i < ring.Count; ++i)
            {
                ring[i].next = ring[(i + 1) % ring.Count];
                ring[(i + 1) % ring.Count].prev = ring[i];
            }
            // Along the line the cuts pair up (0-1, 2-3...) as the ends of the stretches inside the
            // polygon; a piece leaving at one end goes on from the other.
            cuts.Sort((p, q) => p.invPos.x.CompareTo(q.invPos.x));
            for (int i = 0; i + 1 < cuts.Count; i += 2)
            {
                if (exits.Contains(cuts[i]))
                    cuts[i].next = cuts[i + 1];
                else
                    cuts[i + 1].next = cuts[i];
            }

            List<PolygonCutPoint> visited = new List<PolygonCutPoint>();
            for (int i = 0; i < ring.Count; ++i)
            {
                if (HasPolygonCutPointInList(ring[i], ref visited))
                    continue;
                PolygonPointSet set = new PolygonPointSet { Points = new List<Vector2>(), Side = side };
                PolygonCutPoint node = ring[i];
                do
                {
                    visited.Add(node);
                    set.Points.Add(node.pos);
                    node = node.next;
                } while (node != ring[i]);
                if (CalcPolygonArea2D(set.Points.ToArray()) >= minArea)
                    polygons.Add(set);
            }
        }
        return true;
    }
    
    public static bool CutPolygon2D(Vector2 start, Vector2 end, Vector2[] points, out List<PolygonPointSet> polygons)
    {
        return CutPolygon2D(start, end, 0f, 0f, points, out polygons);
    }

    private static bool HasPolygonCutPointInList(PolygonCutPoint point, ref List<PolygonCutPoint> list)
    {
        return list.Contains(point);
    }

    private class PtIndex
    {
        public int index;
        public PtIndex next;
        public PtIndex prev;
    }

    // Ear clipping: from node, finds a corner that turns the polygon's way with no other point inside
    // its triangle, writes that triangle (in the polygon's own winding), unlinks the corner and goes
    // on with the rest. Stops early when no corner can be cut (a self-crossing ring).
    private static void SplitPolygon2Triangles2D(PtIndex node, Vector2[] points, ref int[] triangles,
        ref int trianglesIndex)
    {
        float orientation = 0f;
        PtIndex p = node;
        do
        {
            orientation += points[p.index].x * points[p.next.index].y - points[p.next.index].x * points[p.index].y;
            p = p.next;
        } while (p != node);

        PtIndex ear = null;
        PtIndex flat = null;
        p = node;
        do
        {
            Vector2 a = points[p.prev.index], b = points[p.index], c = points[p.next.index];
            float turn = IsPointOnLine2D(c, a, b) * orientation;
            if (turn == 0f && flat == null)
                flat = p;
            if (turn > 0f)
            {
                bool empty = true;
                for (PtIndex q = p.next.next; empty && q != p.prev; q = q.next)
                {
                    Vector2 v = points[q.index];
                    empty = v == a || v == b || v == c || IsPointOnLine2D(v, a, b) * orientation <= 0f ||
                            IsPointOnLine2D(v, b, c) * orientation <= 0f || IsPointOnLine2D(v, c, a) * orientation <= 0f;
                }
                if (empty)
                {
                    ear = p;
                    break;
                }
            }
            p = p.next;
        } while (p != node);
        if (ear == null)
            ear = flat;
        if (ear == null)
            return;

        triangles[trianglesIndex++] = ear.prev.index;
        triangles[trianglesIndex++] = ear.index;
        triangles[trianglesIndex++] = ear.next.index;
        ear.prev.next = ear.next;
        ear.next.prev = ear.prev;
        if (ear.next.next != ear.prev)
            SplitPolygon2Triangles2D(ear.next, points, ref triangles, ref trianglesIndex);
    }

    //三角形化
    public static bool Polygon2Triangles2D(Vector3[] points, out int[] triangles)
    {
        return Polygon2Triangles2D(V3sToV2s(points), out triangles);
    }
    
    // n points give n - 2 triangles, 3 indices each. False when the polygon could not be cut up.
    public static bool Polygon2Triangles2D(Vector2[] points, out int[] triangles)
    {
        triangles = null;
        if (points.Length < 3)
            return false;
        PtIndex first = new PtIndex { index = 0 };
        PtIndex last = first;
        for (int i = 1; i < points.Length; ++i)
        {
            last.next = new PtIndex { index = i, prev = last };
            last = last.next;
        }
        last.next = first;
        first.prev = last;

        triangles = new int[(points.Length - 2) * 3];
        int trianglesIndex = 0;
        SplitPolygon2Triangles2D(first, points, ref triangles, ref trianglesIndex);
        return trianglesIndex == triangles.Length;
    }

    // A band width wide along the open line: borderPoints[2i] is point i moved to the left, 2i + 1 to
    // the right; two clockwise triangles per segment. uvs (only with calcUv): u the share of the
    // length so far, v 1 on the left and 0 on the right. False for fewer than 2 points.
    public static bool CalcPolygonOutlineBorder2D(Vector2[] linePoints, float width, out Vector2[] borderPoints,
        out Vector2[] uvs, out int[] triangles, bool calcUv = false)
    {
        borderPoints = null;
        uvs = null;
        triangles = null;
        int n = linePoints.Length;
        if (n < 2)
            return false;

        borderPoints = new Vector2[n * 2];
        for (int i = 0; i < n; ++i)
        {
            CalcThreePointsIntersection2D(width * 0.5f, out borderPoints[i * 2], out borderPoints[i * 2 + 1],
                linePoints[Mathf.Max(i - 1, 0)], linePoints[i], linePoints[Mathf.Min(i + 1, n - 1)]);
        }

        triangles = new int[(n - 1) * 6];
        for (int i = 0; i < n - 1; ++i)
        {
            triangles[i * 6] = i * 2;
            triangles[i * 6 + 1] = i * 2 + 2;
            triangles[i * 6 + 2] = i * 2 + 1;
            triangles[i * 6 + 3] = i * 2 + 2;
            triangles[i * 6 + 4] = i * 2 + 3;
            triangles[i * 6 + 5] = i * 2 + 1;
        }

        if (calcUv)
        {
            float[] lengths = new float[n];
            for (int i = 1; i < n; ++i)
                lengths[i] = lengths[i - 1] + Vector2.Distance(linePoints[i - 1], linePoints[i]);
            uvs = new Vector2[n * 2];
            for (int i = 0; i < n; ++i)
            {
                uvs[i * 2] = new Vector2(lengths[i] / lengths[n - 1], 1f);
                uvs[i * 2 + 1] = new Vector2(lengths[i] / lengths[n - 1], 0f);
            }
        }
        return true;
    }

    // threePoints is (previous, point, next); at an open end the point itself stands for the missing
    // neighbour. up and down are the point moved width to the left and to the right of the path, where
    // the two moved edges meet (a mitre corner).
    private static void CalcThreePointsIntersection2D(float width, out Vector2 up, out Vector2 down,
        params Vector2[] threePoints)
    {
        Vector2 d1 = (threePoints[1] - threePoints[0]).normalized;
        Vector2 d2 = (threePoints[2] - threePoints[1]).normalized;
        Vector2 n1 = new Vector2(-d1.y, d1.x);
        Vector2 n2 = new Vector2(-d2.y, d2.x);
        Vector2 n = (n1 + n2).normalized;
        Vector2 offset = n * (width / Vector2.Dot(n, n1.sqrMagnitude > 0f ? n1 : n2));
        up = threePoints[1] + offset;
        down = threePoints[1] - offset;
    }

    //只计算外描边
    // Points 0..n-1 are the polygon and n..2n-1 the same points moved radius outwards; each edge adds
    // a clockwise quad. uv: u the share of the perimeter so far, v 0 inside and 1 outside.
    public static void CalcPolygonOutline(Vector3[] polygonPoints, float radius, out Vector3[] borderPoints,
        out Vector2[] uvs, out int[] triangles)
    {
        int n = polygonPoints.Length;
        Vector2[] points = V3sToV2s(polygonPoints);
        // The left of a counter-clockwise path is inside.
        bool ccw = CalcSignedArea2D(points) > 0f;
        borderPoints = new Vector3[n * 2];
        uvs = new Vector2[n * 2];
        triangles = new int[n * 6];

        float perimeter = 0f;
        for (int i = 0; i < n; ++i)
            perimeter += Vector2.Distance(points[i], points[(i + 1) % n]);
        float length = 0f;
        for (int i = 0; i < n; ++i)
        {
            Vector2 up, down;
            CalcThreePointsIntersection2D(radius, out up, out down, points[(i + n - 1) % n], points[i], points[(i + 1) % n]);
            Vector2 outer = ccw ? down : up;
            borderPoints[i] = polygonPoints[i];
            borderPoints[i + n] = new Vector3(outer.x, outer.y, polygonPoints[i].z);
            uvs[i] = new Vector2(length / perimeter, 0f);
            uvs[i + n] = new Vector2(length / perimeter, 1f);
            length += Vector2.Distance(points[i], points[(i + 1) % n]);

            int next = (i + 1) % n;
            triangles[i * 6] = i;
            triangles[i * 6 + 1] = ccw ? next : i + n;
            triangles[i * 6 + 2] = ccw ? i + n : next;
            triangles[i * 6 + 3] = next;
            triangles[i * 6 + 4] = ccw ? next + n : i + n;
            triangles[i * 6 + 5] = ccw ? i + n : next + n;
        }
    }

    //根据给定多边形，光照方向以及默认光照多边形颜色计算出光照区域
    public static void CalcPolygonHighlightArea(Vector3[] points, Vector2 lightDirection, float width,
        out Vector3[] vertices, out int[] triangles, out Vector2[] uv)
    {
        // Vertices 0..n-1 are the polygon itself and n..2n-1 are the same points moved width units
        // against the light direction. With light (1,0), width 2 and point (5,3,1), the copy is
        // (3,3,1); z is kept because the offset's z is 0. points must hold at least one point.
        Vector2 lightDir = lightDirection.normalized;
        vertices = new Vector3[points.Length * 2];
        for (int i = 0; i < points.Length; ++i)
        {
            vertices[i] = points[i];
            vertices[i + points.Length] = points[i] + new Vector3(-lightDir.x, -lightDir.y, 0) * width;
        }

        // The cap triangles come from the polygon alone, so they index only the first n vertices.
        Polygon2Triangles2D(V3sToV2s(points), out triangles);
        int verticesCount = points.Length;
        // Each edge adds one quad of two triangles, six indices. A square whose cap uses 6 indices
        // ends with 6 + 4*6 = 30.
        int trianglesCount = triangles.Length + 6 * verticesCount;
        int[] allTriangles = new int[trianglesCount];
        Array.Copy(triangles, allTriangles, triangles.Length);
        // For the last point, the next point wraps to 0 and its moved copy to n, which closes the
        // band. Both triangles of a quad wind the same way, and swapping two entries in one would
        // flip its face.
        for (int i = 0; i < points.Length; ++i)
        {
            //左上
            allTriangles[triangles.Length + i * 6] = i;
            //右下
            allTriangles[triangles.Length + i * 6 + 1] = (i == points.Length - 1) ? points.Length : i + 1 + points.Length;
            //右上
            allTriangles[triangles.Length + i * 6 + 2] = (i == points.Length - 1) ? 0 : i + 1;

            //左上
            allTriangles[triangles.Length + i * 6 + 3] = i;
            //左下
            allTriangles[triangles.Length + i * 6 + 4] = i + points.Length;
            //右下
            allTriangles[triangles.Length + i * 6 + 5] = (i == points.Length - 1) ? points.Length : i + 1 + points.Length;
        }

        triangles = allTriangles;

        //计算Uv
        //先找出多边形最大最小Xy
        float maxX = points[0].x, minX = points[0].x, maxY = points[0].y, minY = points[0].y;
        // The loop starts at 1 because point 0 seeds all four bounds.
        for (int i = 1; i < points.Length; ++i)
        {
            if (points[i].x > maxX)
                maxX = points[i].x;
            if (points[i].x < minX)
                minX = points[i].x;
            if (points[i].y > maxY)
                maxY = points[i].y;
            if (points[i].y < minY)
                minY = points[i].y;
        }

        uv = new Vector2[points.Length * 2];
        //原始多边形Uv
        for (int i = 0; i < points.Length; ++i)
        {
            // Maps the bounding box onto 0..1. A polygon with zero width or zero height divides by
            // zero here and gives non-finite UVs.
            uv[i] = new Vector2((points[i].x - minX) / (maxX - minX), (points[i].y - minY) / (maxY - minY));
        }

        //光照部分uv
        for (int i = 0; i < points.Length; ++i)
        {
            // For the moved ring, u is mirrored and shifted by -lightDir.x and v is shifted by +lightDir.y.
            // With the box corner (minX,minY) and light (0,1), the UV is (1,1).
            uv[i + points.Length] = new Vector2(1 - (points[i].x - minX) / (maxX - minX) - lightDir.x,
                (points[i].y - minY) / (maxY - minY) + lightDir.y);
        }
    }

    public static void RGB2HSV(Color rgb, out float h, out float s, out float v)
    {
        // The results are h in [0,1) and v = the largest channel. When two channels tie for the
        // maximum, red is tested before green.
        float max = Mathf.Max(rgb.r, Mathf.Max(rgb.g, rgb.b));
        float min = Mathf.Min(rgb.r, Mathf.Min(rgb.g, rgb.b));
        float c = max - min;
        // With zero chroma (a grey) the hue has no meaning, so it is set to 0, which also avoids
        // dividing by c.
        if (c == 0)
        {
            h = 0;
        }
        else if (max == rgb.r)
        {
            // Repeat wraps a negative sector into [0,6). For (1,0,0.5), -0.5 becomes 5.5, so h is
            // about 0.917.
            h = Mathf.Repeat((rgb.g - rgb.b) / c, 6) / 6f;
        }
        else if (max == rgb.g)
        {
            h = ((rgb.b - rgb.r) / c + 2) / 6f;
        }
        else
        {
            h = ((rgb.r - rgb.g) / c + 4) / 6f;
        }

        v = max;
        // s is the chroma over the largest channel (0 for black). For (0.5,0.25,0.25) the result is
        // s 0.5 and v 0.5.
        s = max == 0 ? 0 : (max - min) / max;
    }

    //hsv 色调，饱和度，明度
    // The inverse of RGB2HSV: s times v is the chroma (largest minus smallest channel) and v the largest.
    public static Color HSV2RGB(float h, float s = 1, float v = 1, float alpha = 1)
    {
        s *= v;
        float h6 = Mathf.Repeat(h, 1f) * 6f;
        float x = s * (1f - Mathf.Abs(h6 % 2f - 1f));
        float m = v - s;
        if (h6 < 1f)
            return new Color(s + m, x + m, m, alpha);
        if (h6 < 2f)
            return new Color(x + m, s + m, m, alpha);
        if (h6 < 3f)
            return new Color(m, s + m, x + m, alpha);
        if (h6 < 4f)
            return new Color(m, x + m, s + m, alpha);
        if (h6 < 5f)
            return new Color(x + m, m, s + m, alpha);
        return new Color(s + m, m, x + m, alpha);
    }

    public static Vector2[] V3sToV2s(Vector3[] v3s)
    {
        Vector2[] v2s = new Vector2[v3s.Length];
        for (int i = 0; i < v3s.Length; ++i)
            v2s[i] = v3s[i];
        return v2s;
    }

    public static Vector3[] V2sToV3s(Vector2[] v2s)
    {
        Vector3[] v3s = new Vector3[v2s.Length];
        for (int i = 0; i < v2s.Length; ++i)
            v3s[i] = v2s[i];
        return v3s;
    }

    public static Canvas RootCanvas
    {
        get
        {
            Canvas canvas = UnityEngine.Object.FindObjectOfType<Canvas>();
            return canvas != null ? canvas.rootCanvas : null;
        }
    }

    /// <summary>
    /// 快照截屏
    /// </summary>
    /// <param name="camera">照相机</param>
    /// <param name="w">宽度</param>
    /// <param name="h">高度</param>
    public static Texture2D Snapshoot(Camera camera, int w, int h)
    {
        RenderTexture rt = new RenderTexture(w, h, 24);
        camera.targetTexture = rt;
        camera.Render();
        RenderTexture.active = rt;
        Texture2D texture = new Texture2D(w, h, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, w, h), 0, 0);
        texture.Apply();
        camera.targetTexture = null;
        RenderTexture.active = null;
        UnityEngine.Object.Destroy(rt);
        return texture;
    }

    // The text of a file under StreamingAssets/, null when there is none.
    public static string ReadStreamingAssets(string path)
    {
        string file = System.IO.Path.Combine(Application.streamingAssetsPath, path);
        return System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : null;
    }

    // The safe-area edges: how many pixels each screen edge is kept clear of.
    public static float safeAreaLeft
    {
        get { return Screen.safeArea.xMin; }
    }

    public static float safeAreaTop
    {
        get { return Screen.height - Screen.safeArea.yMax; }
    }

    public static float safeAreaRight
    {
        get { return Screen.width - Screen.safeArea.xMax; }
    }

    public static float safeAreaBottom
    {
        get { return Screen.safeArea.yMin; }
    }

    // The layer mask of the named layers (unknown names add nothing).
    public static int NameToLayer(params string[] layerNames)
    {
        int mask = 0;
        for (int i = 0; i < layerNames.Length; ++i)
        {
            int layer = LayerMask.NameToLayer(layerNames[i]);
            if (layer >= 0)
                mask |= 1 << layer;
        }
        return mask;
    }

    /// <summary>
    /// 将该物体的所有Renderer层全部设置为指定层
    /// </summary>
    /// <param name="go"></param>
    /// <param name="layerName"></param>
    public static void SetAllRenderersLayer(GameObject go, string layerName)
    {
        int layer = LayerMask.NameToLayer(layerName);
        Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; ++i)
            renderers[i].gameObject.layer = layer;
    }

    // 换肤
    // The skinned renderer under newSkinObject is bound to the bones of targetBones with the same
    // names as its own bones (and root bone); a bone with no match becomes null.
    public static SkinnedMeshRenderer Skin2Skeleton(GameObject newSkinObject, Transform[] targetBones)
    {
        SkinnedMeshRenderer skin = newSkinObject.GetComponentInChildren<SkinnedMeshRenderer>(true);
        Transform[] bones = new Transform[skin.bones.Length];
        for (int i = 0; i < bones.Length; ++i)
            bones[i] = Array.Find(targetBones, b => b.name == skin.bones[i].name);
        if (skin.rootBone != null)
            skin.rootBone = Array.Find(targetBones, b => b.name == skin.rootBone.name);
        skin.bones = bones;
        return skin;
    }
}

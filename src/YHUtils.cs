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
        return null;
    }

    public static GameObject Instantiate(string path, Transform parent)
    {
        return null;
    }

    public static GameObject Instantiate(string path, Transform parent,
        Vector3 localPos, Quaternion localRotation, Vector3 localScale)
    {
        return null;
    }

    public static GameObject AddChild(GameObject child, Transform parent, Vector3 localPos,
        Quaternion localRotation, Vector3 localScale)
    {
        return null;
    }

    public static GameObject AddChild(GameObject child, Transform parent)
    {
        return null;
    }

    public static Transform CreateTransform(string name, Transform parent)
    {
        return null;
    }

    public static GameObject CreateGameObject(string name, Transform parent)
    {
        return null;
    }

    public static GameObject CreateGameObject(string name, Transform parent, Vector3 localPos,
        Quaternion localRotation, Vector3 localScale)
    {
        return null;
    }

    public static T FindComponent<T>(GameObject go, string name) where T : Component
    {
        return null;
    }

    public static GameObject FindGameObjectByName(GameObject parent, string name)
    {
        return null;
    }

    public static GameObject FindGameObjectByNameInAllChildren(GameObject parent, string name)
    {
        return null;
    }

    public static bool ClosestPointOnLine2D(Vector2 point, Vector2 start, Vector2 end, out Vector2 retPoint, out float d)
    {
        retPoint = Vector2.zero;
        d = 0f;
        return default(bool);
    }

    public static float CalcIncludedAngle2D(Vector2 from, Vector2 to)
    {
        return default(float);
    }

    public static bool IsPointInPoly2D(Vector2 point, Vector2[] poly)
    {
        return default(bool);
    }

    public static float IsPointOnLine2D(Vector2 p, Vector2 start, Vector2 end)
    {
        return default(float);
    }

    public static float CalcTriangleArea2D(Vector2 p1, Vector2 p2, Vector3 p3)
    {
        return default(float);
    }

    public static float CalcPolygonArea2D(Vector2[] points)
    {
        return default(float);
    }

    public static Vector2 CalcLineIntersection2D(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
    {
        return default;
    }

    private static double mult(Vector2 a, Vector2 b, Vector2 c)
    {
        return default(double);
    }

    public static bool IsLineSegmentIntersect(Vector2 aa, Vector2 bb, Vector2 cc, Vector2 dd)
    {
        return false;  
    }

    /// <summary>
    /// 贝塞尔曲线
    /// </summary>
    /// <param name="precision">精确度</param>
    /// <param name="points"></param>
    public static List<Vector2> BezierCurve(int precision, params Vector2[] points)
    {
        return null;
    }

    public static List<Vector2> BezierCurveWithArray(int precision, Vector2[] points)
    {
        return null;
    }

    public static List<Vector3> SmoothingPolygon2D(Vector3[] points, float range, int precision,
        bool cornerEquidistance)
    {
        return null;
    }

    public static Vector2[] OptimizePolygon2D(Vector2[] inpoints, float optimization = 1f)
    {
        return null;
    }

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
    public static bool CutPolygon2D(Vector2 start, Vector2 end, float cutLineWidth, float minArea, Vector2[] points,
        out List<PolygonPointSet> polygons)
    {
        polygons = null;
        return false;
    }
    
    public static bool CutPolygon2D(Vector2 start, Vector2 end, Vector2[] points, out List<PolygonPointSet> polygons)
    {
        polygons = null;
        return false;
    }

    private static bool HasPolygonCutPointInList(PolygonCutPoint point, ref List<PolygonCutPoint> list)
    {
        return default(bool);
    }

    private class PtIndex
    {
        public int index;
        public PtIndex next;
        public PtIndex prev;
    }

    private static void SplitPolygon2Triangles2D(PtIndex node, Vector2[] points, ref int[] triangles,
        ref int trianglesIndex)
    {
    }

    //三角形化
    public static bool Polygon2Triangles2D(Vector3[] points, out int[] triangles)
    {
        triangles = null;
        return false;
    }
    
    public static bool Polygon2Triangles2D(Vector2[] points, out int[] triangles)
    {
        triangles = null;
        return false;
    }

    public static bool CalcPolygonOutlineBorder2D(Vector2[] linePoints, float width, out Vector2[] borderPoints,
        out Vector2[] uvs, out int[] triangles, bool calcUv = false)
    {
        borderPoints = null;
        uvs = null;
        triangles = null;
        return false;
    }

    private static void CalcThreePointsIntersection2D(float width, out Vector2 up, out Vector2 down,
        params Vector2[] threePoints)
    {
        up = down = Vector2.zero;
    }

    //只计算外描边
    public static void CalcPolygonOutline(Vector3[] polygonPoints, float radius, out Vector3[] borderPoints,
        out Vector2[] uvs, out int[] triangles)
    {
        borderPoints = null;
        uvs = null;
        triangles = null;
    }

    //根据给定多边形，光照方向以及默认光照多边形颜色计算出光照区域
    public static void CalcPolygonHighlightArea(Vector3[] points, Vector2 lightDirection, float width,
        out Vector3[] vertices, out int[] triangles, out Vector2[] uv)
    {
        // Vertices 0..n-1 are the polygon itself and n..2n-1 are the same points moved width units
        // against the light direction. With light (1,0), width 2 and point (5,3,1), the copy is
        // (3,3,1); z is kept because the offset's z is 0. points must hold at least one point.
        Vector2 dic = lightDirection.normalized;
        vertices = new Vector3[points.Length * 2];
        for (int i = 0; i < points.Length; ++i)
        {
            vertices[i] = points[i];
            vertices[i + points.Length] = points[i] + new Vector3(-dic.x, -dic.y, 0) * width;
        }

        // The cap triangles come from the polygon alone, so they index only the first n vertices.
        Polygon2Triangles2D(V3sToV2s(points), out triangles);
        int verticesCount = points.Length;
        // Each edge adds one quad of two triangles, six indices. A square whose cap uses 6 indices
        // ends with 6 + 4*6 = 30.
        int trianglesCount = triangles.Length + 6 * verticesCount;
        int[] tbak = new int[trianglesCount];
        Array.Copy(triangles, tbak, triangles.Length);
        // For the last point, the next point wraps to 0 and its moved copy to n, which closes the
        // band. Both triangles of a quad wind the same way, and swapping two entries in one would
        // flip its face.
        for (int i = 0; i < points.Length; ++i)
        {
            //左上
            tbak[triangles.Length + i * 6] = i;
            //右下
            tbak[triangles.Length + i * 6 + 1] = (i == points.Length - 1) ? points.Length : i + 1 + points.Length;
            //右上
            tbak[triangles.Length + i * 6 + 2] = (i == points.Length - 1) ? 0 : i + 1;

            //左上
            tbak[triangles.Length + i * 6 + 3] = i;
            //左下
            tbak[triangles.Length + i * 6 + 4] = i + points.Length;
            //右下
            tbak[triangles.Length + i * 6 + 5] = (i == points.Length - 1) ? points.Length : i + 1 + points.Length;
        }

        triangles = tbak;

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
            // For the moved ring, u is mirrored and shifted by -dic.x and v is shifted by +dic.y.
            // With the box corner (minX,minY) and light (0,1), the UV is (1,1).
            uv[i + points.Length] = new Vector2(1 - (points[i].x - minX) / (maxX - minX) - dic.x,
                (points[i].y - minY) / (maxY - minY) + dic.y);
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
        // s holds the chroma max-min. For (0.5,0.25,0.25) the result is s 0.25 and v 0.5.
        s = max - min;
    }

    //hsv 色调，饱和度，明度
    public static Color HSV2RGB(float h, float s = 1, float v = 1, float alpha = 1)
    {
        return default(Color);
    }

    public static Vector2[] V3sToV2s(Vector3[] v3s)
    {
        return null;
    }

    public static Vector3[] V2sToV3s(Vector2[] v2s)
    {
        return null;
    }

    public static Canvas RootCanvas
    {
        get { return null; }
    }

    /// <summary>
    /// 快照截屏
    /// </summary>
    /// <param name="camera">照相机</param>
    /// <param name="w">宽度</param>
    /// <param name="h">高度</param>
    public static Texture2D Snapshoot(Camera camera, int w, int h)
    {
        return null;
    }

    public static string ReadStreamingAssets(string path)
    {
        return null;
    }

    public static float safeAreaLeft
    {
        get { return default(float); }
    }

    public static float safeAreaTop
    {
        get { return default(float); }
    }

    public static float safeAreaRight
    {
        get { return default(float); }
    }

    public static float safeAreaBottom
    {
        get { return default(float); }
    }

    public static int NameToLayer(params string[] layerNames)
    {
        return default(int);
    }

    /// <summary>
    /// 将该物体的所有Renderer层全部设置为指定层
    /// </summary>
    /// <param name="go"></param>
    /// <param name="layerName"></param>
    public static void SetAllRenderersLayer(GameObject go, string layerName)
    {
    }

    // 换肤
    public static SkinnedMeshRenderer Skin2Skeleton(GameObject newSkinObject, Transform[] targetBones)
    {
        return null;
    }
}

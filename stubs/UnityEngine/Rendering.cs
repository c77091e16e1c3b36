// Stand-in for UnityEngine's rendering components (Camera, Canvas, CanvasGroup, CanvasRenderer, Renderer,
// MeshRenderer, SkinnedMeshRenderer, MeshFilter), Gizmos and RectTransformUtility: plain
// state, nothing is drawn. The camera projects with its transform and a fixed perspective (or orthographic)
// lens onto the Screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        private static readonly List<Camera> sCameras = new List<Camera>();

        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public int pixelWidth => (int)(Screen.width * rect.width);
        public int pixelHeight => (int)(Screen.height * rect.height);
        public float aspect => (float)pixelWidth / Math.Max(1, pixelHeight);

        internal override void EngineAwake() => sCameras.Add(this);

        internal override void EngineDestroy() => sCameras.Remove(this);

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in sCameras)
                {
                    if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (p - t.position);
            float hh = orthographic ? orthographicSize : Math.Max(Math.Abs(local.z), 1e-6f) * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (!orthographic && local.z < 0f) hh = -hh;
            float hw = hh * aspect;
            return new Vector3(local.x / hw * 0.5f + 0.5f, local.y / hh * 0.5f + 0.5f, local.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Transform t = transform;
            float z = orthographic ? v.z : v.z;
            float hh = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float hw = hh * aspect;
            Vector3 local = new Vector3((v.x - 0.5f) * 2f * hw, (v.y - 0.5f) * 2f * hh, z);
            return t.position + t.rotation * local;
        }

        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);

        public Ray ViewportPointToRay(Vector3 v)
        {
            Transform t = transform;
            if (orthographic)
            {
                Vector3 o = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
                return new Ray(o, t.forward);
            }
            Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            return new Ray(near, near - t.position);
        }

        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));

        public void Render() { }

        internal static void Reset() => sCameras.Clear();
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public Canvas rootCanvas
        {
            get
            {
                Canvas c = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas p = t.GetComponent<Canvas>();
                    if (p != null) c = p;
                }
                return c;
            }
        }

        /// <summary>A root canvas covers the screen, as Unity sizes it.</summary>
        internal override void EngineAwake()
        {
            if (transform is RectTransform rt && transform.parent == null)
            {
                rt.sizeDelta = new Vector2(Screen.width, Screen.height);
                rt.anchoredPosition = Vector2.zero;
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class CanvasRenderer : Component
    {
    }

    public class Renderer : Component
    {
        private Material[] mMaterials = new Material[0];

        public Material sharedMaterial
        {
            get { return mMaterials.Length > 0 ? mMaterials[0] : null; }
            set { if (mMaterials.Length == 0) mMaterials = new Material[1]; mMaterials[0] = value; }
        }

        /// <summary>The renderer's own copy of its first material (made on first use, as Unity does).</summary>
        public Material material
        {
            get
            {
                if (mMaterials.Length == 0 || mMaterials[0] == null) return null;
                if (!mOwnCopy) { mMaterials[0] = new Material(mMaterials[0]); mOwnCopy = true; }
                return mMaterials[0];
            }
        }

        private bool mOwnCopy;
    }

    public sealed class MeshRenderer : Renderer { }

    public sealed class SkinnedMeshRenderer : Renderer
    {
        public Transform rootBone { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
    }

    public sealed class MeshFilter : Component
    {
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class RectTransformUtility
    {
        /// <summary>A screen point in the rect's local space (overlay canvases when cam is null).</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world;
            if (cam == null)
            {
                // Overlay: world space is screen pixels with the origin at the screen's centre (where a root canvas sits).
                world = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0f);
            }
            else
            {
                Ray ray = cam.ScreenPointToRay(screenPoint);
                Vector3 n = rect.rotation * Vector3.back;
                float denom = Vector3.Dot(ray.direction, n);
                if (Math.Abs(denom) < 1e-6f) { localPoint = Vector2.zero; return false; }
                float d = Vector3.Dot(rect.position - ray.origin, n) / denom;
                world = ray.GetPoint(d);
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
            => ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 p) && rect.rect.Contains(p);

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam != null) return cam.WorldToScreenPoint(worldPoint);
            return new Vector2(worldPoint.x + Screen.width / 2f, worldPoint.y + Screen.height / 2f);
        }
    }
}

namespace UnityEngine.Rendering
{
}

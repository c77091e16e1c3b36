// Stand-in for UnityEngine.Transform and RectTransform: the parent/child tree and local/world pose
// (translation, rotation, scale composed as in Unity); RectTransform keeps anchors, pivot and sizeDelta and
// derives rect, anchoredPosition and offsets with Unity's formulas.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 mLocalPosition = Vector3.zero;
        internal Quaternion mLocalRotation = Quaternion.identity;
        internal Vector3 mLocalScale = Vector3.one;
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();

        // ---- tree ----

        public Transform parent
        {
            get { return mParent; }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.mParent != null) t = t.mParent;
                return t;
            }
        }

        public int childCount => mChildren.Count;

        public Transform GetChild(int index) => mChildren[index];

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == mParent) return;
            for (Transform t = p; t != null; t = t.mParent)
            {
                if (t == this)
                {
                    Debug.LogError("Cannot set the parent of " + name + " to itself or one of its children");
                    return;
                }
            }
            GameObject go = gameObject;
            bool wasInScene = go.mInScene;
            bool wasActive = go.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            SetParentRaw(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                mLocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool nowInScene = p == null ? wasInScene : p.gameObject.mInScene;
            if (!wasInScene && nowInScene)
            {
                Engine.EnterScene(go);
            }
            else if (wasInScene)
            {
                bool nowActive = go.activeInHierarchy;
                if (wasActive != nowActive)
                    Engine.ActivationChanged(go, nowActive);
            }
        }

        private static float Div(float a, float b) => b == 0f ? a : a / b;

        /// <summary>Moves the node in the tree (keeping local values), no messages.</summary>
        internal void SetParentRaw(Transform p)
        {
            GameObject go = gameObject;
            if (mParent != null) mParent.mChildren.Remove(this);
            else Engine.RemoveRoot(go);
            mParent = p;
            if (p != null) p.mChildren.Add(this);
            else if (go.mInScene && !go.mDestroyed) Engine.AddRoot(go);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.mChildren)
                {
                    if (c.gameObject.name == part) { next = c; break; }
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        private List<Transform> Siblings => mParent != null ? mParent.mChildren : null;

        public void SetSiblingIndex(int index)
        {
            List<Transform> s = Siblings;
            if (s == null)
            {
                Engine.SetRootIndex(gameObject, index);
                return;
            }
            s.Remove(this);
            s.Insert(Math.Max(0, Math.Min(index, s.Count)), this);
        }

        public IEnumerator GetEnumerator() => mChildren.ToArray().GetEnumerator();

        // ---- pose ----

        public Vector3 localPosition
        {
            get { return mLocalPosition; }
            set { mLocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return mLocalRotation; }
            set { mLocalRotation = value.normalized; }
        }

        public Vector3 localScale
        {
            get { return mLocalScale; }
            set { mLocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return mLocalRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return mParent != null ? mParent.TransformPoint(mLocalPosition) : mLocalPosition; }
            set { localPosition = mParent != null ? mParent.InverseTransformPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return mParent != null ? mParent.rotation * mLocalRotation : mLocalRotation; }
            set { localRotation = mParent != null ? Quaternion.Inverse(mParent.rotation) * value : value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale => mParent != null ? Vector3.Scale(mParent.lossyScale, mLocalScale) : mLocalScale;

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, p);
            return mParent != null ? mParent.TransformPoint(v) : v;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = mParent != null ? mParent.InverseTransformPoint(p) : p;
            v = Quaternion.Inverse(mLocalRotation) * (v - mLocalPosition);
            return new Vector3(Div(v.x, mLocalScale.x), Div(v.y, mLocalScale.y), Div(v.z, mLocalScale.z));
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 m = Matrix4x4.TRS(mLocalPosition, mLocalRotation, mLocalScale);
                return mParent != null ? mParent.localToWorldMatrix * m : m;
            }
        }
    }

    public sealed class RectTransform : Transform
    {
        private Vector2 mAnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 mAnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 mPivot = new Vector2(0.5f, 0.5f);
        private Vector2 mSizeDelta = new Vector2(100f, 100f);

        public Vector2 anchorMin { get { return mAnchorMin; } set { Vector2 p = anchoredPosition; mAnchorMin = value; anchoredPosition = p; } }

        public Vector2 anchorMax { get { return mAnchorMax; } set { Vector2 p = anchoredPosition; mAnchorMax = value; anchoredPosition = p; } }

        public Vector2 sizeDelta { get { return mSizeDelta; } set { Vector2 p = anchoredPosition; mSizeDelta = value; anchoredPosition = p; } }

        private Rect ParentRect
        {
            get
            {
                if (mParent is RectTransform p) return p.rect;
                // A root canvas covers the screen.
                return new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
            }
        }

        /// <summary>Where the anchors put the pivot in the parent's space when anchoredPosition is zero.</summary>
        private Vector2 AnchorReference
        {
            get
            {
                Rect pr = ParentRect;
                Vector2 a = new Vector2(
                    Mathf.LerpUnclamped(mAnchorMin.x, mAnchorMax.x, mPivot.x),
                    Mathf.LerpUnclamped(mAnchorMin.y, mAnchorMax.y, mPivot.y));
                return pr.position + Vector2.Scale(a, pr.size);
            }
        }

        public Vector2 anchoredPosition
        {
            get
            {
                Vector2 r = AnchorReference;
                return new Vector2(mLocalPosition.x - r.x, mLocalPosition.y - r.y);
            }
            set
            {
                Vector2 r = AnchorReference;
                localPosition = new Vector3(value.x + r.x, value.y + r.y, mLocalPosition.z);
            }
        }

        public Rect rect
        {
            get
            {
                Rect pr = ParentRect;
                Vector2 size = mSizeDelta + Vector2.Scale(mAnchorMax - mAnchorMin, pr.size);
                return new Rect(-mPivot.x * size.x, -mPivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(mSizeDelta, mPivot); }
            set
            {
                Vector2 d = value - offsetMin;
                Vector2 p = anchoredPosition;
                mSizeDelta -= d;
                anchoredPosition = p + Vector2.Scale(d, Vector2.one - mPivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(mSizeDelta, Vector2.one - mPivot); }
            set
            {
                Vector2 d = value - offsetMax;
                Vector2 p = anchoredPosition;
                mSizeDelta += d;
                anchoredPosition = p + Vector2.Scale(d, mPivot);
            }
        }
    }
}

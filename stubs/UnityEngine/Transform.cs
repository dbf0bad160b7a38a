// Stand-in for Unity's Transform: the hierarchy (parent, children in sibling order, Find by "a/b" path)
// and local/world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> __children = new List<Transform>();
        Transform __parent;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return __parent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.__parent != null) t = t.__parent; return t; } }
        public int childCount { get { return __children.Count; } }
        public Transform GetChild(int i) { return __children[i]; }
        public IEnumerator GetEnumerator() { return __children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy && !gameObject.__isAsset;
            Vector3 pos = position;
            __setParent(p);
            // Only the world position is restored here; Unity, with worldPositionStays, also keeps
            // the world rotation and scale.
            if (worldPositionStays) position = pos;
            bool now = gameObject.activeInHierarchy && !gameObject.__isAsset;
            if (was != now) gameObject.__changed(was);
        }

        internal void __setParent(Transform p)
        {
            if (__parent != null) __parent.__children.Remove(this);
            else EngineLoop.roots.Remove(gameObject);
            __parent = p;
            if (p != null) p.__children.Add(this);
            else if (!gameObject.__asset) EngineLoop.roots.Add(gameObject);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.__children)
                    if (c.name == part && !c.__destroyed) { next = c; break; }
                // Under a placeholder object a missing child is created blank here, where Unity's
                // Find would return null.
                if (next == null && t.gameObject.__placeholder)
                {
                    // a child the prefab would have held: made blank
                    GameObject go = new GameObject(part, false);
                    go.__placeholder = true;
                    go.transform.__setParent(t);
                    next = go.transform;
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }


        public void SetSiblingIndex(int i)
        {
            // A root transform keeps its place in this stub, while Unity reorders it among the
            // scene's root objects.
            if (__parent == null) return;
            __parent.__children.Remove(this);
            __parent.__children.Insert(Math.Max(0, Math.Min(i, __parent.__children.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Vector3 lossyScale
        {
            get { Vector3 s = localScale; return __parent == null ? s : Vector3.Scale(__parent.lossyScale, s); }
        }
        public Quaternion rotation
        {
            get { return __parent == null ? localRotation : __parent.rotation * localRotation; }
            set { localRotation = __parent == null ? value : Quaternion.Inverse(__parent.rotation) * value; }
        }
        public Vector3 position
        {
            get { return __parent == null ? localPosition : __parent.TransformPoint(localPosition); }
            set { localPosition = __parent == null ? value : __parent.InverseTransformPoint(value); }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }
        public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale); } }
        public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

    }
}

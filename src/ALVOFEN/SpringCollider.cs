/*
 * Stores a radius and a transform, and draws a red wire-sphere gizmo in that transform's local
 * space.
 */
using UnityEngine;
using System;

namespace ALVOFEN
{
    [Serializable]
    public class SpringCollider
    {
        public float Radius = 0.5f;
        public Transform transform;

        public void DrawDebug ()
        {
            Color oldColor = Gizmos.color;
            Gizmos.color = Color.red;
            Gizmos.matrix = transform.localToWorldMatrix;
            Gizmos.DrawWireSphere (Vector3.zero, Radius);
            Gizmos.color = oldColor;
            // Resets to identity, not the previous matrix.
            Gizmos.matrix = Matrix4x4.identity;
        }
    }
}

using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    /// <summary>
    /// The second argument only orders the entry within the Add Component menu.
    /// </summary>
    [AddComponentMenu("UI/Effects/UnderLine", 14)]
    public class UGUIUnderLine : BaseMeshEffect
    {
        /// <summary>
        /// Runs each time the host Graphic rebuilds its mesh.
        /// </summary>
        public override void ModifyMesh(VertexHelper vh)
        {
        }
    }
}

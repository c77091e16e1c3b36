// Stand-in for Unity's uGUI canvas and layout components (UnityEngine.UI CanvasScaler, GraphicRaycaster,
// GridLayoutGroup): they keep their settings; no layout is computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
    }

    /// <summary>Host.Click lands on nothing under a Canvas whose GraphicRaycaster is disabled.</summary>
    public class GraphicRaycaster : BaseRaycaster { }

    public abstract class LayoutGroup : UIBehaviour { }

    public class GridLayoutGroup : LayoutGroup
    {
    }
}

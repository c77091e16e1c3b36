// Stand-in for Unity's UnityEngine.EventSystems event data and handler interfaces.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public bool eligibleForClick { get; set; }
        public bool dragging { get; set; }
        public InputButton button { get; set; }
        /// <summary>
        /// This is always null here. Unity gives the camera of the raycast that hit on press.
        /// </summary>
        public Camera pressEventCamera { get { return null; } }
    }

    /// <summary>Base of the UI components (Unity's UIBehaviour).</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        protected virtual void OnEnable()
        {
            if (current == null) { current = this; }
        }

        protected virtual void OnDisable()
        {
            // Unity keeps a list of enabled EventSystems and hands current to the next one in it.
            // Here current becomes null even when another EventSystem is still enabled.
            if (current == this) { current = null; }
        }
    }

    public abstract class BaseInputModule : UIBehaviour { }

    public class StandaloneInputModule : BaseInputModule { }

    public abstract class BaseRaycaster : UIBehaviour { }
}

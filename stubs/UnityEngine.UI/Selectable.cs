// Stand-in for Unity's uGUI controls (UnityEngine.UI Selectable, Button, InputField, ScrollRect): they take the
// events ExecuteEvents sends as Unity's do; nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private bool m_Interactable = true;

        /// <summary>As in Unity: off when it or a CanvasGroup above it is not interactable.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
            {
                return false;
            }
            // Unity stops climbing at a CanvasGroup that has ignoreParentGroups set. This loop
            // always checks every ancestor.
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.interactable)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Takes the press, as in Unity: the click then goes to this object, not a parent's handler.</summary>
        public virtual void OnPointerDown(PointerEventData eventData) { }

        /// <summary>
        /// Unity's OnPointerUp ends the pressed state and its visual transition; here it does
        /// nothing.
        /// </summary>
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
            {
                return;
            }
            m_OnClick.Invoke();
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        public class SubmitEvent : UnityEvent<string> { }

        private string m_Text = string.Empty;
        private Text m_TextComponent;
        private int m_CharacterLimit;
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        private SubmitEvent m_OnEndEdit = new SubmitEvent();

        /// <summary>Setting it raises onValueChanged when the text changes, as Unity's does.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                // Unity's setter also strips characters that the content type or single-line mode
                // rejects. Here only the character limit trims the text.
                value = value ?? string.Empty;
                if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit)
                {
                    value = value.Substring(0, m_CharacterLimit);
                }
                if (m_Text == value)
                {
                    return;
                }
                m_Text = value;
                if (m_TextComponent != null)
                {
                    m_TextComponent.text = value;
                }
                m_OnValueChanged.Invoke(value);
            }
        }

        /// <summary>
        /// Nothing in this stub raises onEndEdit; Unity's fires it when editing ends or is
        /// submitted.
        /// </summary>
        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
        }
    }

    /// <summary>
    /// Content is taken as anchored at the top left of the viewport (Unity's usual scroll list): dragging moves
    /// content.anchoredPosition by the pointer delta on the enabled axes, clamped to the content's extent when the
    /// drag ends.
    /// </summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        private RectTransform m_Content;
        private RectTransform m_Viewport;
        private bool m_Horizontal = true;
        private bool m_Vertical = true;
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        private bool mDragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }

        private RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : GetComponent<RectTransform>(); }
        }

        private Vector2 hiddenSize
        {
            get
            {
                RectTransform view = viewRect;
                if (m_Content == null || view == null)
                {
                    return new Vector2(0f, 0f);
                }
                return new Vector2(Mathf.Max(0f, m_Content.rect.width - view.rect.width), Mathf.Max(0f, m_Content.rect.height - view.rect.height));
            }
        }

        public float horizontalNormalizedPosition
        {
            get
            {
                float hidden = hiddenSize.x;
                return hidden <= 0f || m_Content == null ? 0f : Mathf.Clamp01(-m_Content.anchoredPosition.x / hidden);
            }
        }

        public float verticalNormalizedPosition
        {
            get
            {
                float hidden = hiddenSize.y;
                return hidden <= 0f || m_Content == null ? 1f : Mathf.Clamp01(1f - m_Content.anchoredPosition.y / hidden);
            }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
        }

        private void SetContentPosition(Vector2 position)
        {
            if (m_Content.anchoredPosition.x == position.x && m_Content.anchoredPosition.y == position.y)
            {
                return;
            }
            m_Content.anchoredPosition = position;
            // Unity's ScrollRect raises onValueChanged from LateUpdate, at most once per frame.
            // Here it fires at once on every move.
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            mDragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!mDragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
            {
                return;
            }
            Vector2 delta = eventData.delta;
            Vector2 pos = m_Content.anchoredPosition;
            SetContentPosition(new Vector2(pos.x + (m_Horizontal ? delta.x : 0f), pos.y + (m_Vertical ? delta.y : 0f)));
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            mDragging = false;
            if (m_Content != null)
            {
                // No elastic spring here: the content settles inside its bounds at once.
                Vector2 hidden = hiddenSize;
                // There is no inertia either: Unity's default keeps the content gliding after
                // release, while here it stops at once.
                Vector2 pos = m_Content.anchoredPosition;
                SetContentPosition(new Vector2(Mathf.Clamp(pos.x, -hidden.x, 0f), Mathf.Clamp(pos.y, 0f, hidden.y)));
            }
        }
    }
}

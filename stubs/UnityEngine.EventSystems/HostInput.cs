// Stand-in for what Unity's EventSystem and the screen do for a person: input sent to the object at a path (through
// ExecuteEvents, in the order Unity's StandaloneInputModule sends it) and the active hierarchy shown as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Host
    {
        private const int DragSteps = 4;

        private static GameObject FindOrThrow(string path)
        {
            GameObject go = Find(path);
            if (go == null)
            {
                throw new ArgumentException("no active object at " + path);
            }
            return go;
        }

        /// <summary>
        /// Whether a pointer raycast reaches the object: not when a CanvasGroup above it blocks raycasts or the
        /// nearest GraphicRaycaster above it is disabled.
        /// </summary>
        private static bool Reachable(GameObject go)
        {
            bool raycasterSeen = false;
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.blocksRaycasts)
                {
                    return false;
                }
                GraphicRaycaster raycaster = t.GetComponent<GraphicRaycaster>();
                if (!raycasterSeen && raycaster != null)
                {
                    raycasterSeen = true;
                    if (!raycaster.enabled)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static PointerEventData Press(GameObject go)
        {
            Vector2 position = RectTransformUtility.WorldToScreenPoint(null, go.transform.position);
            PointerEventData ped = new PointerEventData(EventSystem.current);
            ped.position = position;
            ped.delta = new Vector2(0f, 0f);
            ped.button = PointerEventData.InputButton.Left;
            ped.eligibleForClick = true;
            GameObject press = ExecuteEvents.ExecuteHierarchy(go, ped, ExecuteEvents.pointerDownHandler);
            ped.pointerPress = press ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            ped.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (ped.pointerDrag != null)
            {
                ExecuteEvents.Execute(ped.pointerDrag, ped, ExecuteEvents.initializePotentialDrag);
            }
            return ped;
        }

        private static void Release(GameObject go, PointerEventData ped)
        {
            ExecuteEvents.Execute(ped.pointerPress, ped, ExecuteEvents.pointerUpHandler);
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (ped.pointerPress != null && ped.pointerPress == clickHandler && ped.eligibleForClick)
            {
                ExecuteEvents.Execute(ped.pointerPress, ped, ExecuteEvents.pointerClickHandler);
            }
            if (ped.pointerDrag != null && ped.dragging)
            {
                ExecuteEvents.Execute(ped.pointerDrag, ped, ExecuteEvents.endDragHandler);
            }
            ped.eligibleForClick = false;
            ped.pointerPress = null;
            ped.dragging = false;
            ped.pointerDrag = null;
        }

        /// <summary>
        /// A tap on the active object at path: pointer down (to it or the first parent with a handler), pointer up
        /// and click to the object that took the press. False when a raycast would not reach the object.
        /// </summary>
        public static bool Click(string path)
        {
            GameObject go = FindOrThrow(path);
            if (!Reachable(go))
            {
                return false;
            }
            Release(go, Press(go));
            return true;
        }

        /// <summary>
        /// A press on the object at path, a drag by (dx, dy) in a few moves (begin drag, drag events with delta, end
        /// drag, to pointerDrag as the handlers leave it) and the release. False when a raycast would not reach it.
        /// </summary>
        public static bool Drag(string path, float dx, float dy)
        {
            GameObject go = FindOrThrow(path);
            if (!Reachable(go))
            {
                return false;
            }
            PointerEventData ped = Press(go);
            Vector2 step = new Vector2(dx / DragSteps, dy / DragSteps);
            for (int i = 0; i < DragSteps; i++)
            {
                ped.delta = step;
                ped.position = ped.position + step;
                if (ped.pointerDrag == null)
                {
                    continue;
                }
                if (!ped.dragging)
                {
                    ExecuteEvents.Execute(ped.pointerDrag, ped, ExecuteEvents.beginDragHandler);
                    ped.dragging = true;
                }
                if (ped.pointerDrag == null)
                {
                    continue;
                }
                // As Unity's input module: once dragging, a press held by another object gets its pointer up and no click.
                if (ped.pointerPress != ped.pointerDrag)
                {
                    ExecuteEvents.Execute(ped.pointerPress, ped, ExecuteEvents.pointerUpHandler);
                    ped.eligibleForClick = false;
                    ped.pointerPress = null;
                }
                ExecuteEvents.Execute(ped.pointerDrag, ped, ExecuteEvents.dragHandler);
            }
            Release(go, ped);
            return true;
        }

        /// <summary>
        /// Types text into the InputField at path: the field's text is replaced character by character (raising
        /// onValueChanged each time), then editing ends (onEndEdit).
        /// </summary>
        public static void Type(string path, string text)
        {
            GameObject go = FindOrThrow(path);
            InputField field = go.GetComponent<InputField>();
            if (field == null)
            {
                throw new ArgumentException("no InputField at " + path);
            }
            if (!field.IsInteractable())
            {
                return;
            }
            for (int i = 1; i <= text.Length; i++)
            {
                field.text = text.Substring(0, i);
            }
            field.onEndEdit.Invoke(field.text);
        }

        /// <summary>The active hierarchy, one object a line indented by depth, with what it shows.</summary>
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in Roots)
            {
                ShowObject(sb, root, 0);
            }
            return sb.ToString();
        }

        private static string Num(float v)
        {
            return v.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static void ShowObject(StringBuilder sb, GameObject go, int depth)
        {
            if (go == null || !go.activeInHierarchy)
            {
                return;
            }
            sb.Append(' ', depth * 2).Append(go.name);
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
                if (text.color.a != 1f) { sb.Append(" a=").Append(Num(text.color.a)); }
            }
            Image image = go.GetComponent<Image>();
            if (image != null && image.enabled)
            {
                sb.Append(" [Image");
                if (image.type == Image.Type.Filled || image.fillAmount != 1f) { sb.Append(" fill=").Append(Num(image.fillAmount)); }
                if (image.color.a != 1f) { sb.Append(" a=").Append(Num(image.color.a)); }
                if (go.transform.localScale.x != 1f) { sb.Append(" scaleX=").Append(Num(go.transform.localScale.x)); } // bars drawn by scale
                sb.Append(']');
            }
            RawImage raw = go.GetComponent<RawImage>();
            if (raw != null && raw.enabled)
            {
                sb.Append(" [RawImage").Append(raw.texture != null ? " " + raw.texture.name : "").Append(']');
            }
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            if (group != null)
            {
                sb.Append(" [CanvasGroup a=").Append(Num(group.alpha)).Append(']');
            }
            Button button = go.GetComponent<Button>();
            if (button != null)
            {
                sb.Append(button.IsInteractable() ? " [Button]" : " [Button off]");
            }
            InputField input = go.GetComponent<InputField>();
            if (input != null)
            {
                sb.Append(" [InputField \"").Append(input.text).Append("\"]");
            }
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null && audio.isPlaying && audio.clip != null)
            {
                sb.Append(" [plays ").Append(audio.clip.name).Append(']');
            }
            Animator animator = go.GetComponent<Animator>();
            if (animator != null)
            {
                sb.Append(" [Animator ").Append(animator.GetCurrentAnimatorStateInfo(0).mName ?? "-").Append(']');
            }
            sb.Append('\n');
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                ShowObject(sb, t.GetChild(i).gameObject, depth + 1);
            }
        }
    }
}

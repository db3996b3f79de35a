// Stand-in for Unity's UI, event system and events (UnityEngine.UI, .EventSystems, .Events): the
// widgets keep the text, fill, colour and sprite the game sets; pointer events come from the host.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>
        /// Null until set in this stub, whereas Unity's triggers property creates an empty list on
        /// first read.
        /// </summary>
        public List<Entry> triggers;
    }

    public class Physics2DRaycaster : MonoBehaviour { }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // The canvas is an overlay: a point's screen position is its own x and y.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return worldPoint; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// Not clamped in this stub, whereas Unity clamps fillAmount to 0–1.
        /// </summary>
        public float fillAmount = 1f;
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class InputField : Behaviour
    {
        /// <summary>
        /// Setting it fires no onValueChanged in this stub, unlike Unity.
        /// </summary>
        public string text = string.Empty;
        public Events.UnityEvent<string> onValueChanged = new Events.UnityEvent<string>();
    }
}

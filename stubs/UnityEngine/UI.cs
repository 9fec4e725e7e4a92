// Stand-in for Unity: the UI, event and pointer types this game's scripts use, with only the
// members they call. Nothing is drawn; the host reads the state.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Button : Behaviour
    {
        public readonly UnityEvent onClick = new UnityEvent();
        public Image image => GetComponent<Image>();

        /// <summary>Runs the click listeners; a disabled button ignores the click.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (enabled)
                onClick.Invoke();
        }
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}

// Stand-in for Unity's UI (UnityEngine.CanvasGroup, Canvas, RectTransformUtility; UnityEngine.UI.Graphic, Image,
// Button, ScrollRect; UnityEngine.Events.UnityAction, UnityEvent; UnityEngine.EventSystems.EventSystem): they keep
// their values; nothing is laid out or drawn; clicks are the host's to deliver with onClick.Invoke().
using System.Collections.Generic;

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public static class RectTransformUtility
    {
        // No pixel-perfect canvas here: the point stays as it is.
        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) => point;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}

namespace UnityEngine.UI
{
    // Base of the UI pieces that have a colour (TMPro's text derives from it).
    public class Graphic : Behaviour
    {
        Color c = Color.white;
        public virtual Color color { get => c; set => c = value; }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition;
    }
}

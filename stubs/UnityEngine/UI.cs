// The engine's stand-in (not Unity): the UI components, pointer events and the scene namespace
// that the game's scripts use. They keep their values and draw nothing.
using System;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite overrideSprite;
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Scrollbar : MonoBehaviour
    {
        float position = 1;
        public float value { get => position; set => position = Math.Clamp(value, 0, 1); }
    }

    public class ScrollRect : MonoBehaviour
    {
        public Vector2 normalizedPosition;
        public virtual void OnBeginDrag(EventSystems.PointerEventData eventData) { }
        public virtual void OnDrag(EventSystems.PointerEventData eventData) => normalizedPosition += eventData.delta;
        public virtual void OnEndDrag(EventSystems.PointerEventData eventData) { }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

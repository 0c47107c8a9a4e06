// STAND-IN of Unity's UI, EventSystems and Serialization (see Engine.cs): only what the scripts call.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public Image image { get { return GetComponent<Image>(); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }
}

// Nothing of it is called: it is here for chestReward's using line.
namespace UnityEngine.Serialization
{
    class Unused { }
}

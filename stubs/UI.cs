// Stand-in for the Unity engine's UI and event system, not the engine: an Image keeps its state,
// nothing draws; the host calls the drag and drop handlers itself.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float  fillAmount = 1;
        public float  alphaHitTestMinimumThreshold;
        public RectTransform rectTransform => (RectTransform)transform;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}

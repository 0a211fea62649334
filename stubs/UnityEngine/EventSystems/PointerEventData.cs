// Stand-in for UnityEngine.EventSystems.PointerEventData: what a pointer (mouse) event handler
// is told.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public int pointerId { get; set; } = -1;
        public Vector2 position { get; set; }
    }
}

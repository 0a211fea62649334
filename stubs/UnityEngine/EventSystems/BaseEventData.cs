// Stand-in for UnityEngine.EventSystems.BaseEventData: what a UI event handler is told.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { this.eventSystem = eventSystem; }

        readonly EventSystem eventSystem;
        public GameObject selectedObject => eventSystem != null ? eventSystem.currentSelectedGameObject : null;
    }
}

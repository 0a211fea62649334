// Stand-in for UnityEngine.EventSystems.EventTrigger: a component that passes a UI object's events
// to the methods set on it in a scene (which the stand-in scenes do not set).
namespace UnityEngine.EventSystems
{
    public class EventTrigger : MonoBehaviour
    {
    }
}

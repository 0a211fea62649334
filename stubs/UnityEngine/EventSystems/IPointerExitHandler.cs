// Stand-in for UnityEngine.EventSystems.IPointerExitHandler: a component told when the pointer leaves it.
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

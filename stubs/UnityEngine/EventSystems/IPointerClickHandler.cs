// Stand-in for UnityEngine.EventSystems.IPointerClickHandler: a component told when it is clicked.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

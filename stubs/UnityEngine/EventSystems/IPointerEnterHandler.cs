// Stand-in for UnityEngine.EventSystems.IPointerEnterHandler: a component told when the pointer enters it.
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}

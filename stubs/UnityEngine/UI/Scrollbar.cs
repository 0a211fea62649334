// Stand-in for UnityEngine.UI.Scrollbar: a scroll bar.
namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
    }
}

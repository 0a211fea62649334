// Stand-in for UnityEngine.Canvas: the root of a UI; keeps the camera it is drawn for.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }
}

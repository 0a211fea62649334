// Stand-in for UnityEngine.UI.Graphic: a UI element that is drawn, with its tint and material
// (kept, not drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        /// <summary>
        /// A material that was never set reads as null in this stub, unlike Unity, where the getter
        /// then returns the default material.
        /// </summary>
        public Material material { get; set; }
    }
}

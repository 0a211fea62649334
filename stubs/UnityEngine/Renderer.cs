// Stand-in for UnityEngine.Renderer: what draws an object (nothing is drawn); keeps its
// material, a blank one until one is given.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        Material materialValue;
        public Material material
        {
            get => materialValue ??= new Material();
            set => materialValue = value;
        }
    }
}

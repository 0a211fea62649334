// Stand-in for UnityEngine.Behaviour: a component that can be enabled or disabled (OnEnable and
// OnDisable follow the change when the object is active).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour mb) World.Sync(mb);
            }
        }
        public bool isActiveAndEnabled => enabledField && go != null && !destroyed && go.activeInHierarchy;
    }
}

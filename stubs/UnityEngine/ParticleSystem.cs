// Stand-in for UnityEngine.ParticleSystem: keeps the colour its particles start with (none are made).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
    }
}

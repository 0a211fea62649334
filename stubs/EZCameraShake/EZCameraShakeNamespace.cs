// Stand-in for the EZ Camera Shake asset's namespace EZCameraShake: src only imports it, so it
// holds nothing but this placeholder, which lets `using EZCameraShake;` compile.
namespace EZCameraShake
{
    internal static class EZCameraShakeNamespace
    {
    }
}

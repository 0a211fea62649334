// Stand-in for UnityEngine.Light: a light that can be switched on and off (nothing is lit).
namespace UnityEngine
{
    public class Light : Behaviour
    {
    }
}

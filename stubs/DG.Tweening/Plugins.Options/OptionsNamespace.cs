// Stand-in for DOTween's DG.Tweening.Plugins.Options namespace: src only imports it, so it holds
// nothing but this placeholder, which lets `using DG.Tweening.Plugins.Options;` compile.
namespace DG.Tweening.Plugins.Options
{
    internal static class OptionsNamespace
    {
    }
}

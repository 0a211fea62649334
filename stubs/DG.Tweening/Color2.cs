// Stand-in for DOTween's Color2: a pair of colours (the start and end colours of a line).
using UnityEngine;

namespace DG.Tweening
{
    public struct Color2
    {
        public Color ca, cb;

        public Color2(Color ca, Color cb)
        {
            this.ca = ca;
            this.cb = cb;
        }
    }
}

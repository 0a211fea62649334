// Stand-in for UnityEngine.Camera: its settings, kept (nothing is drawn), and the rays it casts
// through screen points.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }
        public Color backgroundColor { get; set; }
        public int cullingMask { get; set; } = -1;
        public float fieldOfView { get; set; } = 60f;

        float? aspectSet;
        public float aspect
        {
            get => aspectSet ?? (float)Screen.width / Screen.height;
            set => aspectSet = value;
        }

        // The first enabled camera on an active object whose name says "main", else the first
        // enabled one.
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (!c.isActiveAndEnabled) continue;
                    if (c.name.IndexOf("main", StringComparison.OrdinalIgnoreCase) >= 0) return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        // A ray from the camera through a point in screen pixels (origin bottom left).
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float nx = 2f * position.x / Screen.width - 1f;
            float ny = 2f * position.y / Screen.height - 1f;
            Vector3 local = new Vector3(nx * tan * aspect, ny * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}

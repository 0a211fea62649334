// Stand-in for UnityEngine.Material: a shader's named parameters, kept; `color` is "_Color".
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        /// <summary>
        /// Kept on its own here, while in Unity it is the texture under the shader's main texture
        /// property, such as "_MainTex".
        /// </summary>
        public Texture mainTexture { get; set; }

        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        public Vector4 GetVector(string propertyName) => vectors.GetValueOrDefault(propertyName);
        public void SetVector(string propertyName, Vector4 value) { vectors[propertyName] = value; }
        public float GetFloat(string propertyName) => floats.GetValueOrDefault(propertyName);
        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public void SetInt(string propertyName, int value) { floats[propertyName] = value; }
    }
}

// Stand-in for UnityEngine.Audio.AudioMixer: its exposed parameters, kept (nothing is heard).
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        /// <summary>
        /// Any name is stored and true returned, unlike Unity, which returns false for a name the
        /// mixer does not expose; GetFloat here fails only for a name never set.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

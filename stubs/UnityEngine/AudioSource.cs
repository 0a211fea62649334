// Stand-in for UnityEngine.AudioSource: silent, but keeps its clip and settings, and is playing
// from Play until Stop (or Pause, until UnPause).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        bool paused;

        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }
        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }
        public void UnPause()
        {
            if (paused) isPlaying = true;
            paused = false;
        }
        public void PlayOneShot(AudioClip clip) { } // a one-shot sound neither changes the clip nor isPlaying; silent
    }
}

// Stands in for the Unity engine's video player (the engine is not rebuilt): it shows no video, but
// keeps what the scripts set and tells the host's listener when it plays.
namespace UnityEngine.Video
{
    public class VideoPlayer : Component
    {
        public string url;
        public bool playOnAwake;
        public bool isLooping;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Host.Tell(gameObject.name + ": video plays " + url + (isLooping ? ", looping" : ""));
        }
    }
}

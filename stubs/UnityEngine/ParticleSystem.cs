// Stand-in for the Unity engine (the host program): the particle system. Nothing is drawn: it keeps whether it plays.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}

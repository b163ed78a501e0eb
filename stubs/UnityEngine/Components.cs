// Stand-in for the engine components whose state the scripts set or read: Collider, BoxCollider,
// Rigidbody, AudioSource, Animation and Animator. No physics, sound or animation is played.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void Pause() => isPlaying = false;
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// The clip last played by name; Play() plays it again.
        /// </summary>
        public string clip;

        public bool isPlaying { get; private set; }

        public bool Play() => isPlaying = true;

        public bool Play(string animation)
        {
            clip = animation;
            return Play();
        }

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
    }
}

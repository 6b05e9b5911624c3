// Stands in for the Unity engine's components and assets (the engine is not rebuilt): it plays
// nothing and simulates no physics, but keeps what the scripts asked of it, for a caller to read,
// and tells the host's listener what a player would see or hear.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class AudioSource : Component
    {
        /// <summary>The clip that Play plays.</summary>
        public AudioClip clip;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>The clips that PlayOneShot played, in order.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            oneShots.Add(clip);
            Host.Tell(gameObject.name + ": plays " + clip?.name);
        }

        public void Play()
        {
            isPlaying = true;
            Host.Tell(gameObject.name + ": plays " + clip?.name);
        }

        public void Stop()
        {
            if (isPlaying) Host.Tell(gameObject.name + ": stops " + clip?.name);
            isPlaying = false;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Host.Tell(gameObject.name + ": " + name + " " + value.ToString().ToLowerInvariant());
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Light : Component
    {
        public float intensity = 1f;
    }

    /// <summary>An orthographic camera on a screen of pixelWidth by pixelHeight.</summary>
    public class Camera : Component
    {
        public float nearClipPlane = 0.3f;
        public float orthographicSize = 5f;
        public int pixelWidth = 800, pixelHeight = 600;

        /// <summary>The first camera of the loaded scene.</summary>
        public static Camera main
        {
            get
            {
                foreach (var candidate in Host.objects)
                    if (candidate.GetComponent<Camera>() is Camera camera) return camera;
                return null;
            }
        }

        /// <summary>A screen point in pixels, with z the distance in front of the camera, as a world point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / pixelHeight;
            var at = transform.position;
            return new Vector3(at.x + (position.x - pixelWidth / 2f) * unitsPerPixel,
                at.y + (position.y - pixelHeight / 2f) * unitsPerPixel, at.z + position.z);
        }
    }

    public enum ForceMode
    {
        Impulse
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;

        /// <summary>An impulse: the velocity changes by force / mass at once.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = new Vector3(velocity.x + force.x / mass, velocity.y + force.y / mass, velocity.z + force.z / mass);
            Host.Tell(gameObject.name + " pushed by " + force);
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshRenderer : Component
    {
    }
}

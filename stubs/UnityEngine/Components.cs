// Stand-in for the Unity engine's components and assets (UnityEngine): renderers, audio, 2D physics,
// cameras and particles. Nothing is drawn or heard; each keeps the state the game reads back.
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material { name = "Default-Material" };
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time, pitch = 1f, volume = 1f;
        public bool isPlaying { get; private set; }
        public int timeSamples { get { return (int)(time * 44100); } }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; time = 0f; }
        public void Pause() { isPlaying = false; }
    }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>Moves its transform by its velocity each physics step.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, mass = 1f, gravityScale = 1f, drag, angularDrag;
        public void AddTorque(float torque, ForceMode2D mode) { angularVelocity += torque; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Camera : Behaviour
    {
        public Matrix4x4 projectionMatrix;
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main { get { return Engine.Components<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
    }
}

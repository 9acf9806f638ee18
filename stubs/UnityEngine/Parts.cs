// The engine's stand-in: the components, assets, UI and post-processing parts that src/ sets;
// they hold what is set for the host to read, and draw, sound and collide nothing.
namespace UnityEngine
{
    /// <summary>
    /// Plain field holders: assigned values are kept, and Play calls only record a state name or
    /// flag for tests to read.
    /// </summary>
    public class Texture2D : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Color color;
        public Texture2D mainTexture;
        public Vector2 mainTextureOffset;

        // Only the main texture ("_MainTex") is kept.
        public void SetTextureOffset(string name, Vector2 value)
        {
            mainTextureOffset = value;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            // Play sets the flag and the stub never clears it, unlike Unity, whose read-only
            // isPlaying turns false when the clip ends.
            isPlaying = true;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }
}

namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }

    public class PostProcessingProfile : Object
    {
        public GrainModel grain = new GrainModel();
        public ChromaticAberrationModel chromaticAberration = new ChromaticAberrationModel();
    }

    public class GrainModel
    {
        public Settings settings = new Settings();

        public class Settings
        {
            public float intensity, size;
        }
    }

    public class ChromaticAberrationModel
    {
        public Settings settings = new Settings();

        public class Settings
        {
            public float intensity;
        }
    }
}

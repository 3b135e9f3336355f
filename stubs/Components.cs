// Stand-in for Unity's rendering, sound, animation, physics and UI components. They keep the
// values the scripts set and show nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;

        /// <summary>
        /// The property name is ignored and the main texture offset is always set, whereas Unity
        /// sets the offset of the named texture property.
        /// </summary>
        public void SetTextureOffset(string name, Vector2 offset) { mainTextureOffset = offset; }
    }

    public class Font : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Font font;
        public Color color = Color.white;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;

        /// <summary>
        /// Plays nothing here; in Unity, Play starts the clip.
        /// </summary>
        public void Play() { }
    }

    public class ParticleSystem : Component
    {
        float rate;

        public struct EmissionModule
        {
            internal ParticleSystem system;

            // Written through to the system, as in Unity.
            public float rateOverTime
            {
                get { return system.rate; }
                set { system.rate = value; }
            }
        }

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }

        public void Play() { }
        public void Clear() { }
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash;
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public Dictionary<string, int> integers = new Dictionary<string, int>();
        int state;

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetInteger(string name, int value) { integers[name] = value; }
        public void Play(int stateNameHash, int layer, float normalizedTime) { state = stateNameHash; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { fullPathHash = state }; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Font font;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public Color color = Color.white;
        public Sprite sprite;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

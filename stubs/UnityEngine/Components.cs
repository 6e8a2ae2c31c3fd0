// Plain stand-ins of the game engine's built-in components and assets: they hold the state the
// scripts set and read (no rendering, physics or sound output). An AudioSource plays until Stop,
// Pause or the end of its clip's length; a clip-less or looping source plays on.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Texture2D : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture2D detailTexture;
        public Vector2 detailScale = new Vector2(1, 1);
        public void SetTexture(string propertyName, Texture2D texture) { detailTexture = texture; }
        public void SetTextureScale(string propertyName, Vector2 scale) { detailScale = scale; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material[] sharedMaterials = new Material[0];
        /// <summary>A copy of the array: setting an element changes nothing, changing an
        /// element's colour recolours it.</summary>
        public Material[] materials
        {
            get { return (Material[])sharedMaterials.Clone(); }
            set { sharedMaterials = (Material[])value.Clone(); }
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>Plays when the source comes up (its object activated or it enabled).</summary>
        public bool playOnAwake;
        public float volume = 1f;
        private float sourcePitch = 1f;
        [NonCloned] private bool playing;
        [NonCloned] private float played, since;

        public float pitch
        {
            get { return sourcePitch; }
            set { Fold(); sourcePitch = value; }
        }
        public bool isPlaying
        {
            get
            {
                Fold();
                if (playing && clip != null && !loop && played >= clip.length) playing = false;
                return playing;
            }
        }
        /// <summary>Starts from the beginning, or resumes after Pause.</summary>
        public void Play()
        {
            if (!paused) played = 0;
            paused = false;
            playing = true;
            since = Time.realtimeSinceStartup;
        }
        public void Pause() { if (isPlaying) { paused = true; playing = false; } }
        public void Stop() { playing = paused = false; played = 0; }
        [NonCloned] private bool paused;

        void OnEnable() { if (playOnAwake) Play(); }

        void Fold()
        {
            if (playing) played += (Time.realtimeSinceStartup - since) * System.Math.Abs(sourcePitch);
            since = Time.realtimeSinceStartup;
        }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10;
        public float startSpeed = 5;
        public int maxParticles = 1000;
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played; triggers drive no animation here.</summary>
        public string state = "";
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void SetTrigger(string name) { }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
        public float fieldOfView = 60;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Object c in FindObjectsOfType(typeof(Camera)))
                    if (((Camera)c).tag == "MainCamera" && ((Camera)c).enabled) return (Camera)c;
                return null;
            }
        }

        /// <summary>A screen point (pixels, z = distance from the camera) to a world point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float halfH = p.z * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360.0);
            float halfW = halfH * Screen.width / Screen.height;
            Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * halfW, (p.y / Screen.height * 2 - 1) * halfH, p.z);
            return transform.position + transform.rotation * local;
        }
    }
}

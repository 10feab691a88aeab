// Stand-in for Unity's sound, animation, particles, cameras, rendering assets, immediate-mode GUI
// and navigation agent. Sound and pictures are devices: nothing is heard or drawn; a sound played
// and particles that start playing are written as one line to standard output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Nothing is heard here: isPlaying stays true until Stop is called, unlike Unity, where it
        /// turns false once a clip that does not loop has finished.
        /// </summary>
        public void Play() { isPlaying = true; PlayOneShot(clip); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            Console.WriteLine("sound " + (clip != null ? clip.name : "none") + " " + (volume * volumeScale).ToString("0.##"));
        }
    }

    public class AnimationEvent
    {
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1;
        Dictionary<string, float> floats = new Dictionary<string, float>();

        /// <summary>The clip last started, by Play or by a trigger of its name.</summary>
        public string currentClip { get; private set; }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
        /// <summary>
        /// A trigger here starts the clip of that name at once, unlike Unity, where it sets a
        /// parameter that the controller's transitions consume.
        /// </summary>
        public void SetTrigger(string name) { Play(name); }

        AnimationEvent[] pending = new AnimationEvent[0];

        // A started clip's animation events reach this object when the frame's animations play, after Update.
        public void Play(string stateName)
        {
            if (!enabled || runtimeAnimatorController == null) return;
            AnimationClip clip = runtimeAnimatorController.animationClips.FirstOrDefault(c => c.name == stateName);
            if (clip == null) return;
            currentClip = stateName;
            pending = clip.events;
        }

        /// <summary>
        /// Every event of the started clip is sent at the same moment, whatever its time in the
        /// clip, unlike Unity, which fires each event when playback reaches it.
        /// </summary>
        internal void SendEvents()
        {
            AnimationEvent[] events = pending;
            pending = new AnimationEvent[0];
            foreach (AnimationEvent e in events) gameObject.SendMessage(e.functionName);
        }
    }

    public class ParticleSystem : Component
    {
        public float duration = 1;
        float playedAt = float.NegativeInfinity;
        public bool isPlaying { get { return Time.time < playedAt + duration; } }
        public void Play()
        {
            if (isPlaying) return;
            playedAt = Time.time;
            Console.WriteLine("particles " + name);
        }
    }

    public class Renderer : Component
    {
        /// <summary>Seen by the main camera: in front of it and inside the screen.</summary>
        public bool isVisible
        {
            get
            {
                Camera cam = Camera.main;
                if (cam == null) return false;
                Vector3 p = cam.WorldToScreenPoint(transform.position);
                return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; }
        }

        // Plain perspective: pixels from the bottom left, z the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * p.z, w = h * Screen.width / Screen.height;
            if (p.z == 0) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            return new Vector3((p.x / w + 1) / 2 * Screen.width, (p.y / h + 1) / 2 * Screen.height, p.z);
        }
    }

    public class Texture : Object { }
    public class RenderTexture : Texture { }
    public class Sprite : Object { }
    public class Shader : Object { }

    public class Material : Object
    {
        public Shader shader;
        Dictionary<string, object> values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetVector(string name, Vector3 value) { values[name] = value; }
        public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float)v : 0; }
    }

    public static class Graphics
    {
        /// <summary>
        /// An empty body: nothing is written into dest, unlike Unity, which renders source into it
        /// through the material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public struct CharacterInfo
    {
        public int advance;
    }

    public class Font : Object
    {
        /// <summary>No glyphs here: every character advances half the font size.</summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo { advance = size / 2 };
            // Always true in this stub, unlike Unity, which gives false for a character the font
            // has not yet rendered.
            return true;
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The labels of the last frame's OnGUI, which the host shows.</summary>
        public static readonly List<string> labels = new List<string>();
        public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
    }

    /// <summary>Moves its object straight toward its destination at its speed; no navigation mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public Vector3 velocity;
        public bool hasPath { get; private set; }
        Vector3 target;

        public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }
        public void ResetPath() { hasPath = false; }

        void Update()
        {
            if (hasPath)
            {
                Vector3 to = target - transform.position;
                velocity = to.magnitude > stoppingDistance ? to.normalized * speed : Vector3.zero;
            }
            transform.position += velocity * Time.deltaTime;
        }
    }
}

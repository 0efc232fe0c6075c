// Stand-in for Unity's media and scene components: they record what the scripts ask of them
// (sounds, animator triggers, materials, particles, the cursor) instead of rendering or playing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public int playCount;

        public void Play()
        {
            isPlaying = true;
            playCount++;
            Debug.Log(name + ": sound " + Array.IndexOf(gameObject.GetComponents<AudioSource>(), this) + " plays");
        }

        /// <summary>
        /// The delay is ignored and the sound starts at once, unlike Unity, which waits that many
        /// samples.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string trigger)
        {
            triggers.Add(trigger);
            Debug.Log(name + ": trigger " + trigger);
        }

        public void Play(string stateName, int layer, float normalizedTime) { triggers.Add(stateName); }
    }

    public class Animation : Behaviour
    {
        public readonly List<string> played = new List<string>();
        public bool Play(string animationName) { played.Add(animationName); return true; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The screen is fixed at 1024 by 768 here, where Unity uses the real window size.
        /// </summary>
        internal const float ScreenWidth = 1024, ScreenHeight = 768;
        public float orthographicSize = 5;

        /// <summary>
        /// Unlike Unity, this stub does not check that the camera is enabled.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Player.objects)
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c) return c;
                return null;
            }
        }

        float ViewWidth { get { return 2 * orthographicSize * ScreenWidth / ScreenHeight; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / ScreenWidth - 0.5f) * ViewWidth, c.y + (p.y / ScreenHeight - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / ViewWidth + 0.5f) * ScreenWidth, ((w.y - c.y) / (2 * orthographicSize) + 0.5f) * ScreenHeight, w.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public Material() { }
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        /// <summary>
        /// The getter hands back the shared first material, unlike Unity, which gives the renderer
        /// its own copy.
        /// </summary>
        public Material material { get { return materials[0]; } set { materials[0] = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public int emitCount;
        public void Emit() { emitCount++; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 Min { get { return transform.position - Half; } }
        internal Vector3 Max { get { return transform.position + Half; } }
        Vector3 Half
        {
            get
            {
                Vector3 s = transform.localScale;
                return new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
            }
        }
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static Texture2D texture;
        public static void SetCursor(Texture2D cursor, Vector2 hotspot, CursorMode mode) { texture = cursor; }
    }
}

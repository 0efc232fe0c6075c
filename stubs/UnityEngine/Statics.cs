// Stand-in for Unity's static services (Input, Time, Application, Debug, Physics) and yield instructions.
// The host sets the mouse, buttons and keys; the frames of Player read them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Escape, Space, A, B, G, S, Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9 }

    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly HashSet<object> held = new HashSet<object>(), changed = new HashSet<object>(), changedThisFrame = new HashSet<object>();
        static Vector3 lastMouse, mouseDelta;

        // Host side: press or release a mouse button or a key; the next frame reports the change.
        public static void SetMouseButton(int button, bool down) { Set(button, down); }
        public static void SetKey(KeyCode key, bool down) { Set(key, down); }

        static void Set(object control, bool down)
        {
            if (down ? held.Add(control) : held.Remove(control)) changed.Add(control);
        }

        public static bool GetMouseButtonDown(int button) { return changedThisFrame.Contains(button) && held.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return changedThisFrame.Contains(button) && !held.Contains(button); }
        public static bool GetKeyDown(KeyCode key) { return changedThisFrame.Contains(key) && held.Contains(key); }

        public static float GetAxis(string axisName)
        {
            // Only the two mouse axes are read here, as the frame's mouse movement times 0.1;
            // other names give 0, where Unity reads each axis from its input settings.
            return axisName == "Mouse X" ? mouseDelta.x * 0.1f : axisName == "Mouse Y" ? mouseDelta.y * 0.1f : 0;
        }

        internal static void NextFrame()
        {
            changedThisFrame.Clear();
            changedThisFrame.UnionWith(changed);
            changed.Clear();
            mouseDelta = mousePosition - lastMouse;
            lastMouse = mousePosition;
        }

        internal static void Reset()
        {
            held.Clear(); changed.Clear(); changedThisFrame.Clear();
            mousePosition = lastMouse = mouseDelta = new Vector3();
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        internal static double now;
        public static float time { get { return (float)now; } }
    }

    public static class Application
    {
        public static int loadedLevel = -1;
        public static string loadedLevelName = "";
        public static bool quitRequested;
        internal static object pendingLevel;

        public static void LoadLevel(int index) { pendingLevel = index; }
        public static void LoadLevel(string name) { pendingLevel = name; }

        public static void Quit()
        {
            // Here Quit only sets a flag and logs a line; Unity closes a built player.
            quitRequested = true;
            Debug.Log("application quits");
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public struct Ray
    {
        internal Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        internal Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        // Nearest the camera (lowest position z) among active colliders whose box holds the ray's x and y.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            // The ray's direction is ignored here, unlike Unity, which casts along it and picks
            // the first hit on the way.
            BoxCollider best = Player.ActiveColliders()
                .Where(c => c.Min.x <= ray.origin.x && ray.origin.x <= c.Max.x && c.Min.y <= ray.origin.y && ray.origin.y <= c.Max.y)
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { collider = best };
            return best != null;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }
}

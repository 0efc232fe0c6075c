// Host side of the engine stand-in (not Unity API): the scene list and the frame loop that sends the
// scripts their messages (Start, mouse, Update, coroutines, InvokeRepeating, iTween, triggers), then
// carries out destroys and level loads. Tests and the example drive it with Frame, Run and Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static GameObject hovered;

        internal class Invocation { public MonoBehaviour owner; public string method; public double next; public float rate; }

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Coroutine handle = new Coroutine();
            public double wakeAt;
            public Coroutine waitFor;
            public long frame;
        }

        static long frameCount;

        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); routines.Clear(); touching.Clear();
            hovered = null;
            frameCount = 0;
            Time.now = 0;
            Time.deltaTime = 0.02f;
            Input.Reset();
            Application.loadedLevel = -1;
            Application.loadedLevelName = "";
            Application.quitRequested = false;
            Application.pendingLevel = null;
            Cursor.texture = null;
            Random.source = new System.Random(0);
            iTween.Clear();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.deltaTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.now += Time.deltaTime;
            Input.NextFrame();
            // Only Start is sent to a new script here; Awake and OnEnable, which Unity calls
            // before it, are never sent.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
            {
                if (!Runs(b)) continue;
                b.started = true;
                Send(b, "Start");
            }
            MouseMessages();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList())
                if (Runs(b)) Send(b, "Update");
            StepRoutines();
            foreach (Invocation inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || Time.now + 1e-6 < inv.next || !inv.owner || !inv.owner.gameObject.activeInHierarchy) continue;
                inv.next += inv.rate;
                Send(inv.owner, inv.method);
            }
            iTween.Step();
            // Triggers come after Update and the coroutines here, unlike Unity, which sends them
            // in the physics step before Update; any two overlapping BoxColliders count, with no
            // trigger flag or Rigidbody needed as Unity requires.
            Triggers();
            DestroyPending();
            LoadPendingLevel();
        }

        static IEnumerable<MonoBehaviour> Behaviours() { return objects.SelectMany(g => g.components).OfType<MonoBehaviour>(); }

        static bool Runs(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        internal static IEnumerable<BoxCollider> ActiveColliders()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<BoxCollider>().ToList();
        }

        static void MouseMessages()
        {
            Camera cam = Camera.main;
            GameObject under = null;
            if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)) under = hit.transform.gameObject;
            if (under != hovered)
            {
                if (hovered) SendToObject(hovered, "OnMouseExit");
                if (under) SendToObject(under, "OnMouseEnter");
                hovered = under;
            }
            // Only enter, exit and down are sent; Unity's OnMouseOver, OnMouseDrag and OnMouseUp
            // never arrive in this stub.
            if (under && Input.GetMouseButtonDown(0)) SendToObject(under, "OnMouseDown");
        }

        static void Triggers()
        {
            List<BoxCollider> cols = ActiveColliders().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    BoxCollider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject) continue;
                    Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
                    if (amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z)
                        now.Add((a, b));
                }
            foreach (var pair in now) TriggerPair(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2 && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy).ToList())
                TriggerPair(pair, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void TriggerPair((BoxCollider a, BoxCollider b) pair, string message)
        {
            if (pair.a && pair.b && pair.a.gameObject.activeInHierarchy) SendToObject(pair.a.gameObject, message, pair.b);
            if (pair.a && pair.b && pair.b.gameObject.activeInHierarchy) SendToObject(pair.b.gameObject, message, pair.a);
        }

        static void DestroyPending()
        {
            List<Object> doomed = pendingDestroy.ToList();
            pendingDestroy.Clear();
            foreach (Object o in doomed)
            {
                if (o is GameObject g) DestroyObject(g);
                else if (o is Component c && c.owner != null)
                {
                    c.owner.components.Remove(c);
                    c.destroyed = true;
                    routines.RemoveAll(r => r.owner == c);
                    invokes.RemoveAll(i => i.owner == c);
                }
            }
        }

        static void DestroyObject(GameObject root)
        {
            List<GameObject> all = root.SelfAndDescendants().ToList();
            StopRoutinesOf(all);
            root.transform.parentTransform?.children.Remove(root.transform);
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
                invokes.RemoveAll(i => i.owner.gameObject == g);
            }
        }

        static void LoadPendingLevel()
        {
            object level = Application.pendingLevel;
            if (level == null) return;
            Application.pendingLevel = null;
            Debug.Log("level " + level + " loads");
            foreach (GameObject g in objects.Where(g => g.transform.parentTransform == null && !g.keptOnLoad).ToList())
                if (!g.destroyed) DestroyObject(g);
            // A level loaded by index gets its number as its name here, where Unity gives the
            // scene's own name.
            if (level is int index) { Application.loadedLevel = index; Application.loadedLevelName = index.ToString(); }
            else { Application.loadedLevelName = (string)level; Application.loadedLevel = -1; }
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= argCount).OrderByDescending(m => m.GetParameters().Length).ToArray();
                if (ms.Length > 0) return ms[0];
            }
            return null;
        }

        // Calls the named method on one script, whatever its access; an IEnumerator result runs as a coroutine.
        internal static bool Send(Component target, string name, params object[] args)
        {
            if (!(target is MonoBehaviour mb) || !mb) return false;
            MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                object[] pass = args.Take(m.GetParameters().Length).ToArray();
                ParameterInfo[] ps = m.GetParameters();
                for (int i = 0; i < ps.Length; i++)
                    if (pass[i] is IConvertible && ps[i].ParameterType != pass[i].GetType() && ps[i].ParameterType.IsPrimitive)
                        pass[i] = Convert.ChangeType(pass[i], ps[i].ParameterType);
                if (m.Invoke(mb, pass) is IEnumerator routine) StartRoutine(mb, routine);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return true;
        }

        internal static bool SendToObject(GameObject target, string name, params object[] args)
        {
            bool any = false;
            foreach (Component c in target.components.ToList()) any |= Send(c, name, args);
            return any;
        }

        static void LogException(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner };
            if (routine == null) { r.handle.done = true; return r.handle; }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                r.handle.done = true;
                return r.handle;
            }
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        // Runs the routine up to its next yield and records what it waits for.
        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); more = false; r.stack.Clear(); break; }
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                r.frame = frameCount;
                r.wakeAt = 0;
                r.waitFor = null;
                if (y is WaitForSeconds w) r.wakeAt = Time.now + w.seconds;
                else if (y is Coroutine c) r.waitFor = c;
                else if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                return;
            }
            r.handle.done = true;
            routines.Remove(r);
        }

        static void StepRoutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r) || r.frame == frameCount) continue;
                if (Time.now + 1e-6 < r.wakeAt || (r.waitFor != null && !r.waitFor.done)) continue;
                Advance(r);
            }
        }

        internal static void StopRoutinesOf(IEnumerable<GameObject> gos)
        {
            var set = new HashSet<GameObject>(gos);
            foreach (Routine r in routines.Where(r => set.Contains(r.owner.gameObject)).ToList())
            {
                r.handle.done = true;
                routines.Remove(r);
            }
        }
    }
}

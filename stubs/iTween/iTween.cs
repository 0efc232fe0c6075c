// Stand-in for the iTween tweening plug-in, written from its callers in src/: tweens of position,
// rotation, scale, a value, alpha and the camera fade overlay, stepped by the engine stand-in's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeInQuad, easeOutQuad, linear, easeInOutQuad, easeInOutSine, easeInOutCubic, easeOutExpo }

    class Tween
    {
        public GameObject target;
        public string kind;
        public Hashtable args;
        public double created;
        public float delay, time;
        public bool started;
        public Func<float> prepare;          // captures start values when the tween begins; returns its length for "speed"
        public Action<float> apply;           // applies the eased fraction 0..1
    }

    static readonly List<Tween> tweens = new List<Tween>();
    static GameObject cameraFade;

    internal static void Clear() { tweens.Clear(); cameraFade = null; }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        // An odd last argument is silently dropped here, where iTween logs an error for an odd
        // count.
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    static object Arg(Hashtable h, string key)
    {
        foreach (DictionaryEntry e in h)
            if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
        return null;
    }

    static bool Has(Hashtable h, string key) { return Arg(h, key) != null; }
    static float Float(Hashtable h, string key, float fallback) { object v = Arg(h, key); return v == null ? fallback : Convert.ToSingle(v); }

    static Vector3 Override(Hashtable h, Vector3 v, string whole)
    {
        if (Arg(h, whole) is Vector3 w) return w;
        return new Vector3(Float(h, "x", v.x), Float(h, "y", v.y), Float(h, "z", v.z));
    }

    static Vector3 Added(Hashtable h, Vector3 v)
    {
        if (Arg(h, "amount") is Vector3 a) return v + a;
        return new Vector3(v.x + Float(h, "x", 0), v.y + Float(h, "y", 0), v.z + Float(h, "z", 0));
    }

    static void Add(GameObject target, string kind, Hashtable args, Func<float> prepare, Action<float> apply)
    {
        tweens.RemoveAll(t => t.target == target && t.kind == kind);
        tweens.Add(new Tween
        {
            target = target, kind = kind, args = args, created = Time.now,
            delay = Float(args, "delay", 0), time = Float(args, "time", 1), prepare = prepare, apply = apply
        });
    }

    // ---- position ----

    static Vector3 GetPos(GameObject go, bool local) { return local ? go.transform.localPosition : go.transform.position; }
    static void SetPos(GameObject go, bool local, Vector3 v) { if (local) go.transform.localPosition = v; else go.transform.position = v; }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = Has(args, "islocal") && Convert.ToBoolean(Arg(args, "islocal"));
        Vector3[] path = Arg(args, "path") as Vector3[];
        bool orient = Has(args, "orienttopath") && Convert.ToBoolean(Arg(args, "orienttopath"));
        Vector3 from = new Vector3(), to = new Vector3();
        Add(target, "move", args, () =>
        {
            from = GetPos(target, local);
            // As iTween's default movetopath: away from the path's start, go there first.
            if (path != null && (path[0] - from).magnitude > 1e-4f) path = new[] { from }.Concat(path).ToArray();
            if (path != null) return PathLength(path);
            to = Override(args, from, "position");
            return (to - from).magnitude;
        }, f =>
        {
            if (path == null) { SetPos(target, local, Vector3.Lerp(from, to, f)); return; }
            Vector3 before = GetPos(target, local), now = PointOnPath(path, f);
            SetPos(target, local, now);
            if (orient && (now - before).magnitude > 1e-6f) target.transform.rotation = LookRotation(now - before);
        });
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Vector3 from = new Vector3(), to = new Vector3();
        Add(target, "move", args, () => { from = target.transform.position; to = Added(args, from); return (to - from).magnitude; },
            f => target.transform.position = Vector3.Lerp(from, to, f));
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        bool local = Has(args, "islocal") && Convert.ToBoolean(Arg(args, "islocal"));
        Vector3 to = GetPos(target, local), from = Override(args, to, "position");
        SetPos(target, local, from);
        Add(target, "move", args, () => (to - from).magnitude, f => SetPos(target, local, Vector3.Lerp(from, to, f)));
    }

    static float PathLength(Vector3[] path)
    {
        float length = 0;
        for (int i = 1; i < path.Length; i++) length += (path[i] - path[i - 1]).magnitude;
        return length;
    }

    static Vector3 PointOnPath(Vector3[] path, float f)
    {
        // The path is followed along straight segments here, while iTween moves along a smooth
        // curve through the nodes.
        float left = PathLength(path) * f;
        for (int i = 1; i < path.Length; i++)
        {
            float seg = (path[i] - path[i - 1]).magnitude;
            if (left <= seg && seg > 0) return Vector3.Lerp(path[i - 1], path[i], left / seg);
            left -= seg;
        }
        return path[path.Length - 1];
    }

    // The rotation whose forward axis points along dir, as Transform.LookAt gives.
    static Quaternion LookRotation(Vector3 dir)
    {
        float flat = (float)Math.Sqrt(dir.x * dir.x + dir.z * dir.z);
        return Quaternion.Euler(new Vector3(-Mathf.Atan2(dir.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg, 0));
    }

    // ---- rotation and scale ----

    static float ShortAngle(float from, float to)
    {
        float d = (to - from) % 360;
        if (d > 180) d -= 360;
        if (d < -180) d += 360;
        return d;
    }

    static void Rotate(GameObject target, Hashtable args, Vector3 from, Vector3 to)
    {
        Vector3 delta = new Vector3(ShortAngle(from.x, to.x), ShortAngle(from.y, to.y), ShortAngle(from.z, to.z));
        // Rotation reports a length of 0 here, so a "speed" argument gives a time of 0 and the
        // turn jumps straight to its end; iTween derives the time from the distance between the
        // start and end angles.
        Add(target, "rotate", args, () => 0, f => target.transform.eulerAngles = new Vector3(from.x + delta.x * f, from.y + delta.y * f, from.z + delta.z * f));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.eulerAngles;
        Rotate(target, args, from, Override(args, from, "rotation"));
    }

    public static void RotateFrom(GameObject target, Hashtable args)
    {
        Vector3 to = target.transform.eulerAngles, from = Override(args, to, "rotation");
        target.transform.eulerAngles = from;
        Rotate(target, args, from, to);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 from = new Vector3(), to = new Vector3();
        Add(target, "scale", args, () => { from = target.transform.localScale; to = Override(args, from, "scale"); return (to - from).magnitude; },
            f => target.transform.localScale = Vector3.Lerp(from, to, f));
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 to = target.transform.localScale, from = Override(args, to, "scale");
        target.transform.localScale = from;
        Add(target, "scale", args, () => (to - from).magnitude, f => target.transform.localScale = Vector3.Lerp(from, to, f));
    }

    // ---- values, alpha and the camera fade ----

    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Float(args, "from", 0), to = Float(args, "to", 0);
        GameObject receiver = Arg(args, "onupdatetarget") as GameObject ?? target;
        string onUpdate = Arg(args, "onupdate") as string;
        Add(target, "value", args, () => Math.Abs(to - from), f =>
        {
            if (onUpdate != null) Player.SendToObject(receiver, onUpdate, from + (to - from) * f);
        });
    }

    public static void FadeTo(GameObject target, float alpha, float time)
    {
        var materials = target.SelfAndDescendants().SelectMany(g => g.components).OfType<Renderer>().SelectMany(r => r.materials).ToList();
        var from = new List<float>();
        Add(target, "fade", Hash("time", time), () => { from = materials.Select(m => m.color.a).ToList(); return 0; },
            f => { for (int i = 0; i < materials.Count; i++) SetAlpha(materials[i], from[i] + (alpha - from[i]) * f); });
    }

    static void SetAlpha(Material m, float a) { Color c = m.color; c.a = a; m.color = c; }

    public static GameObject CameraFadeAdd()
    {
        if (cameraFade) return cameraFade;
        cameraFade = new GameObject("iTween Camera Fade");
        cameraFade.AddComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
        return cameraFade;
    }

    public static void CameraFadeTo(Hashtable args)
    {
        // Without a fade object this stub returns silently; iTween logs an error asking for
        // CameraFadeAdd first.
        if (!cameraFade) return;
        Material m = cameraFade.renderer.material;
        float from = 0, to = Float(args, "amount", 0);
        Add(cameraFade, "camerafade", args, () => { from = m.color.a; return 0; }, f => SetAlpha(m, from + (to - from) * f));
    }

    public static void CameraFadeFrom(Hashtable args)
    {
        if (!cameraFade) return;
        Material m = cameraFade.renderer.material;
        float from = Float(args, "amount", 0);
        SetAlpha(m, from);
        Add(cameraFade, "camerafade", args, () => 0, f => SetAlpha(m, from * (1 - f)));
    }

    public static void Stop(GameObject target) { tweens.RemoveAll(t => t.target == target); }

    // ---- stepping ----

    static float Ease(object type, float t)
    {
        string name = type == null ? "easeOutExpo" : type.ToString();
        switch (name.ToLowerInvariant())
        {
            case "linear": return t;
            case "easeinquad": return t * t;
            case "easeoutquad": return -t * (t - 2);
            case "easeinoutquad": return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
            case "easeinoutsine": return (float)(-0.5 * (Math.Cos(Math.PI * t) - 1));
            case "easeinoutcubic": return t < 0.5f ? 4 * t * t * t : 1 + 4 * (t - 1) * (t - 1) * (t - 1);
            // Ease names not listed above fall to this easeOutExpo curve here, while iTween has
            // its own curve for each of its many ease types.
            default: return t >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * t));
        }
    }

    internal static void Step()
    {
        foreach (Tween tw in tweens.ToList())
        {
            if (!tweens.Contains(tw)) continue;
            if (!tw.target) { tweens.Remove(tw); continue; }
            if (!tw.target.activeInHierarchy) continue;
            double elapsed = Time.now - tw.created - tw.delay;
            if (elapsed < -1e-6) continue;
            if (!tw.started)
            {
                tw.started = true;
                float length = tw.prepare();
                if (Has(tw.args, "speed")) tw.time = length / Float(tw.args, "speed", 1);
            }
            float t = tw.time <= 0 ? 1 : (float)Math.Min(1, elapsed / tw.time + 1e-6);
            if (t >= 1) tweens.Remove(tw);
            tw.apply(t >= 1 ? 1 : Ease(Arg(tw.args, "easetype"), t));
            if (t < 1) continue;
            string complete = Arg(tw.args, "oncomplete") as string;
            // No "oncompleteparams" value is passed along here, whereas iTween sends it with the
            // completion message.
            if (complete != null) Player.SendToObject(Arg(tw.args, "oncompletetarget") as GameObject ?? tw.target, complete);
        }
    }
}

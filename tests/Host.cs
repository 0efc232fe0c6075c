// Test helpers: the host's part (building a level's objects, a player's clicks and drags) shared by the tests.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Host
{
    // An empty scene with the orthographic main camera at the origin (orthographicSize 5).
    public static Camera NewScene()
    {
        Player.Reset();
        GameObject cam = TrashSortLevel.Make("Main Camera", 0, 0, -10);
        cam.tag = "MainCamera";
        return cam.AddComponent<Camera>();
    }

    public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = null, Transform parent = null)
    {
        GameObject go = TrashSortLevel.Make(name, x, y, z);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    public static GameObject Sounds(this GameObject go, int count)
    {
        TrashSortLevel.AddSounds(go, count);
        return go;
    }

    public static GameObject Box(this GameObject go, float w = 1, float h = 1, float d = 1)
    {
        go.AddComponent<BoxCollider>().size = new Vector3(w, h, d);
        return go;
    }

    public static Animator Anim(this GameObject go) { return go.GetComponent<Animator>() ?? go.AddComponent<Animator>(); }
    public static string[] Triggers(this GameObject go) { return go.Anim().triggers.ToArray(); }
    public static bool Playing(this GameObject go, int index) { return go.GetComponents<AudioSource>()[index].isPlaying; }

    public static void MouseAt(Vector3 world) { Input.mousePosition = Camera.main.WorldToScreenPoint(world); }

    // A player's click on a point: press in one frame, release in the next.
    public static void Click(Vector3 world)
    {
        MouseAt(world);
        Player.Frame();
        Input.SetMouseButton(0, true);
        Player.Frame();
        Input.SetMouseButton(0, false);
        Player.Frame();
    }

    public static void Click(GameObject go) { Click(go.transform.position); }

    public static void Drag(GameObject what, Vector3 to) { Drag(what.transform.position, to); }

    // Press at one point, move to another over ten frames, release.
    public static void Drag(Vector3 from, Vector3 to)
    {
        MouseAt(from);
        Player.Frame();
        Input.SetMouseButton(0, true);
        Player.Frame();
        for (int i = 1; i <= 10; i++)
        {
            MouseAt(new Vector3(from.x + (to.x - from.x) * i / 10, from.y + (to.y - from.y) * i / 10, 0));
            Player.Frame();
        }
        Input.SetMouseButton(0, false);
        Player.Frame();
    }

    public static void Key(KeyCode key)
    {
        Input.SetKey(key, true);
        Player.Frame();
        Input.SetKey(key, false);
        Player.Frame();
    }
}

// The host's part for one level, the trash sorting level (TrashSortGame): builds the objects its scene
// holds, sets the fields the inspector would set, plays the intro, drags one item into its own bin and
// one into a wrong bin, and prints what happened.
using System;
using UnityEngine;

/// <summary>
/// Keeps the frog, the click blocker and the three bins so Main can read their state after the
/// drags; the items are looked up by name instead.
/// </summary>
public class TrashSortLevel
{
    public TrashSortGame game;
    public GameObject varle, clickBlock, PLCont, STCont, POCont;

    public static GameObject Make(string name, float x, float y, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    public static void AddSounds(GameObject go, int count)
    {
        for (int i = 0; i < count; i++) go.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Bins sit at y = -3 with an Animator whose recorded triggers Main prints, and a box 10 deep
    /// in z, so it spans z -5 to 5 and overlaps an item's box at z = -1.
    /// </summary>
    GameObject Bin(string name, float x)
    {
        GameObject bin = Make(name, x, -3);
        bin.tag = "Konteineris";
        bin.AddComponent<Animator>();
        AddSounds(bin, 2);
        bin.AddComponent<BoxCollider>().size = new Vector3(2, 2, 10);
        return bin;
    }

    /// <summary>
    /// Items stand at z = -1, one unit nearer the camera than the bins, with the default 1 by 1 by
    /// 1 box.
    /// </summary>
    public static GameObject Item(string name, float x, float y)
    {
        GameObject item = Make(name, x, y, -1);
        item.tag = "Elementas";
        item.AddComponent<BoxCollider>();
        item.AddComponent<ItemState>();
        return item;
    }

    /// <summary>
    /// The TrashSortGame fields are filled before any Player.Frame runs, and Start is only sent
    /// inside a Frame, so Start already sees them.
    /// </summary>
    public static TrashSortLevel Build()
    {
        var level = new TrashSortLevel();
        GameObject cam = Make("Main Camera", 0, 0, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        Make("GameLogo", 0, 4).AddComponent<Renderer>();
        level.varle = Make("varle", -6, 2);
        level.varle.AddComponent<Animator>();
        AddSounds(level.varle, 9);
        GameObject lervos = Make("lervos", 6, 2);
        AddSounds(lervos, 5);
        // Its 30 by 20 box covers the whole view, which is about 13.3 by 10 world units at the
        // stub camera's orthographic size of 5.
        level.clickBlock = Make("ClickBlock", 0, 0, -9);
        level.clickBlock.AddComponent<BoxCollider>().size = new Vector3(30, 20, 1);
        level.PLCont = level.Bin("PLCont", -4);
        level.STCont = level.Bin("STCont", 0);
        level.POCont = level.Bin("POCont", 4);
        Item("PLbottle", -3, 1);
        Item("STjar", 0, 1);
        Item("POnewspaper", 3, 1);

        level.game = Make("Script", 0, 0).AddComponent<TrashSortGame>();
        level.game.varle = level.varle;
        level.game.lervos = lervos;
        level.game.PLCont = level.PLCont;
        level.game.STCont = level.STCont;
        level.game.POCont = level.POCont;
        level.game.clickBlock = level.clickBlock;
        return level;
    }

    // A player's drag: press on the item, carry it to the bin over a few frames, let go.
    public static void Drag(GameObject item, GameObject bin)
    {
        Camera cam = Camera.main;
        // One frame with the button up over the item lets the hover message come before the press.
        Input.mousePosition = cam.WorldToScreenPoint(item.transform.position);
        Player.Frame();
        // The press is set between frames, so the next Frame's MouseMessages can send OnMouseDown
        // to whatever is under the cursor.
        Input.SetMouseButton(0, true);
        Player.Frame();
        Vector3 from = Input.mousePosition, to = cam.WorldToScreenPoint(bin.transform.position);
        for (int i = 1; i <= 10; i++)
        {
            // For the bottle at x -3 going to the PL bin at x -4, screen x runs from 281.6 to
            // 204.8, so i = 5 puts the cursor at 243.2.
            Input.mousePosition = new Vector3(from.x + (to.x - from.x) * i / 10, from.y + (to.y - from.y) * i / 10, 0);
            Player.Frame();
        }
        Input.SetMouseButton(0, false);
        Player.Frame();
    }

    public static void Main()
    {
        Player.Reset();
        TrashSortLevel level = Build();
        Console.WriteLine("-- the intro plays");
        // At the 0.02-second step that Reset sets, this is 1750 frames.
        Player.Run(35);
        Console.WriteLine("clicks open: " + !level.clickBlock.active);

        Console.WriteLine("-- the bottle goes into the PL bin");
        Drag(GameObject.Find("PLbottle"), level.PLCont);
        Player.Run(3);
        // The bool cast is false for a destroyed object, and Find skips removed or inactive ones,
        // so false means the bottle is gone.
        Console.WriteLine("bottle still there: " + (bool)GameObject.Find("PLbottle") + "; PL bin: " + string.Join(", ", level.PLCont.GetComponent<Animator>().triggers));

        Console.WriteLine("-- the jar goes into the PL bin too");
        GameObject jar = GameObject.Find("STjar");
        Drag(jar, level.PLCont);
        Console.WriteLine("jar back at " + jar.transform.position + "; the frog: " + string.Join(", ", level.varle.GetComponent<Animator>().triggers));
        Player.Run(8);
        Console.WriteLine("items left to sort: " + level.game.objTotal + "; clicks open: " + !level.clickBlock.active);
    }
}

using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CuttingFishTests
{
    /// <summary>
    /// Makes an object at (x, y) with the given number of audio sources and calls Anim on it; every
    /// object whose Triggers these tests read is made here.
    /// </summary>
    static GameObject Animated(string name, int sounds = 0, float x = 0, float y = 0)
    {
        GameObject go = Host.Make(name, x, y).Sounds(sounds);
        go.Anim();
        return go;
    }

    /// <summary>
    /// Returns the object so it can be hidden inline inside the tuple assignments that fill script
    /// fields.
    /// </summary>
    static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }
    /// <summary>
    /// The child sits at z 0 under the parent's transform, so it moves with the parent and shows up
    /// in the parent's child enumeration.
    /// </summary>
    static GameObject Child(string name, GameObject parent, float x = 0, float y = 0, string tag = null) { return Host.Make(name, x, y, 0, tag, parent.transform); }

    // A cutting stage's Good spots and the lines they show.
    static GameObject[] Lines(GameObject level, int count)
    {
        // Spots sit on y -1 at x = -3 + 2i, so three spots lie at -3, -1 and 1, and four add one
        // at 3.
        for (int i = 0; i < count; i++) Child("Good", level, -3 + 2 * i, -1).Box();
        // Lines are named line1 to lineN and made in the same order as the spots, so lines[i]
        // belongs to the i-th Good spot.
        return Enumerable.Range(1, count).Select(i => Hidden(Child("line" + i, level))).ToArray();
    }

    /// <summary>
    /// Reads a count of plays, not whether the source is playing now; this is useful when a clip
    /// may already have ended.
    /// </summary>
    static int Plays(GameObject go, int index) { return go.GetComponents<AudioSource>()[index].playCount; }
    static float Alpha(GameObject go) { return go.renderer.material.color.a; }
    /// <summary>
    /// Index ^1 is the most recent trigger; an object with no triggers makes this throw.
    /// </summary>
    static string Last(GameObject go) { return go.Triggers()[^1]; }

    /// <summary>
    /// The logo gets a Renderer so Alpha can read it, and varle has nine sounds unless a test asks
    /// for fewer.
    /// </summary>
    static GameObject Scene(out GameObject varle, out GameObject clickBlock, int frogSounds = 9)
    {
        Host.NewScene();
        GameObject logo = Host.Make("GameLogo", 0, 4);
        logo.AddComponent<Renderer>();
        varle = Animated("varle", frogSounds, -5, 3);
        // At z -9 the click block is nearer the camera than any other box these tests place, so
        // while it is active a click within its area lands on it first.
        clickBlock = Host.Make("ClickBlock", 0, 0, -9).Box(30, 20);
        return logo;
    }

    // Waits out a cutting stage's intro, then clicks each Good spot in turn, waiting out the short block after each.
    static void CutAll(GameObject level, GameObject[] lines, GameObject varle, GameObject clickBlock)
    {
        // The click block must already be up when the stage appears; 12 seconds are enough for the
        // intro to lift it.
        Assert.True(clickBlock.active);
        Player.Run(12);
        Assert.False(clickBlock.active);
        // Children enumerate in the order they were added, and Lines adds the Good spots first, so
        // spots[i] pairs with lines[i].
        GameObject[] spots = level.transform.Cast<Transform>().Where(t => t.name == "Good").Select(t => t.gameObject).ToArray();
        for (int i = 0; i < spots.Length; i++)
        {
            Host.Click(spots[i]);
            Assert.False(spots[i].active);
            Assert.True(lines[i].active);
            Assert.Equal("Good", Last(varle));
            // Waits out the short block after each correct cut, so the next click reaches a spot.
            Player.Run(1.5f);
        }
    }

    [Fact]
    public void CuttingThreeStagesEndsOnLevel19()
    {
        GameObject logo = Scene(out GameObject varle, out GameObject clickBlock);
        GameObject vezys = Animated("vezys"), xes = Host.Make("xes");
        Transform badLine = Hidden(Host.Make("badLine")).transform;
        GameObject level1 = Hidden(Animated("level1", 2)), level2 = Hidden(Animated("level2")), level3 = Hidden(Animated("level3"));
        GameObject good = Child("Good", level1, 2, -1).Box(), line = Hidden(Child("line", level1));
        Child("Bad", level1, -2, -1).Box();
        Cuts1 cuts1 = level1.AddComponent<Cuts1>();
        (cuts1.xes, cuts1.badLine, cuts1.line, cuts1.level2, cuts1.varle, cuts1.vezys) = (xes, badLine, line, level2, varle, vezys);
        level1.AddComponent<LegendaAudio>();
        GameObject[] lines2 = Lines(level2, 3), lines3 = Lines(level3, 4);
        Cuts2 cuts2 = level2.AddComponent<Cuts2>();
        (cuts2.xes, cuts2.badLine, cuts2.vezys, cuts2.varle, cuts2.level3) = (xes, badLine, vezys, varle, level3);
        (cuts2.line1, cuts2.line2, cuts2.line3, cuts2.vezys3, cuts2.vezys4) = (lines2[0], lines2[1], lines2[2], Hidden(Host.Make("vezys3")), Hidden(Host.Make("vezys4")));
        Cuts3 cuts3 = level3.AddComponent<Cuts3>();
        (cuts3.xes, cuts3.badLine, cuts3.vezys, cuts3.varle, cuts3.vezys5) = (xes, badLine, vezys, varle, Hidden(Host.Make("vezys5")));
        (cuts3.line1, cuts3.line2, cuts3.line3, cuts3.line4) = (lines3[0], lines3[1], lines3[2], lines3[3]);
        StartVezys start = Host.Make("Script").AddComponent<StartVezys>();
        (start.level1, start.varle) = (level1, varle);

        // Level 1 appears between 17.9 and 18.1 seconds, while varle has had only its Intro
        // trigger.
        Player.Run(17.9f);
        Assert.False(level1.active);
        Assert.Equal(new[] { "Intro" }, varle.Triggers());
        Player.Run(0.2f);
        Assert.True(level1.active);
        // The click block lifts between 28.9 and 29.1 seconds in.
        Player.Run(10.8f);
        Assert.True(clickBlock.active);
        Player.Run(0.2f);
        Assert.False(clickBlock.active);

        // The point (-2.2, -1) lies in the Bad box at (-2, -1) and well away from the Good box at
        // (2, -1).
        Host.Click(new Vector3(-2.2f, -1, 0));
        // A mark is placed as the first child of xes at the clicked x.
        Assert.Equal(-2.2f, xes.transform.GetChild(0).position.x, 3);
        Assert.Equal("Bad", Last(varle));
        Assert.True(varle.Playing(6));
        Assert.True(clickBlock.active);
        // A wrong cut blocks clicks for up to 3 seconds.
        Player.Run(3);
        Assert.False(clickBlock.active);

        Host.Click(good);
        Assert.True(line.active);
        Assert.Equal("Good", Last(varle));
        Assert.True(varle.Playing(8));
        // The correct cut leaves xes with no children, so the earlier mark is gone.
        Assert.Equal(0, xes.transform.childCount);
        Player.Run(2);
        Assert.Equal(new[] { "Cut1" }, vezys.Triggers());
        Assert.Equal(new[] { "Eat" }, level1.Triggers());
        // Calls playEatSound directly and checks that it plays level1's first sound.
        level1.GetComponent<LegendaAudio>().playEatSound();
        Assert.True(level1.Playing(0));
        Player.Run(2);
        Assert.False(line.active);
        Assert.Equal("Finish", Last(varle));
        Assert.True(varle.Playing(2));
        // Level 2 replaces level 1 within 5.5 seconds after the Finish trigger.
        Player.Run(5.5f);
        Assert.True(level2.active);
        Assert.False(level1.active);

        Assert.Equal("Intro2", Last(varle));
        CutAll(level2, lines2, varle, clickBlock);
        // The last cut's Cut2 trigger on vezys follows within half a second, and level 3 takes
        // over within 11.5 more seconds.
        Player.Run(0.5f);
        Assert.Equal("Cut2", Last(vezys));
        Player.Run(11.5f);
        Assert.True(level3.active);
        Assert.False(level2.active);

        Assert.Equal("Intro3", Last(varle));
        CutAll(level3, lines3, varle, clickBlock);
        Player.Run(0.5f);
        Assert.Equal("Cut3", Last(vezys));
        // After the third stage the logo's alpha is 0; 9.5 seconds later it is 1, and level 19
        // loads only in the second after that.
        Player.Run(2);
        Assert.True(varle.Playing(5));
        Assert.Equal(0, Alpha(logo));
        Player.Run(9.5f);
        Assert.Equal(1, Alpha(logo));
        Assert.Equal(-1, Application.loadedLevel);
        Player.Run(1);
        Assert.Equal(19, Application.loadedLevel);
    }

    static FishSwim Fish(string name, int type, float x, float y, GameObject parent = null)
    {
        // Each fish is tagged "Zuvis" and has a box, so it can be dragged and clicked; the type
        // picks the group it belongs to.
        GameObject fish = Host.Make(name, x, y, 0, "Zuvis", parent?.transform).Box();
        FishSwim swim = fish.AddComponent<FishSwim>();
        swim.type = type;
        return swim;
    }

    // The sorting stage: DragFish and Lenteles on the "Lenteles" object with its two sides of boards, the
    // groups, the GoodSound and BadSound, and the next stage (DragFish2 and its fishes) hidden.
    static GameObject FishLevel(out GameObject varle, out GameObject clickBlock, out GameObject next)
    {
        Scene(out varle, out clickBlock);
        // The two group areas sit at (-5, -3) and (5, -3); the tests drop fish onto the first one,
        // where a type 0 fish counts as correct and a type 1 fish as a fail.
        Host.Make("Zuvis1Alpha", -5, -3).Box(3, 3, 10);
        Host.Make("Zuvis2Alpha", 5, -3).Box(3, 3, 10);
        Host.Make("GoodSound").Sounds(1);
        Host.Make("BadSound").Sounds(1);
        GameObject stage = Host.Make("Lenteles");
        // Each board sits at x -5 or 5, with its Win box at y 1 and its Fail box above it at y
        // 2.5, both tagged "Score".
        foreach (string side in new[] { "Left", "Right" })
        {
            float x = side == "Left" ? -5 : 5;
            GameObject board = Child(side, stage, x, 1);
            Child(side + "Win", board, x, 1, "Score").Box();
            Child(side + "Fail", board, x, 2.5f, "Score").Box();
        }
        next = Hidden(Host.Make("Script2"));
        DragFish2 drag2 = next.AddComponent<DragFish2>();
        (drag2.varle, drag2.clickBlock, drag2.lentLeft, drag2.lentRight) = (varle, clickBlock, Host.Make("LentLeft"), Hidden(Host.Make("LentRight")));
        DragFish drag = stage.AddComponent<DragFish>();
        (drag.varle, drag.lenteles, drag.clickBlock) = (varle, stage, clickBlock);
        Lenteles boards = stage.AddComponent<Lenteles>();
        (boards.varle, boards.lenteles2, boards.nextScript, boards.clickBlock) = (varle, Hidden(Host.Make("lenteles2")), next, clickBlock);
        // The next stage's fishes, both of type 0 at x 0 and y 2 and 4, start inside a hidden
        // parent.
        boards.nextFishes = Hidden(Host.Make("Zuvys2"));
        Fish("Zuvis2", 0, 0, 2, boards.nextFishes);
        Fish("Zuvis3", 0, 0, 4, boards.nextFishes);
        return stage;
    }

    [Fact]
    public void FishSortedIntoGroupsThenCountedAndMoved()
    {
        GameObject stage = FishLevel(out GameObject varle, out GameObject clickBlock, out GameObject next);
        FishSwim fish = Fish("Zuvis0", 0, 0, 2), other = Fish("Zuvis8", 0, 0, 4);
        float lowest = 0, highest = 0;
        // Frames are stepped one at a time so the fish's lowest and highest x can be recorded
        // while it swims; the swing must span exactly -2 to 2, to three decimals.
        for (int i = 0; i < 1050; i++)
        {
            Player.Frame();
            lowest = Math.Min(lowest, fish.transform.position.x);
            highest = Math.Max(highest, fish.transform.position.x);
        }
        Assert.Equal(-2, lowest, 3);
        Assert.Equal(2, highest, 3);
        Assert.False(clickBlock.active);

        Host.Drag(fish.gameObject, new Vector3(-5, -3, 0));
        Host.Click(other.gameObject);
        Player.Run(1);
        // Within a second of the correct drop the GoodSound plays and varle gets Correct; by the
        // next second varle's second clip has played twice.
        Assert.True(GameObject.Find("GoodSound").Playing(0));
        Assert.Equal("Correct", Last(varle));
        Assert.True(clickBlock.active);
        Player.Run(1);
        Assert.Equal(2, Plays(varle, 1));
        Player.Run(3);
        // Three seconds later the sorted fish is hidden, the other fish remains, and clicks are
        // open again.
        Assert.False(fish.gameObject.active);
        Assert.True(other.gameObject.active);
        Assert.False(clickBlock.active);

        Host.Click(GameObject.Find("LeftWin"));
        Assert.Equal("Good", Last(varle));
        Assert.True(varle.Playing(8));
        // Find by path gives null once the Left board is gone, and the implicit bool of null is
        // false.
        Assert.False(GameObject.Find("Lenteles/Left"));
        Host.Click(GameObject.Find("RightWin"));
        // Clicking the second Win board hides this stage and shows the next one with clicks
        // blocked.
        Assert.False(stage.active);
        Assert.True(next.active);
        Assert.True(clickBlock.active);

        DragFish2 drag2 = next.GetComponent<DragFish2>();
        GameObject fish2 = GameObject.Find("Zuvis2");
        Player.Run(19.6f);
        Assert.False(clickBlock.active);
        Host.Drag(fish2, new Vector3(-5, -3, 0));
        Host.Click(GameObject.Find("Zuvis3"));
        // The counters read 10 and 7 right after the drop and the click.
        Assert.Equal((10, 7), (drag2.fishes1, drag2.fishes2));
        Player.Run(5);
        Assert.False(fish2.active);
        Assert.True(GameObject.Find("Zuvis3"));
        // Five seconds later the dragged fish is hidden, and the two lent objects have swapped
        // visibility.
        Assert.False(drag2.lentLeft.active);
        Assert.True(drag2.lentRight.active);

        // DragFish3, a level of its own: still fish in slots 0.45 apart, counters of digit sprites, spoken numbers.
        Scene(out varle, out clickBlock);
        Host.Make("Zuvis1Alpha", -5, -3).Box(3, 3, 10);
        // Eleven sprites, indexes 0 to 10, since the counters use index 10.
        Sprite[] digits = Enumerable.Range(0, 11).Select(i => new Sprite()).ToArray();
        DragFish3 drag3 = Host.Make("Script").AddComponent<DragFish3>();
        (drag3.varle, drag3.clickBlock, drag3.skAudioHolder) = (varle, clickBlock, Host.Make("Skaiciai").Sounds(20));
        LentelesDuo[] counters = new[] { "LentLeft", "LentRight" }.Select(name =>
        {
            LentelesDuo counter = Host.Make(name).AddComponent<LentelesDuo>();
            (counter.count, counter.nrSprites) = (10, digits);
            counter.nrL = Child("nrL", counter.gameObject);
            counter.nrR = Child("nrR", counter.gameObject);
            counter.nrL.AddComponent<SpriteRenderer>();
            counter.nrR.AddComponent<SpriteRenderer>();
            return counter;
        }).ToArray();
        (drag3.lentLeft, drag3.lentRight) = (counters[0].gameObject, counters[1].gameObject);
        FishSwim left = Fish("ZuvisL", 0, -4, 1.45f), right = Fish("ZuvisR", 1, 4, 1.45f);
        // Both fish are kept still, so their positions after a drop depend only on DragFish3.
        left.enabled = right.enabled = false;
        Player.Run(18.6f);
        Assert.False(clickBlock.active);

        Host.Drag(left.gameObject, new Vector3(-5, -3, 0));
        // The first fish ends exactly where it started, at (-4, 1.45).
        Assert.Equal(new Vector3(-4, 1.45f, 0), left.transform.position);
        Host.Drag(right.gameObject, new Vector3(-5, -3, 0));
        // The second fish lands at y 2.8 - 0.45 = 2.35 and z -3, one slot below 2.8.
        Assert.Equal(new Vector3(-3, 2.8f - 0.45f, -3), right.transform.position);
        // Sprites are read in the order of the left counter's nrL and nrR, then the right
        // counter's nrL and nrR.
        Assert.Equal(new[] { digits[1], digits[1], digits[10], digits[9] }, counters.SelectMany(c => new[] { c.nrL, c.nrR }).Select(n => n.GetComponent<SpriteRenderer>().sprite));
        // Only the clip at index 10 of the number sounds is checked, and it must have played
        // exactly once.
        Assert.Equal(1, Plays(drag3.skAudioHolder, 10));
    }

    [Fact]
    public void FishInTheWrongGroupOrInNoGroupGoesBackAndAFailBoardIsAFail()
    {
        FishLevel(out GameObject varle, out GameObject clickBlock, out _);
        FishSwim fish = Fish("Zuvis1", 1, 0, 2), other = Fish("Zuvis0", 0, 0, 4);
        Player.Run(15.6f);
        // A type 1 fish dropped on the first group area counts as a fail.
        Host.Drag(fish.gameObject, new Vector3(-5, -3, 0));
        Host.Click(other.gameObject);
        Player.Run(1);
        Assert.True(GameObject.Find("BadSound").Playing(0));
        Assert.Equal("Fail", Last(varle));
        // The fish returns to y 2 and z 0; its x is not checked because it swims.
        Assert.Equal((2f, 0f), (fish.transform.position.y, fish.transform.position.z));
        Player.Run(1);
        Assert.True(varle.Playing(2));
        Player.Run(3);
        Assert.False(clickBlock.active);
        // A drop at (0, -3), between the two group areas, also sends the fish back.
        Host.Drag(fish.gameObject, new Vector3(0, -3, 0));
        Assert.Equal((2f, 0f), (fish.transform.position.y, fish.transform.position.z));

        // A Fail board gives a Fail and blocks clicks, and unlike a Win board it stays in place.
        Host.Click(GameObject.Find("LeftFail"));
        Assert.Equal("Fail", Last(varle));
        Assert.True(clickBlock.active);
        Player.Run(1);
        Assert.Equal(1, Plays(varle, 3));
        Assert.True(GameObject.Find("Lenteles/Left"));
    }

    static int[] Counts(GameObject go) { return go.GetComponents<AudioSource>().Select(a => a.playCount).ToArray(); }
    /// <summary>
    /// Finds the one source whose count rose since before; Single throws unless exactly one rose,
    /// so this also checks that only one clip started.
    /// </summary>
    static int Played(GameObject go, int[] before) { return Counts(go).Select((n, i) => n > before[i] ? i : -1).Single(i => i >= 0); }

    [Fact]
    public void SnailFedAllEightPlantsEndsWithPabaiga()
    {
        Scene(out GameObject varle, out GameObject clickBlock, 7);
        GameObject snail = Animated("sraige", 0, 3, 2).Box(2, 2), sounds = Host.Make("sraigeSounds").Sounds(4);
        Dragger dragger = Host.Make("Script").AddComponent<Dragger>();
        (dragger.varle, dragger.sraige, dragger.sraigeSounds, dragger.clickBlock) = (varle, snail, sounds, clickBlock);
        string[] names = { "Dilgele", "Garstycia", "Kerpe", "Kietis", "Pelynas", "Papartis", "Piene", "Zemuoge" };
        string[] types = { "good", "bad", "verybad", "good", "good", "bad", "good", "bad" };
        // The plants lie along y -3 at x -6, -4.5 and so on up to 4.5, each with a box for
        // dragging.
        GameObject[] plants = names.Select((name, i) => Host.Make(name, -6 + 1.5f * i, -3).Box()).ToArray();
        for (int i = 0; i < 8; i++) plants[i].AddComponent<Contact>().type = types[i];
        Player.Run(17.9f);
        Assert.True(clickBlock.active);
        Assert.Equal(new[] { "Kalba" }, varle.Triggers());
        Player.Run(0.2f);
        Assert.False(clickBlock.active);

        // A plant dropped at the origin, away from the snail, only gives the snail Wait then
        // UnWait and blocks clicks for up to a second.
        Host.Drag(plants[0], new Vector3(0, 0, 0));
        Assert.Equal(new[] { "Wait", "UnWait" }, snail.Triggers());
        Assert.True(clickBlock.active);
        Player.Run(1);
        Assert.False(clickBlock.active);

        for (int i = 0; i < 8; i++)
        {
            bool good = types[i] == "good";
            int[] snailBefore = Counts(sounds), frogBefore = Counts(varle);
            Host.Drag(plants[i], snail.transform.position);
            Assert.Equal(good ? "Good" : "Bad", Last(snail));
            // Good plants play snail clip 0 or 1, and any other type plays clip 2 or 3; for
            // example, Kerpe is "verybad", so it expects clip 2 or 3 and the answer Blogai.
            Assert.Contains(Played(sounds, snailBefore), good ? new[] { 0, 1 } : new[] { 2, 3 });
            Assert.True(clickBlock.active);
            Player.Run(4);
            // Four seconds after the drop varle's answer trigger is set, and by 5.4 seconds
            // exactly one frog clip has played; a good plant's answer names that clip's index, as
            // in Gerai_2 for clip 2.
            string answer = Last(varle);
            Player.Run(1.4f);
            int said = Played(varle, frogBefore);
            Assert.Equal(good ? "Gerai_" + said : "Blogai", answer);
            Assert.True(good || said == 4 || said == 5);
            Player.Run(5.6f);
            // Each plant takes 11 seconds in all; clicks are open again after the first seven, but
            // the block stays up after the eighth.
            Assert.Equal(i == 7, clickBlock.active);
        }
        Assert.Equal("Pabaiga", Last(varle));
        Assert.True(varle.Playing(6));
        // After the ending, the block lifts between 20.8 and 21 seconds.
        Player.Run(20.8f);
        Assert.True(clickBlock.active);
        Player.Run(0.2f);
        Assert.False(clickBlock.active);
    }

    // The worm level: the fish at (x, y) with FollowDusia, a Rigidbody and its sound, the bubble, the worm at
    // (wormX, -2.7) and dusiaI.
    static FollowDusia WormLevel(float x, float y, float wormX, out GameObject varle, out GameObject logo, out GameObject bubble)
    {
        // The frog gets four sounds, and the click block is not used here.
        logo = Scene(out varle, out _, 4);
        GameObject fish = Host.Make("dusia", x, y).Sounds(1).Box();
        fish.AddComponent<Rigidbody>();
        FollowDusia follow = fish.AddComponent<FollowDusia>();
        bubble = Host.Make("burbulas", -5, -3);
        // The bubble's Shrink and the worm's SliekasList both get the fish as their main script.
        bubble.AddComponent<Shrink>().mainScript = fish;
        Host.Make("sliekas", wormX, -2.7f).Box().AddComponent<SliekasList>().mainScript = fish;
        (follow.varle, follow.burbulas, follow.dusiaI) = (varle, bubble, Animated("dusiaI"));
        // The mouse starts right on the fish.
        Host.MouseAt(new Vector3(x, y, 0));
        return follow;
    }

    [Fact]
    public void FishReachingTheWormWinsAndLoadsLevel19()
    {
        FollowDusia fish = WormLevel(-3, 0, 3, out GameObject varle, out GameObject logo, out GameObject bubble);
        fish.moveSpeed = 2;
        Rigidbody body = fish.GetComponent<Rigidbody>();
        Player.Run(1.1f);
        Assert.Equal(0, Alpha(logo));
        Assert.Equal(new[] { "Intro" }, varle.Triggers());
        Assert.True(varle.Playing(0));
        Host.MouseAt(new Vector3(3, -2.7f, 0));
        // By 24 seconds in, the fish has still not left (-3, 0), even though the mouse has been on
        // the worm since 1.1 seconds.
        Player.Run(22.9f);
        Assert.Equal(new Vector3(-3, 0, 0), fish.transform.position);
        // Steps one frame at a time, for at most 500 frames, until the fish's body turns
        // kinematic.
        for (int i = 0; i < 500 && !body.isKinematic; i++) Player.Frame();
        Assert.True(body.isKinematic);
        // The bubble's x scale must match 1 - (time - 24) / 29 to two decimals; at 34 seconds that
        // gives about 0.655.
        Assert.Equal(1 - (Time.time - 24) / 29, bubble.transform.localScale.x, 2);
        Assert.True(fish.gameObject.Playing(0));
        Assert.Equal(new[] { "Slow" }, fish.dusiaI.Triggers());
        Assert.Equal(new[] { "Intro", "Win" }, varle.Triggers());
        Assert.True(varle.Playing(3));
        // After the win the fish no longer follows the mouse: 8.9 seconds later it rests at (2.2,
        // -2.7).
        Host.MouseAt(new Vector3(-3, 3, 0));
        Player.Run(8.9f);
        Assert.Equal((2.2f, -2.7f), (fish.transform.position.x, fish.transform.position.y));
        Assert.Equal(1, Alpha(logo));
        // The level is still -1 when the logo has faded in, and it becomes 19 within 0.2 seconds.
        Assert.Equal(-1, Application.loadedLevel);
        Player.Run(0.2f);
        Assert.Equal(19, Application.loadedLevel);
    }

    [Fact]
    public void BubbleRunningOutSendsTheFishOffPastTheWormAndAfterAWinDoesNothing()
    {
        FollowDusia fish = WormLevel(1, -2.7f, -3, out GameObject varle, out GameObject logo, out _);
        fish.moveSpeed = 2;
        // Setting 7 lets the later check tell whether any level was loaded.
        Application.loadedLevel = 7;
        Player.Run(55);
        // After 55 seconds the fish lies near x -4.617, past the worm at -3, with no Win.
        Assert.Equal(-4.617, fish.transform.position.x, 0.05);
        Assert.Equal(new[] { "Intro" }, varle.Triggers());
        Host.MouseAt(new Vector3(3, 0, 0));
        // The mouse move no longer shifts the fish, the logo fades in, and no level loads; the
        // fish can no longer be found.
        Player.Run(1.5f);
        Assert.Equal(-4.617, fish.transform.position.x, 0.05);
        Assert.Equal(1, Alpha(logo));
        Player.Run(0.6f);
        Assert.Equal(7, Application.loadedLevel);
        Assert.False(GameObject.Find("dusia"));

        // A fresh scene in which the mouse reaches the worm only at 46 seconds.
        fish = WormLevel(6, -2.7f, 1, out varle, out _, out _);
        fish.moveSpeed = 2;
        Player.Run(46);
        Host.MouseAt(new Vector3(1, -2.7f, 0));
        Player.Run(9.5f);
        // The win comes 55.5 seconds in, later than the whole first scene ran; the fish's sound
        // plays once and level 19 still loads.
        Assert.Equal(2.2f, fish.transform.position.x, 3);
        Assert.Equal(new[] { "Intro", "Win" }, varle.Triggers());
        Assert.Equal(1, Plays(fish.gameObject, 0));
        Player.Run(3);
        Assert.Equal(19, Application.loadedLevel);
    }
}

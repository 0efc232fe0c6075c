/*
 * Plays through five pond levels, numbered 5 to 9 in the section markers, by building each level's
 * objects and then moving, clicking or dragging the pointer while Player.Run advances time. The
 * checks cover positions, scales, animator triggers, audio play counts, the progress bar's slide
 * and which level loads at the end. Builders such as EggLevel, FeedingLevel, CrayfishLevel and
 * InsectLevel return the pieces a test needs to steer, and Moved, Near and Bite turn movement and
 * eating into single checks. Timings add up from the start of each scene, so each Run call shifts
 * every later checkpoint.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PondTests
{
    /// <summary>
    /// Also makes the GameLogo whose alpha reaches 1 before a level loads the next; vezlys gets the
    /// given number of audio sources, which tests read by index.
    /// </summary>
    static GameObject Vezlys(int sounds)
    {
        Host.Make("GameLogo").AddComponent<Renderer>();
        GameObject vezlys = Host.Make("vezlys").Sounds(sounds);
        vezlys.Anim();
        return vezlys;
    }

    static float Alpha(string name) { return GameObject.Find(name).renderer.material.color.a; }

    static Vector3 At(float x, float y, float z = 0) { return new Vector3(x, y, z); }

    /// <summary>
    /// Compares the printed form of both vectors, so they need to agree only as far as ToString
    /// prints them.
    /// </summary>
    static void Near(Vector3 expected, GameObject go)
    {
        Vector3 p = go.transform.position;
        Assert.Equal(expected.ToString(), p.ToString());
    }

    // Runs one second and returns how far the object moved on the screen plane.
    static float Moved(GameObject go)
    {
        // Measures in x and y only, so changes in z do not count; at moveSpeed 2, one second gives
        // 2.
        Vector3 from = go.transform.position;
        Player.Run(1);
        Vector3 d = go.transform.position - from;
        return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y);
    }

    // ---- 5. Egg defence ----

    static GameObject[] EggLevel(out GameObject slide)
    {
        GameObject vezlys = Vezlys(1);
        // ScareSound is found by name later to check which clicks scare.
        Host.Make("ScareSound").Sounds(1);
        slide = Host.Make("slide");
        Timer bar = Host.Make("ProgressBar").AddComponent<Timer>();
        bar.slide = slide;
        // full is 30, so one second of the countdown shows as a slide scale of 1/30.
        bar.full = 30;
        A1 game = Host.Make("Script").AddComponent<A1>();
        game.vezlys = vezlys;
        // ikras at (0, 2), where every fish ends up; it starts inactive.
        game.ikras = Host.Make("ikras", 0, 2).Box(2, 2, 4);
        game.ikras.SetActive(false);
        game.ikraiAnim = Host.Make("ikrai");
        game.ikraiAnim.Anim();
        var fish = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Even fish start at x -8 on the left side and odd ones at 8 on the right; y = 3 - 2i
            // gives 3, 1, -1 and -3, all at z -1.
            fish[i] = Host.Make("zuvis" + i, i % 2 == 0 ? -8 : 8, 3 - 2 * i, -1, "Zuvis").Sounds(1).Box();
            MoveToIkras swim = fish[i].AddComponent<MoveToIkras>();
            swim.mainScript = game.gameObject;
            swim.side = i % 2 == 0 ? "left" : "right";
        }
        game.zuvis1 = fish[0]; game.zuvis2 = fish[1]; game.zuvis3 = fish[2]; game.zuvis4 = fish[3];
        return fish;
    }

    [Fact]
    public void EggDefenceSendsTheFishInTurnsAndScaresThemOffUntilTheCountdownEnds()
    {
        Host.NewScene();
        GameObject[] fish = EggLevel(out GameObject slide);
        Vector3[] start = fish.Select(f => f.transform.position).ToArray();
        // Nothing moves for 27 s; by 28.5 s fish 0 and 1 have left their starts while fish 2 and 3
        // still wait.
        Player.Run(27);
        Assert.Equal(start, fish.Select(f => f.transform.position));
        Assert.True(GameObject.Find("ikras"));
        Player.Run(1.5f);
        // Checked to 3 decimals: the slide stands at one thirtieth.
        Assert.Equal(1 / 30f, slide.transform.localScale.x, 3);
        Assert.True(fish[0].transform.position.x > -8 && fish[1].transform.position.x < 8);
        Assert.Equal(start[2..], fish[2..].Select(f => f.transform.position));

        float x = fish[0].transform.position.x;
        // Clicking a left fish plays ScareSound and sends that fish back left within half a
        // second.
        Host.Click(fish[0]);
        Assert.True(GameObject.Find("ScareSound").Playing(0));
        Player.Run(0.5f);
        Assert.True(fish[0].transform.position.x < x);
        // Fish 2 has set off by 37 s, while fish 3 stays put and silent until some time before 47
        // s.
        Player.Run(8);
        Assert.NotEqual(start[2], fish[2].transform.position);
        Assert.Equal(start[3], fish[3].transform.position);
        Assert.False(fish[3].Playing(0));
        Player.Run(10);
        Assert.NotEqual(start[3], fish[3].transform.position);
        // By 63 s all four sit on (0, 2, -1) with their sounds playing, the bar is full and the
        // logo shown, yet the load waits 3 more seconds, through which the slide stays the same;
        // level 14 follows.
        Player.Run(16);
        Assert.All(fish, f => Assert.Equal(At(0, 2, -1), f.transform.position));
        Assert.All(fish, f => Assert.True(f.Playing(0)));
        Assert.Equal(1, slide.transform.localScale.x, 1);
        Assert.Equal(1, Alpha("GameLogo"));
        Assert.Equal(-1, Application.loadedLevel);
        float full = slide.transform.localScale.x;
        Player.Run(3);
        Assert.Equal(full, slide.transform.localScale.x);
        Assert.Equal(14, Application.loadedLevel);
    }

    [Fact]
    public void RightFishFleeRightAndOnlyFishAnswerClicks()
    {
        Host.NewScene();
        GameObject[] fish = EggLevel(out GameObject slide);
        Player.Run(28);
        // Clicking ikras must not play ScareSound; clicking the right-hand fish sends it right.
        Host.Click(GameObject.Find("ikras"));
        Assert.Equal(0, GameObject.Find("ScareSound").audio.playCount);
        float x = fish[1].transform.position.x;
        Host.Click(fish[1]);
        Player.Run(0.5f);
        Assert.True(fish[1].transform.position.x > x);
    }

    // ---- 6. Tadpole feeding ----

    static T FeedingLevel<T>(out A2 game) where T : MonoBehaviour, new()
    {
        Host.NewScene();
        Host.Make("GameLogo2").AddComponent<Renderer>();
        Host.Make("EatSound").Sounds(1);
        GameObject vezlys = Host.Make("vezlys", 0, -6).Sounds(4);
        vezlys.Anim();
        // The scene's script sits on buoz2, the tadpole whose sinking sends finalStage.
        game = Host.Make("buoz2", 2, 1).AddComponent<A2>();
        game.vezlys = vezlys;
        game.buoz = Host.Make("buoz", -2, 1);
        // buoz2 is the very object that holds A2.
        game.buoz2 = game.gameObject;
        game.sprite1 = Host.Make("sprite1").AddComponent<Renderer>().gameObject;
        game.sprite2 = Host.Make("sprite2").AddComponent<Renderer>().gameObject;
        // buozI and buozI2 are children of the two tadpoles and, like buozNew, start inactive.
        game.buozI = Host.Make("buozI", -2, 1, 0, null, game.buoz.transform);
        game.buozI2 = Host.Make("buozI2", 2, 1, 0, null, game.buoz2.transform);
        game.buozNew = Host.Make("buozNew", 6, -3, -2).Box();
        GameObject points = Host.Make("points");
        points.AddComponent<SpriteRenderer>();
        // Eleven sprites, 0 to 10, one for each bite count.
        points.AddComponent<TextureChange>().mySprites = Enumerable.Range(0, 11).Select(i => new Sprite()).ToArray();
        T follow = game.buozNew.AddComponent<T>();
        // dynamic lets one helper set mainScript, points and moveSpeed on FollowA2 or FollowA22;
        // the members are bound at run time, so a type lacking one throws there rather than
        // failing to compile.
        dynamic eater = follow;
        eater.mainScript = game.gameObject;
        eater.points = points;
        eater.moveSpeed = 5;
        game.buozNew.AddComponent<FollowM2A2>();
        foreach (GameObject g in new[] { game.buozI, game.buozI2, game.buozNew }) g.SetActive(false);
        // The inactive food serves as dropsGenerator's template; the falling drops show up as
        // food(Clone).
        GameObject food = Host.Make("food", 0, 0, -2).Box(0.5f, 0.5f);
        food.AddComponent<floatDown>();
        food.SetActive(false);
        Host.Make("drops").AddComponent<dropsGenerator>().food = food.transform;
        return follow;
    }

    // The player keeps the pointer on the nearest falling food until the tadpole has eaten one more.
    static GameObject Bite(GameObject tadpole, System.Func<int> eaten)
    {
        int before = eaten();
        GameObject aim = null;
        // Capped at 3000 frames, so a tadpole that never eats ends in the assertion below instead
        // of looping forever.
        for (int frame = 0; frame < 3000 && eaten() == before; frame++)
        {
            Vector3 me = tadpole.transform.position;
            // Nearest food by |dx| + |dy|: from (0, 0), food at (1, 2) scores 3 and beats food at
            // (0, 3.5). With no food found the pointer stays where it was.
            aim = Object.FindObjectsOfType(typeof(floatDown)).Select(f => ((floatDown)f).gameObject)
                .OrderBy(f => Mathf.Abs(f.transform.position.x - me.x) + Mathf.Abs(f.transform.position.y - me.y)).FirstOrDefault();
            if (aim) Host.MouseAt(aim.transform.position);
            Player.Frame();
        }
        // Exactly one bite per call; the returned object is the food last aimed at.
        Assert.Equal(before + 1, eaten());
        return aim;
    }

    static Sprite Shown() { return GameObject.Find("points").GetComponent<SpriteRenderer>().sprite; }
    static Sprite[] Sprites() { return GameObject.Find("points").GetComponent<TextureChange>().mySprites; }

    [Fact]
    public void TadpolesHatchEatTheFallingFoodAndSinkAfterTenBites()
    {
        FollowA2 follow = FeedingLevel<FollowA2>(out A2 game);
        GameObject tadpole = game.buozNew;
        // At 1.6 s a drop already falls below y 5; by 12.5 s it is gone, buozI and buozI2 show,
        // and buozNew stays hidden until 13.1 s.
        Player.Run(1.6f);
        GameObject drop = GameObject.Find("food(Clone)");
        Assert.True(drop.transform.position.y < 5);
        Player.Run(10.9f);
        Assert.False(drop);
        Assert.True(game.buozI.activeInHierarchy && game.buozI2.activeInHierarchy);
        Assert.False(tadpole.active);
        Player.Run(0.6f);
        Assert.True(tadpole.active);
        Host.MouseAt(At(3, 0));
        // Before callFollow the tadpole ignores the pointer.
        Assert.Equal(0, Moved(tadpole));

        // Both follow components are started; after that a pointer at (6, 0) pulls the tadpole
        // more than 1.5 units in a second.
        follow.callFollow();
        tadpole.GetComponent<FollowM2A2>().callFollow();
        Host.MouseAt(At(6, 0));
        Assert.True(Moved(tadpole) > 1.5f);
        GameObject eaten = Bite(tadpole, () => follow.eaten);
        // The food aimed at last has been destroyed by the bite.
        Assert.False(eaten);
        Assert.True(GameObject.Find("EatSound").Playing(0));
        Assert.Equal(Sprites()[1], Shown());
        // Each bite adds 0.02 to the scale, 1.02 after one and 1.18 after nine, and the shown
        // sprite matches the count.
        Assert.Equal(1.02f, tadpole.transform.localScale.x, 4);
        for (int i = 2; i <= 9; i++) Bite(tadpole, () => follow.eaten);
        Assert.Equal(Sprites()[9], Shown());
        Assert.Equal(9, GameObject.Find("EatSound").audio.playCount);
        Assert.Equal(1.18f, tadpole.transform.localScale.x, 4);

        // With FollowA2 the tenth bite shows sprite 0; within 2.1 s vezlys plays sources 2 and 3
        // but not 1, both tadpoles then sink below -8, and level 2 loads 28.1 s after the bite.
        Bite(tadpole, () => follow.eaten);
        Assert.Equal(Sprites()[0], Shown());
        Player.Run(2.1f);
        Assert.True(game.vezlys.Playing(2) && game.vezlys.Playing(3) && !game.vezlys.Playing(1));
        Player.Run(20);
        Assert.True(game.buoz.transform.position.y < -8 && game.buoz2.transform.position.y < -8);
        Assert.Equal(-1, Application.loadedLevel);
        Player.Run(6);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void WithFollowA22TheTenthBiteLoadsTheNextLevelAtOnce()
    {
        FollowA22 follow = FeedingLevel<FollowA22>(out A2 game);
        // 13.2 s is past the 13.1 s by which buozNew shows; only FollowA22's callFollow is called
        // here.
        Player.Run(13.2f);
        follow.callFollow();
        for (int i = 1; i <= 10; i++) Bite(game.buozNew, () => follow.eaten);
        // FollowA22 shows sprite 10 after the tenth bite and loads level 2 within 2.1 s, with
        // vezlys source 2 silent.
        Assert.Equal(Sprites()[10], Shown());
        Player.Run(2.1f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(game.vezlys.Playing(2));
    }

    // ---- 7. The chase ----

    [Fact]
    public void TheChaseSpeedsTheTadpoleOnContactAndEndsWithDusiaSwimmingOff()
    {
        Host.NewScene();
        GameObject vezlys = Vezlys(3);
        A3 game = Host.Make("Script").AddComponent<A3>();
        GameObject buoz = Host.Make("buoz", 3.44f, -0.5f).Box(1, 1, 10);
        GameObject dusia = Host.Make("dusia", -5, 1.2f).Box(1, 1, 10);
        // The bubble is a child of dusia and is handed to both the tadpole and Fol.
        GameObject bubble = Host.Make("burbuls", -4.5f, 2, -1, null, dusia.transform);
        game.vezlys = vezlys;
        game.buoz = buoz;
        game.buozI = Host.Make("buozI", 3.44f, -0.5f, 0, null, buoz.transform);
        game.dusia = dusia;
        game.dusiaI = Host.Make("dusiaI", -5, 1.2f, 0, null, dusia.transform);
        FollowA3 tadpole = buoz.AddComponent<FollowA3>();
        tadpole.mainScript = game.gameObject;
        tadpole.burbuls = bubble;
        game.buozI.AddComponent<FollowM2A3>();
        Fol fol = dusia.AddComponent<Fol>();
        fol.target = buoz;
        fol.bubble = bubble;
        fol.dusia2 = game.dusiaI;

        // The pointer stays above buoz, at (3.44, 1.5), for the whole first phase.
        Host.MouseAt(At(3.44f, 1.5f));
        // Until 37.9 s only Intro fires and buoz holds still, while dusia has lined up at buoz's x
        // of 3.44.
        Player.Run(37.9f);
        Assert.Equal(new[] { "Intro" }, vezlys.Triggers());
        Assert.Equal(At(3.44f, -0.5f), buoz.transform.position);
        Near(At(3.44f, 1.2f), dusia);
        Player.Run(2.2f);
        // By 40.1 s buoz rises, dusia sinks and the bubble shrinks, but the speed is still 0.1.
        Assert.True(buoz.transform.position.y > -0.5f && dusia.transform.position.y < 1.2f);
        Assert.True(bubble.transform.localScale.x < 1 && bubble.transform.localScale.x > 0.9f);
        Assert.Equal(0.1f, tadpole.moveSpeed);
        // By 43.1 s contact has fired Boo and source 1 and doubled the speed to 0.2; it still
        // reads 0.2 at 45.9 s, is back to 0.1 at 46.1 s, and source 1 has played once.
        Player.Run(3);
        Assert.Equal("Boo", vezlys.Triggers()[^1]);
        Assert.True(vezlys.Playing(1));
        Assert.Equal(0.2f, tadpole.moveSpeed);
        Host.MouseAt(At(3.44f, -4.5f));
        Player.Run(2.8f);
        Assert.Equal(0.2f, tadpole.moveSpeed);
        Player.Run(0.2f);
        Assert.Equal(0.1f, tadpole.moveSpeed);
        Assert.Equal(1, vezlys.GetComponents<AudioSource>()[1].playCount);

        // Boo stays the last trigger until 72.9 s; Win follows by 73.1 s with source 2 playing and
        // the bubble at scale 0.
        Player.Run(26.8f);
        Assert.Equal("Boo", vezlys.Triggers()[^1]);
        Player.Run(0.2f);
        Assert.Equal("Win", vezlys.Triggers()[^1]);
        Assert.True(vezlys.Playing(2));
        Assert.Equal(0, bubble.transform.localScale.x);
        Vector3 caught = dusia.transform.position;
        Player.Run(1);
        // dusia then rises straight up with x unchanged and is near (-10, 3.75) by 80.1 s; the
        // logo is full at 81.1 s and level 16 loads by 83.1 s.
        Assert.True(dusia.transform.position.y > caught.y && dusia.transform.position.x == caught.x);
        Player.Run(6);
        Near(At(-10, 3.75f), dusia);
        Player.Run(1);
        Assert.Equal(1, Alpha("GameLogo"));
        Assert.Equal(-1, Application.loadedLevel);
        Player.Run(2);
        Assert.Equal(16, Application.loadedLevel);
    }

    // ---- 8. Tadpole and crayfish ----

    static A4 CrayfishLevel(out GameObject slide)
    {
        Host.NewScene();
        A4 game = Host.Make("Script").AddComponent<A4>();
        slide = Host.Make("slide");
        Timer bar = Host.Make("ProgressBar").AddComponent<Timer>();
        bar.slide = slide;
        // full is 10, and this Timer, unlike the egg level's, is given the game object.
        bar.full = 10;
        bar.mainScript = game.gameObject;
        game.vezlys = Vezlys(3);
        game.buoz = Host.Make("buoz", 0, -3).Box();
        game.buozI = Host.Make("buozI", 0, -3, 0, null, game.buoz.transform);
        game.buoz.AddComponent<FollowA4>().mainScript = game.gameObject;
        // moveSpeed 2 is what Moved measures below: 2 units in one second.
        game.buoz.GetComponent<FollowA4>().moveSpeed = 2;
        game.buozI.AddComponent<FollowM2A4>();
        // vezys at (4, -3) is the spot the tests steer the tadpole onto.
        Host.Make("vezys", 4, -3).Box();
        return game;
    }

    [Fact]
    public void TheTadpoleFillsTheBarAwayFromTheCrayfishAndSwimsOffAtFull()
    {
        A4 game = CrayfishLevel(out GameObject slide);
        GameObject vezlys = game.vezlys;
        // The pointer starts at (-3, -3), away from vezys.
        Host.MouseAt(At(-3, -3));
        Player.Run(9.9f);
        Assert.Equal(new[] { "Intro" }, vezlys.Triggers());
        Assert.True(vezlys.Playing(0));
        // From 9.9 s to 10.9 s the tadpole does not move; from 11.1 s to 12.1 s it covers 2 units
        // and the slide starts filling.
        Assert.Equal(0, Moved(game.buoz));
        Player.Run(0.2f);
        Assert.Equal(2, Moved(game.buoz), 2);
        Assert.True(slide.transform.localScale.x > 0);

        Host.MouseAt(At(4, -3));
        // Steering onto vezys fires Brr with source 1 by 15.7 s, and the slide holds still through
        // the 3 s spent there; leaving lets it grow again.
        Player.Run(3.6f);
        Assert.Equal("Brr", vezlys.Triggers()[^1]);
        Assert.True(vezlys.Playing(1));
        float paused = slide.transform.localScale.x;
        Player.Run(3);
        Assert.Equal(paused, slide.transform.localScale.x);
        Host.MouseAt(At(-3, -3));
        Player.Run(1.6f);
        Assert.True(slide.transform.localScale.x > paused);
        // A second visit soon after leaving does not replay source 1.
        Host.MouseAt(At(4, -3));
        Player.Run(1.5f);
        Host.MouseAt(At(-3, -3));
        Assert.Equal(1, vezlys.GetComponents<AudioSource>()[1].playCount);

        // By 28.3 s the slide is full and source 2 plays while Brr is still the last trigger; Win
        // follows within 0.5 s, both follow components stop, buoz ends at (10, 2, -1), and level
        // 17 loads 2 s later.
        Player.Run(6.5f);
        Assert.Equal(1, slide.transform.localScale.x);
        Assert.True(vezlys.Playing(2));
        Assert.Equal("Brr", vezlys.Triggers()[^1]);
        Player.Run(0.5f);
        Assert.Equal("Win", vezlys.Triggers()[^1]);
        Assert.False(game.buoz.GetComponent<FollowA4>().isFollowing || game.buozI.GetComponent<FollowM2A4>().isFollowing);
        Player.Run(4);
        Assert.Equal(At(10, 2, -1), game.buoz.transform.position);
        Player.Run(1);
        Assert.Equal(1, Alpha("GameLogo"));
        Assert.Equal(-1, Application.loadedLevel);
        Player.Run(1);
        Assert.Equal(17, Application.loadedLevel);
    }

    [Fact]
    public void BrrPlaysAgainAfterTenQuietSeconds()
    {
        A4 game = CrayfishLevel(out GameObject slide);
        // The pointer sits on vezys from the start, so Brr has fired by 13 s.
        Host.MouseAt(At(4, -3));
        Player.Run(13);
        Assert.Equal("Brr", game.vezlys.Triggers()[^1]);
        Host.MouseAt(At(-3, -3));
        Player.Run(5);
        Host.MouseAt(At(4, -3));
        Player.Run(5);
        // The return at 18 s has not replayed source 1 by 23 s; after 0.8 s away, the return at
        // 23.8 s does, giving two plays.
        Assert.Equal(1, game.vezlys.GetComponents<AudioSource>()[1].playCount);
        Host.MouseAt(At(-3, -3));
        Player.Run(0.8f);
        Host.MouseAt(At(4, -3));
        Player.Run(1);
        Assert.Equal(2, game.vezlys.GetComponents<AudioSource>()[1].playCount);
    }

    // ---- 9. Insect feeding ----

    static GameObject Insects(string name, bool active)
    {
        GameObject muses = Host.Make(name);
        for (int i = 1; i <= 14; i++)
        {
            // Insect i sits at x = -7 + i, so x runs from -6 to 7, with y 3 for even i and 0 for
            // odd; Muse1 is at (-6, 0, -7.5), the spot it is checked against after being held.
            GameObject insect = Host.Make("Muse" + i, -7 + i, i % 2 == 0 ? 3 : 0, -7.5f, "Muse", muses.transform).Box(0.5f, 0.5f);
            insect.AddComponent<Muse>();
            insect.Anim();
            insect.AddComponent<HoverRandom>();
        }
        // The inactive second set, also named Muses, is the prefab the round reset copies into
        // Muses(Clone).
        muses.SetActive(active);
        return muses;
    }

    static A5 InsectLevel()
    {
        Host.NewScene();
        A5 game = Host.Make("Script").AddComponent<A5>();
        game.vezlys = Vezlys(3);
        Host.Make("AUGINIMASSTATE").AddComponent<AuginimasState>();
        Host.Make("VarlEatSound").Sounds(1);
        Host.Make("LaumEatSound").Sounds(1);
        // The frog's box is 20 deep, spanning z -10 to 10 around its centre, so it reaches the
        // insects at z -7.5.
        game.varle = Host.Make("Varle", -5, -3).Box(2, 2, 20);
        game.varle.Anim();
        // ClickBlock at z -9 lies between the camera at -10 and the insects at -7.5.
        game.clickBlock = Host.Make("ClickBlock", 0, 0, -9).Box(30, 20);
        game.points = Host.Make("points");
        game.points.AddComponent<SpriteRenderer>();
        // Eight sprites, 0 to 7, one per insect eaten; the seventh ends the level.
        game.points.AddComponent<TextureChange>().mySprites = Enumerable.Range(0, 8).Select(i => new Sprite()).ToArray();
        GameObject fly = Host.Make("laumzirgis", 4.47f, 1.13f);
        Zirgz zirgz = fly.AddComponent<Zirgz>();
        zirgz.laumI = Host.Make("laumI", 4.47f, 1.13f, 0, null, fly.transform);
        zirgz.mainScript = game.gameObject;
        zirgz.muses = Insects("Muses", true);
        zirgz.musesPrefab = Insects("Muses", false).transform;
        game.laumzirgis = fly;
        return game;
    }

    [Fact]
    public void InsectsDraggedOntoTheFrogAreEatenAndTheSeventhWins()
    {
        A5 game = InsectLevel();
        Player.Run(38.9f);
        // At 38.9 s the block is still up and a drag onto the frog leaves Muse14 in place; by 41.1
        // s the block is down.
        Assert.True(game.clickBlock.active);
        Host.Drag(GameObject.Find("Muse14"), game.varle.transform.position);
        Assert.True(GameObject.Find("Muse14"));
        Player.Run(2.2f);
        Assert.False(game.clickBlock.active);

        GameObject held = GameObject.Find("Muse1");
        Host.MouseAt(held.transform.position);
        Player.Frame();
        Input.SetMouseButton(0, true);
        Player.Frame();
        Host.MouseAt(At(0, -2));
        Player.Run(2);
        // While held the insect is renamed OMuse1 and the dragonfly heads to about (-6, 0); after
        // release it is back at its start as Muse1, and nothing has been eaten.
        Assert.Equal("OMuse1", held.name);
        Near(At(-6, 0), game.laumzirgis);
        Input.SetMouseButton(0, false);
        Player.Frame();
        Assert.Equal(At(-6, 0, -7.5f), held.transform.position);
        Assert.Equal("Muse1", held.name);
        Assert.Equal(0, GameObject.Find("LaumEatSound").audio.playCount);

        Vector3 size = game.varle.transform.localScale;
        // Feeding Muse14 removes it, plays VarlEatSound, fires Eat, shows sprite 1 and adds 0.025
        // to the frog's x scale.
        Host.Drag(GameObject.Find("Muse14"), game.varle.transform.position);
        Assert.False(GameObject.Find("Muse14"));
        Assert.True(GameObject.Find("VarlEatSound").Playing(0));
        Assert.Equal("Eat", game.varle.Triggers()[^1]);
        Assert.Equal(game.points.GetComponent<TextureChange>().mySprites[1], game.points.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(size.x + 0.025f, game.varle.transform.localScale.x, 4);
        // Muse13 down to Muse8 are six more, seven in all: the block returns, vezlys plays source
        // 2 with Win, and level 18 loads within 6.1 s with AUGINIMASSTATE kept and Varle gone.
        for (int i = 13; i >= 8; i--) Host.Drag(GameObject.Find("Muse" + i), game.varle.transform.position);
        Assert.True(game.clickBlock.active);
        Assert.True(game.vezlys.Playing(2));
        Assert.Equal("Win", game.vezlys.Triggers()[^1]);
        Player.Run(6.1f);
        Assert.Equal(18, Application.loadedLevel);
        Assert.True(GameObject.Find("AUGINIMASSTATE"));
        Assert.False(GameObject.Find("Varle"));
    }

    [Fact]
    public void SixInsectsTakenByTheDragonflyResetTheRoundWithAFreshSet()
    {
        A5 game = InsectLevel();
        // At 39.1 s the block is already down, so Muse12 is fed at once.
        Player.Run(39.1f);
        Vector3 size = game.varle.transform.localScale;
        Host.Drag(GameObject.Find("Muse12"), game.varle.transform.position);
        Assert.Equal(size.x + 0.025f, game.varle.transform.localScale.x, 4);
        // By 55.7 s the dragonfly has taken six, firing Bad with source 1; the frog's scale and
        // the points sprite are back to their starting values and the block is up.
        Player.Run(16.6f);
        Assert.Equal("Bad", game.vezlys.Triggers()[^1]);
        Assert.True(game.vezlys.Playing(1));
        Assert.Equal(6, GameObject.Find("LaumEatSound").audio.playCount);
        Assert.Equal(size, game.varle.transform.localScale);
        Assert.Equal(game.points.GetComponent<TextureChange>().mySprites[0], game.points.GetComponent<SpriteRenderer>().sprite);
        Assert.True(game.clickBlock.active);
        // Nine seconds later the block lifts and the old Muses has been replaced by Muses(Clone)
        // holding all 14 insects, Muse12 among them.
        Player.Run(9);
        Assert.False(game.clickBlock.active);
        Assert.False(GameObject.Find("Muses"));
        GameObject fresh = GameObject.Find("Muses(Clone)");
        Assert.Equal(14, fresh.transform.childCount);
        Assert.True(GameObject.Find("Muses(Clone)/Muse12"));

        // The fresh round: six fed, five caught, Muse12 held while the dragonfly looks for it; it
        // passes Muse14, wraps and takes Muse12 as its sixth.
        for (int i = 1; i <= 6; i++) Host.Drag(GameObject.Find("Muse" + i), game.varle.transform.position);
        // Waits at most 1000 frames for Muse11 to disappear.
        for (int f = 0; f < 1000 && GameObject.Find("Muse11"); f++) Player.Frame();
        GameObject held = GameObject.Find("Muse12");
        Host.MouseAt(held.transform.position);
        Player.Frame();
        Input.SetMouseButton(0, true);
        Player.Run(2.5f);
        Input.SetMouseButton(0, false);
        Player.Frame();
        // Eleven plays: six from the first round and five so far in this one.
        Assert.Equal(11, GameObject.Find("LaumEatSound").audio.playCount);
        Player.Run(8);
        Assert.False(held);
        Assert.Equal(12, GameObject.Find("LaumEatSound").audio.playCount);
    }
}

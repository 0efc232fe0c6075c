/*
 * Plays through the spelling, sound-word, ring, sprite-follow and strawberry levels. Each test
 * builds its scene from named objects, wires them into the game component's public fields, then
 * advances play time, clicks and drags while checking animator triggers, sound indexes, the click
 * blocker and the loaded level. Mats and ClickLetters are shared helpers. Garden builds the
 * strawberry scene for both garden tests and runs it to just before the intro ends, so each of
 * those tests starts with the blocker still up. Near compares pairs of alpha values within a
 * tolerance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WordsGardenTests
{
    /// <summary>
    /// Gives the object a Renderer with count materials named m0, m1 and so on; only material 0 is
    /// forced opaque. For example, Mats(go, 3, 0) yields alphas 1, 0, 0, so a later alpha check
    /// shows which look is currently faded in.
    /// </summary>
    static Material[] Mats(GameObject go, int count, float alpha = 1)
    {
        Renderer r = go.AddComponent<Renderer>();
        r.materials = Enumerable.Range(0, count).Select(i => new Material("m" + i) { color = new Color(1, 1, 1, i == 0 ? 1 : alpha) }).ToArray();
        return r.materials;
    }

    /// <summary>
    /// Clicks the letters in the given order and runs 1.8 after each click, which is long enough
    /// for the blocker to lift before the next click.
    /// </summary>
    static void ClickLetters(params string[] names)
    {
        foreach (string name in names) { Host.Click(GameObject.Find(name)); Player.Run(1.8f); }
    }

    [Fact]
    public void SpellingThreeWordsLeadsToLevel19()
    {
        Host.NewScene();
        Host.Make("GameLogo").AddComponent<Renderer>();
        GameObject frog = Host.Make("varliukas").Sounds(6), holder = Host.Make("varliukasHolder").Sounds(7);
        frog.Anim(); holder.Anim();
        GameObject block = Host.Make("ClickBlock", 0, 0, -9).Box(30, 20);
        string[] words = { "meta", "rugstyne", "varpelis" };
        var sprites = new GameObject[3]; var wordObjects = new GameObject[3];
        for (int w = 0; w < 3; w++)
        {
            sprites[w] = Host.Make(words[w] + "Sprite");
            sprites[w].Anim();
            sprites[w].AddComponent<SpriteRenderer>();
            sprites[w].AddComponent<TextureChange>().mySprites = Enumerable.Range(0, 9).Select(i => new Sprite()).ToArray();
            wordObjects[w] = Host.Make(words[w]);
            wordObjects[w].Anim();
            // "meta" gets 4 letters and the other words get 8. The letters are named by their
            // 1-based position plus the upper-case letter, e.g. "rugstyne" at i = 2 gives "3G".
            // Each letter has a matching ring object, e.g. "RRatilai3".
            for (int i = 0; i < (w == 0 ? 4 : 8); i++)
            {
                Host.Make((i + 1) + words[w].Substring(i, 1).ToUpper(), i - 4, 0, 0, null, wordObjects[w].transform).Box();
                Host.Make(char.ToUpper(words[w][0]) + "Ratilai" + (i + 1)).Anim();
            }
            // Only the first word and its sprite start active; the later words are expected to be
            // switched on by the game as each word is finished.
            sprites[w].active = wordObjects[w].active = w == 0;
        }
        Letters game = Host.Make("Script").AddComponent<Letters>();
        game.varliukas = frog; game.varliukasHolder = holder; game.clickBlock = block;
        game.metaSprite = sprites[0]; game.rugstyneSprite = sprites[1]; game.varpelisSprite = sprites[2];
        game.meta = wordObjects[0]; game.rugstyne = wordObjects[1]; game.varpelis = wordObjects[2];

        // The blocker must still be up at 23.9 and gone by 24.1, which pins the end of the intro
        // between those two times.
        Player.Run(23.9f);
        Assert.True(block.active);
        Player.Run(0.2f);
        Assert.False(block.active);
        // A correct letter makes the frog jump, plays a holder sound, advances the word sprite to
        // frame 1 and dips the word; the blocker stays up until about 1.8 after the click.
        Host.Click(GameObject.Find("1M"));
        Assert.Equal("Jump", frog.Triggers()[^1]);
        Assert.Contains(holder.GetComponents<AudioSource>(), a => a.isPlaying);
        Player.Run(0.6f);
        Assert.Same(sprites[0].GetComponent<TextureChange>().mySprites[1], sprites[0].GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new[] { "Dip" }, wordObjects[0].Triggers());
        Assert.Equal(new[] { "Ratilai" }, GameObject.Find("MRatilai1").Triggers());
        Assert.True(block.active);
        Player.Run(1.2f);
        Assert.False(block.active);

        // "3T" belongs to the word but is out of order, since "2E" is expected next. It triggers
        // "Wrong" with sound 1 and keeps input blocked for 3.5–3.7.
        Host.Click(GameObject.Find("3T"));
        Assert.Equal("Wrong", frog.Triggers()[^1]);
        Assert.True(frog.Playing(1));
        Player.Run(3.5f);
        Assert.True(block.active);
        Player.Run(0.2f);
        Assert.False(block.active);

        // Finishing "meta" plays Win1 and sound 2, and about 12.6 later the second word replaces
        // the first.
        ClickLetters("2E", "3T", "4A");
        Player.Run(2.6f);
        Assert.Equal("Win1", frog.Triggers()[^1]);
        Assert.True(frog.Playing(2));
        Player.Run(10);
        Assert.False(wordObjects[0].active);
        Assert.True(wordObjects[1].active && sprites[1].active);
        Player.Run(24.5f);
        Assert.False(block.active);
        ClickLetters("1R", "2U", "3G", "4S");
        // The blocker is expected to be down again after each letter's 1.8 wait, partway through a
        // word.
        Assert.False(block.active);
        ClickLetters("5T", "6Y", "7N", "8E");
        Player.Run(32);
        Assert.Contains("Win2", frog.Triggers());
        Assert.True(frog.Playing(4));
        Assert.True(wordObjects[2].active && !wordObjects[1].active);
        Assert.False(block.active);
        ClickLetters("1V", "2A", "3R", "4P", "5E", "6L", "7I", "8S");
        // The level change is delayed: the level is still -1 right after the last letter of the
        // third word and becomes 19 after 11 more.
        Assert.Equal(-1, Application.loadedLevel);
        Player.Run(11);
        Assert.Equal(19, Application.loadedLevel);
    }

    [Fact]
    public void RingAnimationEventsAnimateEachRingAndTheBells()
    {
        Host.NewScene();
        GameObject rings = Host.Make("MRatilai1");
        rings.Anim();
        GameObject[] children = { Host.Make("ring1", 0, 0, 0, null, rings.transform), Host.Make("ring2", 0, 0, 0, null, rings.transform) };
        foreach (GameObject c in children) c.Anim();
        GameObject bells = Host.Make("varpeliai").Sounds(1);
        bells.Anim();
        VarpeliaiPlayer player = Host.Make("varpelisSprite").AddComponent<VarpeliaiPlayer>();
        player.varpeliai = bells;
        Player.Frame();

        // ratilai is expected to trigger "Ratilai" on each child ring but not on the parent.
        rings.AddComponent<AnimateChild>().ratilai();
        player.playVarpeliai();
        Assert.All(children, c => Assert.Equal(new[] { "Ratilai" }, c.Triggers()));
        Assert.Empty(rings.Triggers());
        Assert.Equal(new[] { "Ring" }, bells.Triggers());
        Assert.True(bells.Playing(0));
    }

    [Fact]
    public void SoundWordsLeadTheDuckHomeToItsDuckling()
    {
        Host.NewScene();
        Host.Make("GameLogo").AddComponent<Renderer>();
        GameObject frog = Host.Make("varle").Sounds(8), duck = Host.Make("antis"), duckling = Host.Make("anciukas");
        GameObject ripple = Host.Make("ripple"), holder = Host.Make("anciukasHolder"), bird = Host.Make("paukstis").Sounds(6);
        foreach (GameObject g in new[] { frog, duck, duckling, holder, bird }) g.Anim();
        AnciukasStop stop = holder.AddComponent<AnciukasStop>();
        stop.anciukas = duckling; stop.antis = duck; stop.ripple = ripple;
        GameObject word = Host.Make("garsazodis", 0, -3, -2).Box();
        // The word gets 6 looks and the bird gets 5; the assertions below pick them by index.
        Material[] wordLooks = Mats(word, 6), birdLooks = Mats(bird, 5);
        word.AddComponent<Garsazodis>().myMaterials = wordLooks;
        bird.AddComponent<Pauksciai>().myMaterials = birdLooks;
        GameObject over = Host.Make("overis", 0, -3).Box().Sounds(2);
        over.AddComponent<Overis>();
        // Targets are named 1target to 5target and placed at x = 3i − 9, i.e. −6, −3, 0, 3, 6, all
        // at y = 2. targetNr = 1 makes the first one correct.
        GameObject[] targets = Enumerable.Range(1, 5).Select(i => Host.Make(i + "target", 3 * i - 9, 2).Box(2, 2, 2)).ToArray();
        GameObject block = Host.Make("ClickBlock", 0, 0, -9).Box(30, 20);
        SoundWordGame game = Host.Make("Script").AddComponent<SoundWordGame>();
        game.targetNr = 1; game.varle = frog; game.antis = duck; game.anciukasHolder = holder; game.anciukas = duckling;
        game.overis = over; game.garsazodis = word; game.paukstis = bird; game.clickBlock = block;

        Player.Run(44.9f);
        Assert.True(block.active);
        Player.Run(0.2f);
        Assert.False(block.active || duck.active);
        Assert.Same(birdLooks[0], bird.renderer.material);
        // A drop on the expected target switches the bird to look 1 and plays Drop with sound 1.
        // It also switches the word to look 2, triggers Good and hides the word until about 6
        // later.
        Host.Drag(word, targets[0].transform.position);
        Assert.Same(birdLooks[1], bird.renderer.material);
        Assert.Equal(new[] { "Drop" }, bird.Triggers());
        Assert.True(bird.Playing(1));
        Assert.Equal("Good", frog.Triggers()[^1]);
        Assert.Same(wordLooks[2], word.renderer.material);
        Assert.False(word.active);
        Player.Run(2);
        Assert.True(frog.Playing(4));
        Player.Run(4);
        Assert.True(word.active);
        Assert.False(block.active);

        // targets[2] is the third target while the second is expected, so this drop is wrong: the
        // word stays visible, the frog says No and input is blocked.
        Host.Drag(word, targets[2].transform.position);
        Assert.Equal("No", frog.Triggers()[^1]);
        Assert.True(frog.Playing(1));
        Assert.True(word.active && block.active);
        Player.Run(4);
        // A drop away from every target is expected to cause no reaction and leave input open.
        Host.Drag(word, new Vector3(5, -2, 0));
        Assert.True(word.active);
        Assert.False(block.active);

        // Targets two to four are dropped in order, with 6 of time after each; the fifth drop then
        // finishes the level.
        for (int i = 1; i < 4; i++) { Host.Drag(word, targets[i].transform.position); Player.Run(6); }
        Host.Drag(word, targets[4].transform.position);
        Assert.True(duck.active);
        Assert.Equal(new[] { "Enter" }, duck.Triggers());
        Assert.Equal("End", frog.Triggers()[^1]);
        Assert.True(bird.Playing(5));
        Assert.False(word.active);
        // Started right after the finish, checkForMom adds no holder trigger. The same check
        // started 2 later triggers Stahp, hides the ripple, leads to Hug and finally to the duck's
        // Sleep.
        stop.StartCoroutine(stop.checkForMom());
        Assert.Empty(holder.Triggers());
        Player.Run(2);
        Assert.True(frog.Playing(2));
        stop.StartCoroutine(stop.checkForMom());
        Assert.Equal(new[] { "Stahp" }, holder.Triggers());
        Assert.False(ripple.active);
        Player.Run(1);
        Assert.Equal(new[] { "Hug" }, duckling.Triggers());
        Player.Run(2);
        Assert.Equal(new[] { "Enter", "Sleep" }, duck.Triggers());
    }

    [Fact]
    public void SpriteFollowKeepsBesideTheDucklingWhenItFacesLeftOrRight()
    {
        Host.NewScene();
        GameObject duckling = Host.Make("anciukas", 2, 1);
        SpriteFollow follow = Host.Make("sprite", 0, 0, 0).AddComponent<SpriteFollow>();
        follow.anciukas = duckling; follow.offsetXL = 0.5; follow.offsetYL = 1; follow.offsetXR = -0.5; follow.offsetYR = 2;
        // Each case is (duckling yaw, expected x, expected y, expected facing) with the duckling
        // at (2, 1). Yaw 90 uses the L offsets, giving 2 + 0.5 = 2.5 and 1 + 1 = 2, facing 0. Yaw
        // 270 and yaw 180 both use the R offsets, giving 2 − 0.5 = 1.5 and 1 + 2 = 3, facing 180.
        // z is always −6.1.
        foreach (var (yaw, x, y, facing) in new[] { (90f, 2.5f, 2f, 0f), (270f, 1.5f, 3f, 180f), (180f, 1.5f, 3f, 180f) })
        {
            duckling.transform.eulerAngles = new Vector3(0, yaw, 0);
            duckling.transform.position = new Vector3(2, 1, 0);
            Player.Frame();
            Vector3 at = follow.transform.position;
            Assert.Equal((x, y, -6.1f), (at.x, at.y, at.z));
            Assert.Equal(facing, follow.transform.eulerAngles.y, 2);
        }
    }

    // The strawberry level. Caterpillars and berries stand in front of clickBlocker.
    class Garden
    {
        /// <summary>
        /// Handles kept so the tests can reach scene parts and material arrays without looking them
        /// up again.
        /// </summary>
        public ToolsClicks game;
        public GameObject frog, turtle, strawberry, block, viksrai;
        public Material[] leaves, berries;
        public GameObject[] uogos = new GameObject[3], spots = new GameObject[3];

        public Garden()
        {
            Host.NewScene();
            Host.Make("GameLogo").AddComponent<Renderer>();
            Host.Make("ZemLap").Anim();
            game = Host.Make("Script").AddComponent<ToolsClicks>();
            GameObject leafObject = Host.Make("lapai", 0, 0, 1, null, game.transform);
            // Three leaf looks with only look 0 opaque; the weather tests read which one is faded
            // in.
            leaves = Mats(leafObject, 3, 0);
            leafObject.AddComponent<LeafStates>();
            GameObject berryObject = Host.Make("uogos", 0, 0, 1, null, game.transform);
            // Four berry looks with only look 0 opaque; each growth step fades the next one in.
            berries = Mats(berryObject, 4, 0);
            berryObject.AddComponent<BerryFade>();
            game.varle = frog = Host.Make("varle").Sounds(15);
            game.vezlys = turtle = Host.Make("vezlys").Sounds(12);
            game.zemuoge = strawberry = Host.Make("zemuoge");
            game.oras = Host.Make("oras", 6, 4);
            game.gyviai = Host.Make("gyviai", -6, 4);
            game.lietus = Host.Make("Lietus", 5, 0, 0, null, game.oras.transform).Box();
            game.saule = Host.Make("Saule", 7, 0, 0, null, game.oras.transform).Box();
            game.bite = Host.Make("Bite", -7, 0, 0, null, game.gyviai.transform).Box();
            game.drugelis = Host.Make("Drugelis", -5, 0, 0, null, game.gyviai.transform).Box();
            game.viksrai = viksrai = Host.Make("viksrai");
            foreach (GameObject g in new[] { frog, turtle, strawberry, game.bite, game.drugelis, viksrai }) g.Anim();
            // Four caterpillars sit at x = −3, −1, 1, 3 and z = −7. Each reports to the game
            // object and starts hidden with its parent.
            for (int i = 0; i < 4; i++)
                Host.Make("viksras" + i, 2 * i - 3, -2, -7, null, viksrai.transform).Box().Sounds(1).AddComponent<ViksrasSound>().mainScript = game.gameObject;
            viksrai.active = false;
            game.clickBlocker = block = Host.Make("clickBlocker", 0, 0, -5).Box(30, 20);
            // Berries sit at x = −3, 0, 3, y = −4, in front of their outlines at the same x. Each
            // drop spot is a thin box 20 deep, so a berry dropped at any depth over it can hit it.
            // Berries and spots start inactive.
            for (int i = 0; i < 3; i++)
            {
                uogos[i] = Host.Make("uoga" + (i + 1), 3 * i - 3, -4, -6).Box();
                UogaDrag drag = uogos[i].AddComponent<UogaDrag>();
                drag.mainScript = game.gameObject;
                drag.targetUoga = Host.Make("uogaOutline" + (i + 1), 3 * i - 3, -4);
                drag.innerUoga = spots[i] = Host.Make("uogaSpot" + (i + 1), i - 1, 1).Box(0.5f, 0.5f, 20);
                spots[i].active = uogos[i].active = false;
            }
            game.uoga1 = uogos[0]; game.uoga2 = uogos[1]; game.uoga3 = uogos[2];
            // Stops 0.1–0.4 before the intro ends, so a click made right away is still swallowed
            // by the blocker.
            Player.Run(37.9f);
        }

        /// <summary>
        /// Clicks the named object, then runs wait so the reaction's timing is part of each step.
        /// </summary>
        public void Click(string name, float wait)
        {
            Host.Click(GameObject.Find(name));
            Player.Run(wait);
        }
    }

    [Fact]
    public void StrawberryGrowsThroughRainSunInsectsAndBerries()
    {
        var garden = new Garden();
        ToolsClicks game = garden.game;
        Assert.True(garden.block.active);
        // A click while the blocker is up must not reach the game, so no Bad appears.
        garden.Click("Saule", 0);
        Assert.DoesNotContain("Bad", garden.frog.Triggers());
        Player.Run(0.3f);
        Assert.False(garden.block.active);
        // Sun as the first weather is wrong: the frog plays Bad with sound 11 and input returns
        // within 4.1.
        garden.Click("Saule", 0);
        Assert.Equal("Bad", garden.frog.Triggers()[^1]);
        Assert.True(garden.frog.Playing(11));
        Player.Run(4.1f);
        Assert.False(garden.block.active);
        garden.Click("Lietus", 7.6f);
        // Expected states step 11, 21, 30, 31, 41 and 51 as rain, sun, insects and berries are
        // chosen in the right order.
        Assert.Equal(11, game.currentState);
        Assert.Equal(new[] { "Good" }, garden.strawberry.Triggers());
        garden.Click("Bite", 0);
        garden.Click("Saule", 7.6f);
        Assert.Equal(21, game.currentState);
        garden.Click("Lietus", 16.1f);
        Assert.Equal(30, game.currentState);
        Assert.False(garden.block.active);
        garden.Click("Drugelis", 26.1f);
        Assert.True(garden.viksrai.active);
        Assert.Equal(new[] { "Show" }, garden.viksrai.Triggers());
        float y = game.gyviai.transform.position.y;
        // A repeat butterfly click while the caterpillars are out must not move the insect group.
        garden.Click("Drugelis", 3.1f);
        Assert.Equal(y, game.gyviai.transform.position.y);
        Assert.False(garden.block.active);
        for (int i = 0; i < 4; i++) garden.Click("viksras" + i, 0.1f);
        // After all four caterpillars are clicked, the group is destroyed, so Unity's
        // object-to-bool check is false.
        Assert.False(garden.viksrai);
        Assert.Equal(31, game.currentState);
        Player.Run(9);
        Assert.False(garden.block.active);
        garden.Click("Bite", 24.1f);
        Assert.Equal(41, game.currentState);
        // The butterfly at state 41 is wrong: timesGrown stays 0 and the first berry look stays
        // opaque.
        garden.Click("Drugelis", 0);
        Assert.Equal(0, game.timesGrown);
        Assert.Equal(1, garden.berries[0].color.a);
        garden.Click("Lietus", 11.7f);
        Assert.Equal("Finish1", garden.turtle.Triggers()[^1]);
        // Each finished growth step fades the current berry look out and the next one in.
        Assert.Equal((0f, 1f), (garden.berries[0].color.a, garden.berries[1].color.a), new Near());
        garden.Click("Saule", 6.7f);
        Assert.Equal("Finish2", garden.turtle.Triggers()[^1]);
        Assert.False(garden.uogos[0].active);
        garden.Click("Lietus", 14.1f);
        Assert.Equal(51, game.currentState);
        Assert.Equal("Finish3", garden.turtle.Triggers()[^1]);
        Assert.Equal((0f, 1f), (garden.berries[2].color.a, garden.berries[3].color.a), new Near());
        Assert.True(garden.uogos.All(u => u.active));
        garden.Click("Saule", 0);
        Assert.False(garden.block.active);

        // A drop away from the spot snaps the berry back to its start at (0, −4, −6) and leaves
        // its outline in place.
        Host.Drag(garden.uogos[1], new Vector3(4, -1, 0));
        Assert.Equal(new Vector3(0, -4, -6), garden.uogos[1].transform.position);
        Assert.True(GameObject.Find("uogaOutline2"));
        // A drop onto the matching spot ends the level, and about 10.6 later level 19 loads.
        Host.Drag(garden.uogos[1], garden.spots[1].transform.position);
        Assert.Equal("FINISH", garden.turtle.Triggers()[^1]);
        Player.Run(10.6f);
        Assert.Equal(19, Application.loadedLevel);
    }

    [Fact]
    public void WrongWeatherWiltsOrSoaksTheLeavesAndGoesBack()
    {
        var garden = new Garden();
        Player.Run(0.3f);
        garden.Click("Lietus", 7.6f);
        garden.Click("Lietus", 4.1f);
        // A second rain in a row is wrong: the state falls back to 10 and the leaves switch from
        // look 0 to look 2.
        Assert.Equal(10, garden.game.currentState);
        Assert.Equal("Bad", garden.strawberry.Triggers()[^1]);
        Assert.Equal((1f, 0f), (garden.leaves[2].color.a, garden.leaves[0].color.a), new Near());
        Player.Run(13);
        Assert.False(garden.block.active);
        garden.Click("Lietus", 4.1f);
        Assert.Equal(10, garden.game.currentState);
        // Sun recovers from the soaked state to 11 and brings look 0 back.
        garden.Click("Saule", 5.1f);
        Assert.Equal(11, garden.game.currentState);
        Assert.Equal((0f, 1f), (garden.leaves[2].color.a, garden.leaves[0].color.a), new Near());
        garden.Click("Saule", 7.6f);
        garden.Click("Saule", 14.6f);
        Assert.Equal(20, garden.game.currentState);
        // Too much sun shows leaf look 1 instead of look 0; rain then brings look 0 back while
        // look 2 stays hidden.
        Assert.Equal((1f, 0f), (garden.leaves[1].color.a, garden.leaves[0].color.a), new Near());
        garden.Click("Saule", 4.1f);
        garden.Click("Lietus", 5.1f);
        Assert.Equal(21, garden.game.currentState);
        Assert.Equal((0f, 1f), (garden.leaves[1].color.a, garden.leaves[0].color.a), new Near());
        Assert.Equal(0, garden.leaves[2].color.a, 2);
        Assert.False(garden.block.active);
    }

    /// <summary>
    /// Treats two float pairs as equal when both parts differ by less than 0.05. The hash is
    /// constant because tolerance equality cannot map nearby values to consistent hashes, so every
    /// comparison falls through to Equals.
    /// </summary>
    class Near : System.Collections.Generic.IEqualityComparer<(float, float)>
    {
        public bool Equals((float, float) a, (float, float) b) { return System.Math.Abs(a.Item1 - b.Item1) < 0.05f && System.Math.Abs(a.Item2 - b.Item2) < 0.05f; }
        public int GetHashCode((float, float) a) { return 0; }
    }
}

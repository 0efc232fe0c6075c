/*
 * Drives scene scripts end to end under xUnit. Each scenario resets the scene with Host.NewScene,
 * builds objects through Host helpers, advances simulated time with Player.Run or Player.Frame,
 * and then checks positions, animator triggers, audio sources and the loaded level.
 * GameObject.Find, Time.time and Application.loadedLevel are global, so every scenario starts from
 * a new scene and reads state only after the matching Run. The Close comparer lets float sequences
 * be compared within a tolerance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneLifeTests
{
    [Fact]
    public void WormsBinTakesItsFoodAndTheSixteenthItemWins()
    {
        Host.NewScene();
        TrashSortLevel level = TrashSortLevel.Build();
        GameObject worms = Host.Make("OKlervos", -6, -1, 0, "Konteineris").Box(2, 2, 10);
        GameObject lervos = level.game.lervos, frog = level.varle;
        TrashSortLevel.Item("OKobuolys", -6, 3.5f);
        // Twelve items cycle through the prefixes PL, ST and PO with the index appended, spaced
        // 1.1 apart from x = -4.5; for example i = 4 gives "ST4" at x = -0.1.
        for (int i = 0; i < 12; i++) TrashSortLevel.Item(new[] { "PL", "ST", "PO" }[i % 3] + i, 1.1f * i - 4.5f, 3.5f);
        Player.Run(35);

        // A right food for the worms bin is removed and starts one of the lervos audio sources
        // after the first, while the wrong item below plays source 0 instead.
        TrashSortLevel.Drag(GameObject.Find("OKobuolys"), worms);
        Assert.False(GameObject.Find("OKobuolys"));
        Assert.Contains(lervos.GetComponents<AudioSource>().Skip(1), a => a.isPlaying);
        Player.Run(1.1f);
        // About 1.1 s after a right drop the frog's last trigger is FirstGood with its source 2
        // playing, and by 8.6 s the click block is off again.
        Assert.Equal("FirstGood", frog.Triggers()[^1]);
        Assert.True(frog.Playing(2));
        Player.Run(7.5f);
        Assert.False(level.clickBlock.active);

        GameObject jar = GameObject.Find("STjar");
        // A wrong item is not consumed: it is sent to (0, 1, -1), and about 2.1 s later the frog
        // answers with FirstBad on source 1; clicks are still blocked 24.9 s after the drop.
        TrashSortLevel.Drag(jar, worms);
        Assert.Equal(new Vector3(0, 1, -1), jar.transform.position);
        Assert.True(lervos.Playing(0));
        Player.Run(2.1f);
        Assert.Equal("FirstBad", frog.Triggers()[^1]);
        Assert.True(frog.Playing(1));
        Player.Run(22.8f);
        Assert.True(level.clickBlock.active);
        Player.Run(0.2f);
        Assert.Equal(15, level.game.objTotal);

        // The item list is taken with ToList before any drag, so the loop covers the items present
        // at that point while drags remove them. Each item goes to the container named by its
        // two-letter prefix plus "Cont", e.g. "PL3" to "PLCont".
        foreach (GameObject item in GameObject.FindObjectsOfType(typeof(ItemState)).Select(s => ((ItemState)s).gameObject).ToList())
        {
            TrashSortLevel.Drag(item, GameObject.Find(item.name.Substring(0, 2) + "Cont"));
            // Each drop gets 2.6 s before the next one. The last drop brings the Win trigger with
            // frog source 5, and level 19 loads 10 s later.
            Player.Run(2.6f);
        }
        Assert.Equal("Win", frog.Triggers()[^1]);
        Assert.True(frog.Playing(5));
        Player.Run(10);
        Assert.Equal(19, Application.loadedLevel);

        // The worms' first food as the last item left also wins.
        Host.NewScene();
        level = TrashSortLevel.Build();
        // Forcing objTotal to 1 makes the apple the only item, so the worms' first-food path must
        // end the level as well; 8.6 s covers the 1.1 s and 7.5 s waits used above.
        level.game.objTotal = 1;
        worms = Host.Make("OKlervos", -6, -1, 0, "Konteineris").Box(2, 2, 10);
        TrashSortLevel.Item("OKobuolys", -6, 3.5f);
        Player.Run(35);
        TrashSortLevel.Drag(GameObject.Find("OKobuolys"), worms);
        Player.Run(8.6f);
        Assert.Equal("Win", level.varle.Triggers()[^1]);
        Player.Run(10);
        Assert.Equal(19, Application.loadedLevel);
    }

    [Fact]
    public void KeysAndClicksAnswerThePlayer()
    {
        Host.NewScene();
        // Each mouse click plays the single MouseClickSound source, so two clicks at different
        // positions give a playCount of 2.
        GameObject clickSound = Host.Make("MouseClickSound").Sounds(1), zemuoge = Host.Make("zemuoge"), frog = Host.Make("varle");
        zemuoge.AddComponent<ZemuogeTest>(); zemuoge.Anim();
        frog.AddComponent<SpaceTest>(); frog.Anim();
        GameObject bubbles = Host.Make("bubbles");
        bubbles.AddComponent<ParticleSystem>(); bubbles.AddComponent<Bubbles>();
        Host.Make("Script").AddComponent<MouseClick>().gameObject.AddComponent<Escape>();
        Host.Click(new Vector3(1, 1, 0));
        Host.Click(new Vector3(-1, 2, 0));
        Assert.Equal(2, clickSound.GetComponent<AudioSource>().playCount);
        // G sends Good to zemuoge and Space sends Clap to the frog. B sends Bad and also starts
        // the bubbles' ParticleSystem, which stays off until then.
        Host.Key(KeyCode.G);
        Host.Key(KeyCode.Space);
        Assert.Equal(new[] { "Good" }, zemuoge.Triggers());
        Assert.Equal(new[] { "Clap" }, frog.Triggers());
        Assert.False(bubbles.GetComponent<ParticleSystem>().isPlaying);
        Host.Key(KeyCode.B);
        Assert.Equal(new[] { "Good", "Bad" }, zemuoge.Triggers());
        Assert.True(bubbles.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(Application.quitRequested);
        // Escape asks the application to quit; the flag is false before the key.
        Host.Key(KeyCode.Escape);
        Assert.True(Application.quitRequested);

        // The keys map to level indices by position: Keypad0 to Keypad9 load levels 0 to 9, A
        // loads 10 and S loads 11.
        KeyCode[] keys = Enumerable.Range(0, 10).Select(i => KeyCode.Keypad0 + i).Append(KeyCode.A).Append(KeyCode.S).ToArray();
        for (int level = 0; level < keys.Length; level++)
        {
            // A new LevelLoader is made for each key, and the loaded level is checked right after
            // that key is pressed.
            Host.Make("LevelLoader").AddComponent<LevelLoader>();
            Host.Key(keys[level]);
            Assert.Equal(level, Application.loadedLevel);
        }
    }

    [Fact]
    public void SceneLifeSwimsWalksScrollsAndFollows()
    {
        Host.NewScene();
        // Each lily object is named "lelija" plus its start, and its lelija field gets the same
        // suffix: "center", "right" and "" give lelijacenter, lelijaright and lelija.
        string[] starts = { "center", "right", "" };
        LelijaSwim[] lilies = starts.Select(s => Host.Make("lelija" + s).AddComponent<LelijaSwim>()).ToArray();
        for (int i = 0; i < 3; i++) lilies[i].lelija = starts[i];
        iTweenPath path = Host.Make("paths").AddComponent<iTweenPath>();
        path.pathName = "antPath";
        // The ant starts on the first of the three antPath nodes, (-4, -2).
        path.nodes.AddRange(new[] { new Vector3(-4, -2, 0), new Vector3(4, -2, 0), new Vector3(4, 2, 0) });
        GameObject ant = Host.Make("skruzde", -4, -2);
        ant.AddComponent<Skruzde>();
        GameObject water = Host.Make("vanduo");
        water.AddComponent<Renderer>(); water.AddComponent<ScrollUV>();
        GameObject target = Host.Make("maistas", 3, 4), fish = Host.Make("zuvis");
        FollowFish follow = fish.AddComponent<FollowFish>();
        follow.target = target; follow.speed = 1;
        GameObject bug = Host.Make("muse"), worm = Host.Make("lervute");
        bug.AddComponent<HoverRandom>(); bug.Anim();
        worm.AddComponent<Lervute>(); worm.Anim();
        GameObject lights = Host.Make("lights");
        // The chained assignment keeps in two the very array handed to the renderer, so the colors
        // that mats sets can be read from it.
        Material[] two = lights.AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
        lights.AddComponent<mats>();
        Host.Make("fade").AddComponent<FadeIn>();

        // One frame is enough for the fade object "iTween Camera Fade" to exist and be fully
        // opaque; by 2.98 s its alpha is 0.
        Player.Frame();
        Renderer fade = GameObject.Find("iTween Camera Fade").renderer;
        Assert.Equal(1, fade.material.color.a, 3);
        Assert.Equal(new[] { "Hover" }, bug.Triggers());
        Player.Run(0.06f);
        Assert.Empty(worm.Triggers());
        // After 0.06 s the first material is blue at half alpha, and the second has red 1, green
        // 0.92 and alpha 0.5; its blue is not checked.
        Assert.Equal((0, 0, 1, 0.5f), (two[0].color.r, two[0].color.g, two[0].color.b, two[0].color.a));
        Assert.Equal((1, 0.92f, 0.5f), (two[1].color.r, two[1].color.g, two[1].color.a));
        Player.Run(2.92f);
        Assert.Equal(0, fade.material.color.a);
        Assert.Equal(new[] { "Wiggle" }, worm.Triggers());
        // The fish starts at the origin and is still there at 2.98 s.
        Assert.Equal(new Vector3(0, 0, 0), fish.transform.position);
        Assert.Equal(new[] { 1.5f, 3f, -10.2f }, lilies.Select(l => l.transform.position.x), new Close(0.05f));
        Assert.Equal(new[] { -2.2f, -2f }, new[] { ant.transform.position.x, ant.transform.position.y }, new Close(0.05f));
        Assert.Equal(90, ant.transform.eulerAngles.y, 2);
        Player.Run(1);
        // One second later it has moved 1 unit toward the food at (3, 4). The distance is 5, so
        // the step is (0.6, 0.8), and it faces atan2(0.8, 0.6) = 53.13 degrees around z.
        Assert.Equal(new[] { 0.6f, 0.8f, 53.13f }, new[] { fish.transform.position.x, fish.transform.position.y, fish.transform.eulerAngles.z }, new Close(0.05f));
        // The water's texture offset on x tracks Time.time at half speed.
        Assert.Equal(Time.time * 0.5f, water.renderer.material.mainTextureOffset.x, 4);
        Player.Run(21);
        Assert.Equal(new[] { -11.4f, -4.2f, 3f }, lilies.Select(l => l.transform.position.x), new Close(0.05f));
        Assert.Equal(new[] { -1f, -2f }, new[] { ant.transform.position.x, ant.transform.position.y }, new Close(0.05f));
    }

    [Fact]
    public void FollowersChaseAndFaceTheMouseAndSoundEventsPlay()
    {
        Host.NewScene();
        FollowM chaser = Host.Make("buozgalvis", -3, -3).AddComponent<FollowM>();
        // With moveSpeed 100 the chaser has not moved at 0.4 s, yet sits at the mouse position
        // with z -0.05 by 0.7 s.
        chaser.moveSpeed = 100;
        GameObject eater = Host.Make("varle").Box(), fly = Host.Make("muse", 0.3f, 0).Box(), button = Host.Make("mygtukas", 3, 3).Box();
        eater.AddComponent<FollowM2>();
        // While the mouse is over the button its y scale grows by sc, 1 + 0.2 = 1.2, and it
        // returns to 1 once the mouse moves away.
        button.AddComponent<OversScale>().sc = 0.2f;
        GameObject voice = Host.Make("balsas").Sounds(1);
        voice.AddComponent<PlayCyp>(); voice.AddComponent<PlayStopSounds>();
        FadeAudio fader = Host.Make("fader").AddComponent<FadeAudio>();
        Host.MouseAt(new Vector3(3, 3, 0));
        Player.Run(0.4f);
        Assert.Equal(new Vector3(-3, -3, 0), chaser.transform.position);
        Assert.Equal(1.2f, button.transform.localScale.y, 4);
        // With the mouse at (3, 3), the eater at the origin is turned to 315 degrees around z, and
        // the fly 0.3 away from it is gone.
        Assert.Equal(315, eater.transform.eulerAngles.z, 2);
        Assert.False(fly);
        Player.Run(0.3f);
        Vector3 at = chaser.transform.position;
        Assert.Equal(new[] { 3, 3, -0.05f }, new[] { at.x, at.y, at.z }, new Close(0.001f));
        Host.MouseAt(new Vector3(-1, 1, 0));
        Player.Frame();
        Assert.Equal(1, button.transform.localScale.y, 4);
        // The rotation is compared as quaternion components because the same orientation can come
        // back as different Euler angles.
        Quaternion faced = eater.transform.rotation, expected = Quaternion.Euler(new Vector3(180, 0, 135));
        Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { faced.x, faced.y, faced.z, faced.w }, new Close(0.001f));

        // PlayCyp starts source 0, and PlayStopSounds stops and restarts it.
        voice.GetComponent<PlayCyp>().playCyp();
        Assert.True(voice.Playing(0));
        voice.GetComponent<PlayStopSounds>().stopSound();
        Assert.False(voice.Playing(0));
        voice.GetComponent<PlayStopSounds>().playSound();
        Assert.True(voice.Playing(0));
        // The fader's allAudioSources must equal the voice's AudioSources, in the same order.
        Assert.Equal(voice.GetComponents<AudioSource>(), fader.allAudioSources);
    }

    /// <summary>
    /// Treats two floats as equal when they differ by at most the tolerance, ends included.
    /// GetHashCode returns 0 for every value, so hashing never separates values that Equals would
    /// match.
    /// </summary>
    class Close : System.Collections.Generic.IEqualityComparer<float>
    {
        readonly float tolerance;
        public Close(float tolerance) { this.tolerance = tolerance; }
        public bool Equals(float a, float b) { return System.Math.Abs(a - b) <= tolerance; }
        public int GetHashCode(float a) { return 0; }
    }
}

// Jobs 10-12: the interactive animals (Inter) and the skating frog, levels 1 and 2 with their "R" copies.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SkatingTests
{
    // ---- job 10: interactive animals ----

    class Animals
    {
        /// <summary>
        /// Each field holds an object the tests click or check; marker stays null unless a marker
        /// name is passed in.
        /// </summary>
        public GameObject varle, clickBlock, music, antis, zuvis, antisTable, zuvisTable, marker;
        /// <summary>
        /// Every icon's TextureChange shares these two sprites; the tests read index 1 as the icon
        /// in use and index 0 as an idle one.
        /// </summary>
        public Sprite[] sprites = { new Sprite(), new Sprite() };

        public Animals(string marker)
        {
            Host.NewScene();
            // A marker, when given, exists before Inter is added; the marker tests expect it to be
            // gone once clicks open.
            if (marker != null) this.marker = Host.Make(marker);
            Host.Make("GameLogo").AddComponent<Renderer>();
            varle = Host.Make("varle", -5, -3).Sounds(2);
            varle.Anim();
            clickBlock = Host.Make("ClickBlock", 0, 0, -9);
            music = Host.Make("Music").Sounds(1);
            // Music is already playing so that the sound mode can be seen to stop it.
            music.audio.Play();
            string[] icons = { "sound", "write", "expand", "shrink" };
            for (int i = 0; i < icons.Length; i++)
            {
                // Four icons tagged Ikona sit in a row at y 4, x from -6 to -3, each with a box
                // and a TextureChange.
                GameObject icon = Host.Make(icons[i], -6 + i, 4, 0, "Ikona").Box();
                icon.AddComponent<SpriteRenderer>();
                icon.AddComponent<TextureChange>().mySprites = sprites;
            }
            Host.Make("SoundSound").Sounds(1);
            Host.Make("WriteSound").Sounds(1);
            // Each animal gets one AudioSource and a box so that clicks reach it.
            antis = Host.Make("Antis", -3, -1).Sounds(1).Box();
            zuvis = Host.Make("Zuvis", 3, -1).Sounds(1).Box();
            Transform tables = Host.Make("Lenteles", 0, 2).transform;
            // The tables reuse the animal names but are tagged Lentele and parented under
            // Lenteles; the tests reach them through the fields rather than by name.
            antisTable = Host.Make("Antis", -3, 2, 0, "Lentele", tables).Box();
            zuvisTable = Host.Make("Zuvis", 3, 2, 0, "Lentele", tables).Box();
            Inter inter = Host.Make("Inter").AddComponent<Inter>();
            inter.varle = varle;
            inter.clickBlock = clickBlock;
        }

        public void Tap(string icon) { Host.Click(Icon(icon).gameObject); }
        public Transform Icon(string name) { return GameObject.Find(name).transform; }
        public Sprite Shown(string icon) { return Icon(icon).GetComponent<SpriteRenderer>().sprite; }
        /// <summary>
        /// Looks an object up by name and checks its first AudioSource.
        /// </summary>
        public static bool Playing(string name) { return GameObject.Find(name).Playing(0); }
    }

    [Fact]
    public void InteractiveAnimalsAnswerEachModeAfterTheIntro()
    {
        var level = new Animals(null);
        // After 21.8 s the frog's Intro1 on source 1 is playing and both tables are hidden. The
        // first sound tap is ignored, and 0.2 s later the block is off.
        Player.Run(21.8f);
        Assert.False(level.antisTable.active);
        Assert.False(level.zuvisTable.active);
        Assert.Equal(new[] { "Intro1" }, level.varle.Triggers());
        Assert.True(level.varle.Playing(1));
        level.Tap("sound");
        Assert.False(Animals.Playing("SoundSound"));
        Player.Run(0.2f);
        Assert.False(level.clickBlock.active);

        // In sound mode SoundSound plays, the music stops, the frog gets Sound and the icon shows
        // sprite 1. Clicking an animal then plays its own source and stops SoundSound and the
        // other animal.
        level.Tap("sound");
        Assert.True(Animals.Playing("SoundSound"));
        Assert.False(level.music.Playing(0));
        Assert.Equal("Sound", level.varle.Triggers()[^1]);
        Assert.Same(level.sprites[1], level.Shown("sound"));
        Host.Click(level.antis);
        Assert.True(level.antis.Playing(0));
        Assert.False(Animals.Playing("SoundSound"));
        Host.Click(level.zuvis);
        Assert.True(level.zuvis.Playing(0));
        Assert.False(level.antis.Playing(0));
        // Tapping sound again turns the mode off. The icon is back to sprite 0, and a click on
        // antis neither plays it (playCount stays 1) nor stops zuvis.
        level.Tap("sound");
        Assert.Same(level.sprites[0], level.Shown("sound"));
        Host.Click(level.antis);
        Assert.Equal(1, level.antis.audio.playCount);
        Assert.True(level.zuvis.Playing(0));

        // Write mode plays WriteSound and shows only the clicked animal's table; clicking that
        // table hides it again.
        level.Tap("write");
        Assert.True(Animals.Playing("WriteSound"));
        Assert.Equal("Write", level.varle.Triggers()[^1]);
        Host.Click(level.zuvis);
        Assert.True(level.zuvisTable.active);
        Assert.False(level.antisTable.active);
        Host.Click(level.zuvisTable);
        Assert.False(level.zuvisTable.active);

        // Picking expand marks it in use and puts write back to sprite 0. One click in expand mode
        // gives a scale of 1.125, and one in shrink mode gives 0.875.
        level.Tap("expand");
        Assert.Same(level.sprites[1], level.Shown("expand"));
        Assert.Same(level.sprites[0], level.Shown("write"));
        Host.Click(level.antis);
        Assert.Equal(new Vector3(1.125f, 1.125f, 1.125f), level.antis.transform.localScale);
        level.Tap("shrink");
        Assert.Same(level.sprites[1], level.Shown("shrink"));
        Assert.Same(level.sprites[0], level.Shown("expand"));
        Host.Click(level.zuvis);
        Assert.Equal(new Vector3(0.875f, 0.875f, 0.875f), level.zuvis.transform.localScale);
    }

    // The marker left by the growing level picks the intro and when clicks open; it is used up.
    [Theory]
    [InlineData("AUGINIMASSTATE", 16)]
    [InlineData("AUGINIMASQUIT", 1)]
    public void MarkerFromTheLevelBeforePicksTheIntro(string marker, float opensAt)
    {
        var level = new Animals(marker);
        // Runs to 0.1 s before clicks open. With AUGINIMASSTATE that is 15.9 s, with Intro2 on
        // source 0; with AUGINIMASQUIT it is 0.9 s with no trigger. Source 1 is silent in both
        // cases.
        Player.Run(opensAt - 0.1f);
        Assert.True(level.clickBlock.active);
        Assert.Equal(opensAt > 1 ? new[] { "Intro2" } : new string[0], level.varle.Triggers());
        Assert.Equal(opensAt > 1, level.varle.Playing(0));
        Assert.False(level.varle.Playing(1));
        // Another 0.2 s crosses the opening time, and the marker object is destroyed by then,
        // which Unity's equality reports as false.
        Player.Run(0.2f);
        Assert.False(level.clickBlock.active);
        Assert.False(level.marker);
    }

    // ---- jobs 11 and 12: the skating frog ----

    class Skating
    {
        public GameObject varle, script, holder, skater, whistle, snail, mover, logo, leaf, lowLeaf, topLeaf, lily, finish, win, loose;
        /// <summary>
        /// copy is true for the R variants (starter type names ending in R), and two is true for
        /// level 2 (drag type names starting with Drag2). Together they pick timings, field names,
        /// trigger names and level numbers below.
        /// </summary>
        public bool copy, two;
        /// <summary>
        /// clock is the time from the end of PlayIntroAndWhistle to the deadline used by the
        /// blocked-swipe test: 24 s on level 2 and 31 s on level 1.
        /// </summary>
        public float clock;

        /// <summary>
        /// Calls the generic AddComponent&lt;T&gt; through reflection for a type known only at run
        /// time and returns it as dynamic, so each variant's fields can be set by name.
        /// </summary>
        static dynamic Add(GameObject go, Type script)
        {
            return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);
        }

        GameObject Animated(string name, float x, float y, Transform parent = null)
        {
            GameObject go = Host.Make(name, x, y, 0, null, parent);
            go.Anim();
            return go;
        }

        GameObject Leaf(Type script, float x, float y)
        {
            GameObject go = Host.Make("Lapas", x, y, 0, "Lapas").Box(1.2f, 1.2f);
            // The leaf script's mainScript is the Script object, so script must exist before any
            // Leaf call, as the constructor arranges.
            Add(go, script).mainScript = this.script;
            return go;
        }

        public Skating(Type starter, Type drag, Type skating, Type leaves)
        {
            Host.NewScene();
            copy = starter.Name.EndsWith("R");
            two = drag.Name.StartsWith("Drag2");
            clock = two ? 24 : 31;
            logo = Host.Make("GameLogo", 0, 4);
            // The logo starts fully transparent, and every ending expects alpha 1.
            logo.AddComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
            // The frog gets eight sources. The tests check 0 for the intro, 4 and 6 for the level
            // 1 and level 2 wins, 5 for the lily and 7 for the loss.
            varle = Animated("varle", -6, 3).Sounds(8);
            varle.AddComponent<Animation>();
            finish = Host.Make("FinishSound").Sounds(1);
            win = Host.Make("WinSound").Sounds(1);
            loose = Host.Make("LooseSound").Sounds(1);
            whistle = Animated("Svilpukas", 5, 2.5f).Sounds(1).Box();
            snail = Animated("sraige", -5, -4);
            mover = Animated("sraigeMover", -5, -4);
            script = Host.Make("Script");
            Add(script, drag).varle = varle;
            script.AddComponent<AudioState>();
            // The Script object starts inactive and is expected to be active only 1 s after the
            // whistle is clicked.
            script.SetActive(false);
            holder = Host.Make("CiuozikasHolder", -5, 0).Box(1, 0.5f);
            // The skater is a child of the holder, and the tests track the holder's position.
            skater = Animated("Ciuozikas", -5, 0, holder.transform);
            dynamic run = Add(holder, skating);
            run.ciuozikas = skater;
            run.varle = varle;
            run.script = script;
            // The three leaves sit on a 1.65 grid: one at the origin, one a step below it and one
            // at (-3.3, 3.3).
            leaf = Leaf(leaves, 0, 0);
            lowLeaf = Leaf(leaves, 0, -1.65f);
            topLeaf = Leaf(leaves, -3.3f, 3.3f);
            Host.Make("Win", 3, 0, 0, "Win").Box(0.5f, 1);
            Host.Make("Border", 0, 4.6f).Box(14, 1);
            lily = Host.Make("Lelija", 4, -3, 0, "Lelija").Box();
            dynamic game = Add(Host.Make("GameStarter"), starter);
            game.varle = varle;
            game.mainScript = script;
            game.ciuozikas = skater;
            game.ciuozikasHolder = holder;
            game.svilpukas = whistle;
            // Level 2 starters take the snail objects through vezlys fields and level 1 starters
            // through sraige fields; the objects are the same either way.
            if (two) { game.vezlys = snail; game.vezlysHolder = mover; }
            else { game.sraige = snail; game.sraigeMover = mover; }
        }

        // The frog's intro, the whistle coming down (the copies: at hand at once), the click on it.
        public void PlayIntroAndWhistle()
        {
            // The copies start the intro through Animation.played within 0.1 s. The others set an
            // Animator trigger within 1.1 s and keep the logo transparent.
            Player.Run(copy ? 0.1f : 1.1f);
            Assert.Equal(new[] { "Intro" }, copy ? varle.animation.played.ToArray() : varle.Triggers());
            Assert.True(varle.Playing(0));
            if (!copy)
            {
                Assert.Equal(0, logo.renderer.material.color.a);
                // The whistle comes down between 18.4 and 18.6 s on level 1 (1.1 + 17.3 + 0.2), or
                // between 17.9 and 18.1 s on level 2. On level 1 the snail is also told to Wait.
                Player.Run(two ? 16.8f : 17.3f);
                Assert.Empty(whistle.Triggers());
                Player.Run(0.2f);
                Assert.Equal(new[] { "Down" }, whistle.Triggers());
                Assert.Equal(two ? new string[0] : new[] { "Wait" }, snail.Triggers());
            }
            // A click lifts the whistle with its sound. One second later Script is active, and the
            // skater, snail and mover all get Go.
            Host.Click(whistle);
            Assert.True(whistle.Playing(0));
            Assert.Equal("Up", whistle.Triggers()[^1]);
            Assert.False(script.active);
            Player.Run(1);
            Assert.True(script.active);
            foreach (GameObject go in new[] { skater, snail, mover }) Assert.Equal("Go", go.Triggers()[^1]);
        }

        public Vector3 At(GameObject go) { return go.transform.position; }

        /// <summary>
        /// Drags the object from where it stands by (dx, dy).
        /// </summary>
        public void Swipe(GameObject go, float dx, float dy) { Host.Drag(go, At(go) + new Vector3(dx, dy, 0)); }

        // The skater waits at the leaf, going back and forth; the leaf is swiped up as it backs off.
        public void ClearPath()
        {
            // The skater must still be left of x -1.05, held before the leaf at the origin.
            Assert.True(At(holder).x < -1.05f);
            float x;
            // The first loop steps frames while the holder moves right, and the second while it
            // does not move left. The swipe therefore lands on the frame where the skater has just
            // started backing off.
            do { x = At(holder).x; Player.Frame(); } while (At(holder).x < x);
            do { x = At(holder).x; Player.Frame(); } while (At(holder).x >= x);
            Swipe(leaf, 0, 1.65f);
        }

        public void AssertEnding(bool won, int level)
        {
            // A win shows Win (Win2 on level 2), WinSound and frog source 4 (6 on level 2). A loss
            // shows Lost, LooseSound and source 7, and never the win signs. FinishSound and an
            // opaque logo come with either ending.
            Assert.Equal(won, varle.Triggers().Contains(two ? "Win2" : "Win"));
            Assert.Equal(won, win.Playing(0));
            Assert.Equal(won, varle.Playing(two ? 6 : 4));
            Assert.Equal(!won, varle.Triggers().Contains("Lost"));
            Assert.Equal(!won, loose.Playing(0));
            Assert.Equal(!won, varle.Playing(7));
            Assert.True(finish.Playing(0));
            Assert.Equal(1, logo.renderer.material.color.a);
            Assert.Equal(level, Application.loadedLevel);
        }
    }

    static void PlayToWin(Skating level)
    {
        // After 6 s the path is cleared. Each swipe then moves the leaf up one 1.65 step within 2
        // s, to (0, 1.65) and then (0, 3.3).
        Player.Run(6);
        level.ClearPath();
        Player.Run(2);
        Assert.Equal(new Vector3(0, 1.65f, 0), level.At(level.leaf));
        level.Swipe(level.leaf, 0, 1.65f);
        Player.Run(2);
        Assert.Equal(new Vector3(0, 3.3f, 0), level.At(level.leaf));
        // The win sound plays 4 s after the path is clear. After 10 more seconds the holder has
        // stopped at x 5.5 with Stahp, and level 11 or 19 is loaded.
        Player.Run(4);
        Assert.True(level.win.Playing(0));
        Player.Run(10);
        Assert.Equal(5.5f, level.At(level.holder).x);
        Assert.Equal("Stahp", level.skater.Triggers()[^1]);
        level.AssertEnding(true, level.two ? 19 : 11);
    }

    [Theory]
    [InlineData(typeof(GameStarter), typeof(Drag), typeof(CiuozikasC), typeof(LapaiColl))]
    [InlineData(typeof(GameStarterR), typeof(DragR), typeof(CiuozikasCR), typeof(LapaiCollR))]
    public void SkatingFrogLevel1RunsFromWhistleToWin(Type starter, Type drag, Type skating, Type leaves)
    {
        var level = new Skating(starter, drag, skating, leaves);
        level.PlayIntroAndWhistle();
        PlayToWin(level);
    }

    [Theory]
    [InlineData(typeof(GameStarter2), typeof(Drag2), typeof(CiuozikasC2), typeof(LapaiColl2))]
    [InlineData(typeof(GameStarter2R), typeof(Drag2R), typeof(CiuozikasC2R), typeof(LapaiColl2R))]
    public void SkatingFrogLevel2RunsWithTheLilyToWin(Type starter, Type drag, Type skating, Type leaves)
    {
        var level = new Skating(starter, drag, skating, leaves);
        level.PlayIntroAndWhistle();
        // Two clicks on the lily in a row give one Lelija trigger and one play of frog source 5;
        // after 2.5 s a third click counts again.
        Host.Click(level.lily);
        Host.Click(level.lily);
        Assert.Equal(1, level.varle.Triggers().Count(t => t == "Lelija"));
        Assert.Equal(1, level.varle.GetComponents<AudioSource>()[5].playCount);
        Player.Run(2.5f);
        Host.Click(level.lily);
        Assert.Equal(2, level.varle.Triggers().Count(t => t == "Lelija"));
        PlayToWin(level);
    }

    // Swipes into a leaf or the border go back and the next swipe is read; the skater held by a leaf
    // wins if the path is cleared early enough, else the clock's loss plays and a later win does not.
    [Theory]
    [InlineData(typeof(GameStarter), typeof(Drag), typeof(CiuozikasC), typeof(LapaiColl))]
    [InlineData(typeof(GameStarterR), typeof(DragR), typeof(CiuozikasCR), typeof(LapaiCollR))]
    [InlineData(typeof(GameStarter2), typeof(Drag2), typeof(CiuozikasC2), typeof(LapaiColl2))]
    [InlineData(typeof(GameStarter2R), typeof(Drag2R), typeof(CiuozikasC2R), typeof(LapaiColl2R))]
    public void BlockedSwipesGoBackAndOnlyTheFirstEndingPlays(Type starter, Type drag, Type skating, Type leaves)
    {
        // Each pass builds a new scene: true clears the path 10 s before the deadline, false only
        // 3 s before.
        foreach (bool won in new[] { true, false })
        {
            var level = new Skating(starter, drag, skating, leaves);
            level.PlayIntroAndWhistle();
            // end is the deadline, clock seconds after the whistle sequence finishes.
            float end = Time.time + level.clock;
            // Swiping leaf down into lowLeaf, or topLeaf up into the border, leaves both where
            // they were. The next swipe, to the left, is still read and moves topLeaf to x -4.95.
            level.Swipe(level.leaf, 0, -1.65f);
            Player.Run(0.5f);
            Assert.Equal(new Vector3(0, 0, 0), level.At(level.leaf));
            Assert.Equal(new Vector3(0, -1.65f, 0), level.At(level.lowLeaf));
            level.Swipe(level.topLeaf, 0, 1.65f);
            Player.Run(0.5f);
            Assert.Equal(new Vector3(-3.3f, 3.3f, 0), level.At(level.topLeaf));
            level.Swipe(level.topLeaf, -1.65f, 0);
            Player.Run(2);
            Assert.Equal(new Vector3(-4.95f, 3.3f, 0), level.At(level.topLeaf));
            Player.Run(end - (won ? 10 : 3) - Time.time);
            level.ClearPath();
            // Runs to 8 s past the deadline. The skater is past x 2.2 in both passes, but only the
            // early clear gives the win; the late one gives the loss and loads level 10, or 12 on
            // level 2.
            Player.Run(end + 8 - Time.time);
            Assert.True(level.At(level.holder).x > 2.2f);
            level.AssertEnding(won, won ? (level.two ? 19 : 11) : (level.two ? 12 : 10));
        }
    }
}

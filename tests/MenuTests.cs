/*
 * Drives the start-up scene, the covers screen and the level menu through simulated frames, clicks
 * and pointer moves, then checks stats, materials, animator triggers, audio and which level is
 * loaded. Each test starts from Host.NewScene, builds the objects a scene would hold through the
 * helpers and the Home class, and advances time with Player.Frame and Player.Run, so every
 * asserted value is tied to elapsed seconds. The stats objects are looked up again after loads to
 * show they outlive them, and loadedLevel reads -1 until a load happens in the current scene.
 * Scenes are global state, and the assembly turns off parallel test runs.
 */
using UnityEngine;
using Xunit;

// Jobs 1-4: start-up, the covers screen ("Home"), its tools, the level menu.
public class MenuTests
{
    // The persistent "GameStats" of the start-up scene: ten state slots, the played ones set to 1.
    static Stats NewStats(int totalPlayed, int lastPlayed, params int[] played)
    {
        Stats stats = Host.Make("GameStats").AddComponent<Stats>();
        // Ten slots, so indexes 1 to 9 match the nine covers' level numbers; NewStats(4, 7, 1, 3,
        // 7, 9) sets slots 1, 3, 7 and 9 to 1 and leaves slot 0 and the rest at zero.
        stats.states = new int[10];
        foreach (int i in played) stats.states[i] = 1;
        stats.totalPlayed = totalPlayed;
        stats.lastPlayed = lastPlayed;
        return stats;
    }

    static GameObject MainCamera()
    {
        // Reuses the camera Host.NewScene made; only when Camera.main yields nothing is a new one
        // made and tagged MainCamera, so a Home rebuilt after a load still gets a camera.
        Camera camera = Camera.main ?? Host.Make("Main Camera", 0, 0, -10, "MainCamera").AddComponent<Camera>();
        return camera.gameObject;
    }

    static GameObject Emitter(string name, bool emit, Transform parent = null)
    {
        GameObject go = Host.Make(name, parent: parent);
        // emit is set as given: rain's two children start true, while snow and the frog's emitter
        // start false, which the weather and frog checks rely on.
        go.AddComponent<ParticleEmitter>().emit = emit;
        return go;
    }

    // A level's back button: ToMain for level whichAmI.
    static ToMain LevelWithBackButton(int whichAmI)
    {
        // A camera must exist before any click, because Host.MouseAt turns world points into
        // screen points through Camera.main.
        MainCamera();
        // Placed at (8, 6) with a 2 by 1 box; Host.Click aims at the transform's position, which
        // is the box's centre.
        ToMain back = Host.Make("Back", 8, 6).Box(2, 1).AddComponent<ToMain>();
        back.whichAmI = whichAmI;
        // One frame passes before the caller clicks, so the button has had a frame of its own
        // first.
        Player.Frame();
        return back;
    }

    // The covers screen as its scene holds it: the zooming camera with its music, nine covers in a grid,
    // the frog, the tools, Next and Temp.
    class Home
    {
        public Camera camera;
        public GameObject covers, borders, dropDown1, dropDown2, levelNote, frog, lapas, emiter, sun, next, temp, rain, snow;
        public ToolController tools;
        /// <summary>
        /// Tests compare these with Assert.Same, so covers must hold these exact instances: on for
        /// played levels, off for the rest.
        /// </summary>
        public Material on = new Material("ON"), off = new Material("OFF");
        /// <summary>
        /// Indexes follow the tool order wired below: 0 say, 1 write, 2 scale up, 3 scale down.
        /// </summary>
        public Texture2D[] cursors = { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };

        /// <summary>
        /// Covers are numbered from 1; Cover(3) is child 2, the object named "3".
        /// </summary>
        public GameObject Cover(int i) { return covers.transform.GetChild(i - 1).gameObject; }
        /// <summary>
        /// Tools are found by name because each tool object is named after its own toolName.
        /// </summary>
        public GameObject Tool(string name) { return GameObject.Find(name); }

        public Home()
        {
            // The camera's single audio source is the music the zoom test expects to start
            // playing.
            GameObject cam = MainCamera().Sounds(1);
            camera = cam.GetComponent<Camera>();
            // 7.6 is the zoomed-out size the camera must come back to after zooming out of a
            // level.
            camera.orthographicSize = 7.6f;
            cam.AddComponent<CamZoomer>();
            tools = Host.Make("ToolController").AddComponent<ToolController>();
            frog = Host.Make("varle", -8.5f, 0).Box(1.5f, 1.5f).Sounds(1);
            frog.Anim();
            frog.AddComponent<FrogMover>();
            lapas = Host.Make("Lapas", -8.5f, -1);
            lapas.Anim();
            emiter = Emitter("Emiter", false);
            // FrogStates gets Lapas and Emiter here, the two objects a plain frog click is
            // expected to set off.
            FrogStates states = frog.AddComponent<FrogStates>();
            states.Lapas = lapas;
            states.Emiter = emiter;

            covers = Host.Make("Covers");
            for (int i = 1; i <= 9; i++)
            {
                // Three per row, left to right then down: x = -5 + 5 * ((i - 1) % 3), y = 3 - 3 *
                // ((i - 1) / 3). Cover 3 lands at (5, 3) and cover 4 at (-5, 0).
                GameObject cover = Host.Make(i.ToString(), -5 + 5 * ((i - 1) % 3), 3 - 3 * ((i - 1) / 3), 0, parent: covers.transform).Box(4, 2.5f);
                // Every cover starts with the off material; only the scene's own scripts switch
                // played ones to on.
                cover.AddComponent<Renderer>().material = off;
                CoversClick click = cover.AddComponent<CoversClick>();
                click.CoversController = covers;
                click.mainCamera = cam;
                click.varle = frog;
                click.MaterialOFF = off;
                click.MaterialON = on;
            }
            borders = Host.Make("Borders", 0, 0, 1);
            GameObject borders2 = Host.Make("Borders2", 0, 0, 1);
            dropDown1 = Host.Make("DropDown1", 0, 7);
            dropDown2 = Host.Make("DropDown2", 0, 7);
            // Borders2 and both drop-downs start hidden; DropDown1 is expected once all nine
            // levels are played, and DropDown2 after Next.
            borders2.active = dropDown1.active = dropDown2.active = false;
            levelNote = Host.Make("LevelNote");
            levelNote.AddComponent<GUIText>();
            // CoversControll receives DropDown1 but neither DropDown2 nor Borders2, which only
            // Next holds.
            CoversControll control = covers.AddComponent<CoversControll>();
            control.Borders = borders;
            control.DropDown1 = dropDown1;
            control.LevelNote = levelNote;
            control.Lapas = lapas;
            control.Emiter = emiter;

            string[] names = { "sayTool", "writeTool", "scaleUpTool", "scaleDownTool" };
            for (int i = 0; i < 4; i++)
            {
                // The tools sit in a row at y -6.5 with x -3, -1, 1 and 3.
                ToolClick tool = Host.Make(names[i], -3 + 2 * i, -6.5f).Box(1.5f, 1.5f).AddComponent<ToolClick>();
                tool.toolName = names[i];
                tool.cursorTextureSay = cursors[0];
                tool.cursorTextureWrite = cursors[1];
                tool.cursorTextureScaleUp = cursors[2];
                tool.cursorTextureScaleDown = cursors[3];
            }
            // The sun has EnlargeObject, so the scale tools can be tried on it as well as on the
            // frog.
            sun = Host.Make("Saule", -8.5f, 5).Box(1.5f, 1.5f);
            sun.AddComponent<EnlargeObject>();

            rain = Host.Make("Lietus");
            snow = Emitter("Sniegas", false);
            // The assignment inside the call keeps both the object, for clicks, and its Temp
            // component, for wiring.
            Temp weather = (temp = Host.Make("Temp", 8.5f, -6).Box(1.5f, 1.5f)).AddComponent<Temp>();
            weather.snow = snow;
            weather.rain = rain;
            weather.rainP1 = Emitter("RainP1", true, rain.transform);
            weather.rainP2 = Emitter("RainP2", true, rain.transform);
            // Deactivated only after its two emitters are made under it, so they keep emit true
            // while the parent is hidden.
            rain.active = false;
            Next nextLevel = (next = Host.Make("Next", 8.5f, 6).Box(1.5f, 1.5f)).AddComponent<Next>();
            nextLevel.dropdown1 = dropDown1;
            nextLevel.dropdown2 = dropDown2;
            nextLevel.borders1 = borders;
            nextLevel.borders2 = borders2;
            nextLevel.snow = snow;
            nextLevel.rain = rain;
            nextLevel.LevelNotice = levelNote;
        }
    }

    [Fact]
    public void StartUpResetsStatsAndOpensHomeKeepingThem()
    {
        Host.NewScene();
        // Non-zero counts and four played slots, so the zeroing done at start-up is visible.
        Stats stats = NewStats(4, 7, 1, 3, 7, 9);
        GameObject starter = Host.Make("Starter");
        starter.AddComponent<Starter>();
        Player.Frame();
        Assert.Equal(0, stats.totalPlayed);
        Assert.Equal(0, stats.lastPlayed);
        Assert.Equal(new int[10], stats.states);
        Assert.Equal("Home", Application.loadedLevelName);
        // Unity objects convert to false once destroyed, so this checks that Starter's object has
        // been removed.
        Assert.False(starter);
        Assert.Same(stats.gameObject, GameObject.Find("GameStats"));
    }

    [Fact]
    public void CoverOpensItsLevelAndTheBackButtonZoomsOutOfIt()
    {
        Host.NewScene();
        Stats stats = NewStats(0, 0);
        Home home = new Home();
        Player.Frame();
        // The fade object exists after the first frame; its alpha starts near 1 and reaches 0
        // within 0.3 s.
        Material fade = GameObject.Find("iTween Camera Fade").renderer.material;
        Assert.Equal(1, fade.color.a, 2);
        Player.Run(0.3f);
        Assert.Equal(0, fade.color.a);
        // The music is still silent at 0.3 s and playing by 0.5 s.
        Assert.False(home.camera.gameObject.Playing(0));
        Player.Run(0.2f);
        Assert.True(home.camera.gameObject.Playing(0));

        // Cover 3 is at (5, 3); at 0.48 s the camera sits between the origin and that point with a
        // size between 4 and 6.5, and the level loads only after the full second.
        Host.Click(home.Cover(3));
        Player.Run(0.48f);
        Vector3 halfway = home.camera.transform.position;
        Assert.InRange(halfway.x, 1, 4);
        Assert.InRange(halfway.y, 0.5f, 2.5f);
        Assert.InRange(home.camera.orthographicSize, 4, 6.5f);
        Assert.Equal(-1, Application.loadedLevel);
        Player.Run(0.52f);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Same(stats.gameObject, GameObject.Find("GameStats"));

        // Leaving level 3 for the first time marks slot 3, raises totalPlayed to 1 and sets
        // lastPlayed to 3, before the half-second wait for Home.
        Host.Click(LevelWithBackButton(3).gameObject);
        Assert.Equal(1, stats.states[3]);
        Assert.Equal(1, stats.totalPlayed);
        Assert.Equal(3, stats.lastPlayed);
        Player.Run(0.5f);
        Assert.Equal("Home", Application.loadedLevelName);

        // The rebuilt Home starts zoomed in on cover 3, at (5, 3) with size 2.5, and returns to
        // (0, 0, -10) and 7.6 within one second.
        home = new Home();
        Player.Frame();
        Assert.Equal(5, home.camera.transform.position.x, 2);
        Assert.Equal(3, home.camera.transform.position.y, 2);
        Assert.Equal(2.5f, home.camera.orthographicSize, 2);
        Player.Run(1);
        Assert.Equal(new Vector3(0, 0, -10), home.camera.transform.position);
        Assert.Equal(7.6f, home.camera.orthographicSize);
        // Only the level played so far shows on; Covers stays active since not every level is
        // done.
        Assert.Same(home.on, home.Cover(3).renderer.material);
        Assert.Same(home.off, home.Cover(4).renderer.material);
        Assert.True(home.covers.active);
    }

    [Fact]
    public void ReplayCountsOnceAndTheNinthLevelEndsTheRound()
    {
        Host.NewScene();
        // Eight played with level 3 missing: leaving level 2 again keeps totalPlayed at 8 but sets
        // lastPlayed to 2, while leaving level 3 raises totalPlayed to 9.
        Stats stats = NewStats(8, 4, 1, 2, 4, 5, 6, 7, 8, 9);
        Host.Click(LevelWithBackButton(2).gameObject);
        Assert.Equal(8, stats.totalPlayed);
        Assert.Equal(2, stats.lastPlayed);
        Player.Run(0.5f);
        Host.Click(LevelWithBackButton(3).gameObject);
        Assert.Equal(9, stats.totalPlayed);
        Player.Run(0.5f);

        Home home = new Home();
        Player.Frame();
        // With all nine played every cover shows on, the covers and borders hide, and DropDown1
        // appears with its note.
        for (int i = 1; i <= 9; i++) Assert.Same(home.on, home.Cover(i).renderer.material);
        Assert.False(home.covers.active);
        Assert.False(home.borders.active);
        Assert.True(home.dropDown1.active);
        Assert.Equal("2 Lygis", home.levelNote.guiText.text);

        // Next swaps DropDown1 for DropDown2, changes the note, turns the rain on and hides
        // itself.
        Host.Click(home.next);
        Assert.False(home.dropDown1.active);
        Assert.True(home.dropDown2.active);
        Assert.Equal("Interaktyvus lygis", home.levelNote.guiText.text);
        Assert.True(home.rain.active);
        Assert.False(home.next.active);
    }

    [Fact]
    public void ToolsSetTheCursorAndChangeWhatIsClicked()
    {
        Host.NewScene();
        NewStats(0, 0);
        Home home = new Home();
        Player.Frame();
        // Clicking a tool selects it and sets its cursor; clicking the same tool again clears
        // both, to "none" and a null cursor.
        Host.Click(home.Tool("sayTool"));
        Assert.Equal("sayTool", home.tools.tool);
        Assert.Same(home.cursors[0], Cursor.texture);
        Host.Click(home.frog);
        Assert.True(home.frog.Playing(0));
        Host.Click(home.Tool("sayTool"));
        Assert.Equal("none", home.tools.tool);
        Assert.Null(Cursor.texture);
        // With no tool, a frog click fires PlayJump on the frog, Play on Lapas and one emit on the
        // emitter.
        Host.Click(home.frog);
        Assert.Equal(new[] { "PlayJump" }, home.frog.Triggers());
        Assert.Equal(new[] { "Play" }, home.lapas.Triggers());
        Assert.Equal(1, home.emiter.particleEmitter.emitCount);

        Host.Click(home.Tool("scaleUpTool"));
        Assert.Same(home.cursors[2], Cursor.texture);
        // The asserted values fit steps of 0.1 on every axis: the sun goes to 1.1 and, after two
        // scale-down clicks, to 0.9; the frog goes to 1.1 and back to 1. A factor of 0.9 per click
        // would give 0.891 instead.
        Host.Click(home.sun);
        Host.Click(home.frog);
        Assert.Equal(1.1f, home.sun.transform.localScale.y, 4);
        Assert.Equal(1.1f, home.frog.transform.localScale.x, 4);
        Host.Click(home.Tool("scaleDownTool"));
        Assert.Same(home.cursors[3], Cursor.texture);
        Host.Click(home.sun);
        Host.Click(home.sun);
        Host.Click(home.frog);
        Assert.Equal(0.9f, home.sun.transform.localScale.z, 4);
        Assert.Equal(1, home.frog.transform.localScale.x, 4);

        // The first Temp click starts snow with the first rain emitter off; the second stops snow
        // with the second rain emitter on.
        Host.Click(home.temp);
        Assert.True(home.snow.particleEmitter.emit);
        Assert.False(home.rain.transform.GetChild(0).gameObject.particleEmitter.emit);
        Host.Click(home.temp);
        Assert.False(home.snow.particleEmitter.emit);
        Assert.True(home.rain.transform.GetChild(1).gameObject.particleEmitter.emit);

        // Next also drops the selected tool and its cursor, besides the level switch seen in the
        // replay test.
        Host.Click(home.next);
        Assert.Equal("none", home.tools.tool);
        Assert.Null(Cursor.texture);
        Assert.False(home.covers.active);
        Assert.False(home.dropDown1.active);
        Assert.True(home.dropDown2.active);
        Assert.Equal("Interaktyvus lygis", home.levelNote.guiText.text);
        Assert.True(home.rain.active);
        Assert.False(home.next.active);
    }

    // The level menu: the logo, the click block, the frog and GAMESTATS with the played levels.
    static (GameObject logo, GameObject block, GameObject frog, GameStats stats) Menu(params int[] played)
    {
        Host.NewScene();
        // gamesPlayed is indexed from 0, so level n is slot n - 1.
        GameStats stats = Host.Make("GAMESTATS").AddComponent<GameStats>();
        foreach (int level in played) stats.gamesPlayed[level - 1] = 1;
        GameObject logo = Host.Make("GameLogo", 0, 4);
        logo.AddComponent<Renderer>();
        GameObject frog = Host.Make("varle", -6, -3).Sounds(1);
        frog.Anim();
        // The block's 30 by 20 box sits at z -5, between the camera at -10 and the objects at 0.
        return (logo, Host.Make("ClickBlock", 0, 0, -5).Box(30, 20), frog, stats);
    }

    static float Alpha(GameObject go) { return go.renderer.material.color.a; }

    [Fact]
    public void MenuCoverShowsItsStateAndLoadsItsLevel()
    {
        var (logo, block, frog, stats) = Menu(2);
        // Indexes used by the assertions: 0 normal, 1 hover, 2 played.
        Material[] looks = { new Material("normal"), new Material("hover"), new Material("played") };
        GameObject[] covers = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            covers[i] = Host.Make("Cover", -3 + 6 * i, 0).Box(3, 3);
            covers[i].AddComponent<Renderer>();
            CoversNew cover = covers[i].AddComponent<CoversNew>();
            // Covers for levels 2 and 5 at x -3 and 3; level 2 is marked played by Menu(2).
            cover.levelNr = 2 + 3 * i;
            cover.myMaterials = looks;
            cover.clickBlock = block;
        }
        Pradzia2 start = Host.Make("Script").AddComponent<Pradzia2>();
        start.varle = frog;
        start.logas = logo;
        start.clickBlock = block;
        Player.Frame();
        // The played look is set in the first frame; the logo has faded to 0 by 1.9 s, and by 2 s
        // the block lifts and the frog's Intro starts.
        Assert.Same(looks[2], covers[0].renderer.material);
        Player.Run(1.9f);
        Assert.Equal(0, Alpha(logo));
        Assert.True(block.active);
        Assert.Empty(frog.Triggers());
        Player.Run(0.1f);
        Assert.False(block.active);
        Assert.Equal(new[] { "Intro" }, frog.Triggers());
        Assert.True(frog.Playing(0));

        // Hovering shows the hover look; moving away restores the cover's own look, played for
        // cover 0 and normal for cover 1.
        Host.MouseAt(covers[0].transform.position);
        Player.Frame();
        Assert.Same(looks[1], covers[0].renderer.material);
        Host.MouseAt(covers[1].transform.position);
        Player.Frame();
        Assert.Same(looks[2], covers[0].renderer.material);
        Assert.Same(looks[1], covers[1].renderer.material);
        Host.MouseAt(new Vector3(0, -5, 0));
        Player.Frame();
        Assert.Same(looks[0], covers[1].renderer.material);

        // Clicking level 5 raises the block, records slot 4, fades the logo back in over 0.5 s and
        // loads level 5 a second after the click.
        Host.Click(covers[1]);
        Assert.True(block.active);
        Assert.Equal(1, stats.gamesPlayed[4]);
        Player.Run(0.5f);
        Assert.InRange(Alpha(logo), 0.9f, 1);
        Assert.Equal(-1, Application.loadedLevel);
        Player.Run(0.5f);
        Assert.Equal(5, Application.loadedLevel);
        Assert.Same(stats.gameObject, GameObject.Find("GAMESTATS"));
    }

    [Fact]
    public void MenuStartPlaysTheIntroOrSkipsWhenAllArePlayed()
    {
        var (logo, block, frog, _) = Menu();
        // Pradzia's timeline: the logo is at 1 at 5 s and nearly gone by 5.5 s, Intro fires by 6.1
        // s, and the block stays up until between 38.9 and 39.1 s.
        Pradzia start = Host.Make("Script").AddComponent<Pradzia>();
        start.varle = frog;
        start.logas = logo;
        Player.Run(5);
        Assert.Equal(1, Alpha(logo));
        Player.Run(0.5f);
        Assert.InRange(Alpha(logo), 0, 0.1f);
        Assert.Empty(frog.Triggers());
        Player.Run(0.6f);
        Assert.Equal(new[] { "Intro" }, frog.Triggers());
        Assert.True(frog.Playing(0));
        Player.Run(32.8f);
        Assert.True(block.active);
        Player.Run(0.2f);
        Assert.False(block.active);

        (logo, block, frog, _) = Menu(1, 2, 3, 4, 5, 6, 7, 8, 9);
        Host.Make("Script").AddComponent<Pradzia2>().clickBlock = block;
        Player.Frame();
        Assert.Equal(18, Application.loadedLevel);
    }

    // A menu button clicked; it loads its level at once or after its two-second fade.
    static void ButtonLoads<T>(int level, float after) where T : Component, new()
    {
        var (_, block, _, stats) = Menu();
        // DontDestroyOnLoad is given the component and applies to the object that holds it.
        Object.DontDestroyOnLoad(stats); // kept since an earlier load, as CoversNew keeps it
        block.active = false; // clicks open, as after the intro
        Host.Make("AUGINIMASQUIT");
        GameObject button = Host.Make("Button").Box();
        button.AddComponent<T>();
        Player.Frame();
        Host.Click(button);
        // A delayed button must not load 0.1 s early and must load at the stated time; an
        // immediate one loads within the click's own frames.
        if (after > 0)
        {
            Player.Run(after - 0.1f);
            Assert.Equal(-1, Application.loadedLevel);
            Player.Run(0.1f);
        }
        Assert.Equal(level, Application.loadedLevel);
    }

    [Fact]
    public void MenuButtonsLoadTheirLevels()
    {
        // Expected: EXITBTN 19 after 2 s; ILoad 18, AuginimasLoad and uzauginkLauncher 13 at once;
        // AQUIT 18 after 2 s; FromStartBtn 0 after 2 s. EXITBTN removes AUGINIMASQUIT and keeps
        // GAMESTATS, AQUIT keeps AUGINIMASQUIT, FromStartBtn removes GAMESTATS.
        ButtonLoads<EXITBTN>(19, 2);
        Assert.True(GameObject.Find("GAMESTATS"));
        Assert.False(GameObject.Find("AUGINIMASQUIT"));
        ButtonLoads<ILoad>(18, 0);
        ButtonLoads<AuginimasLoad>(13, 0);
        ButtonLoads<uzauginkLauncher>(13, 0);
        ButtonLoads<AQUIT>(18, 2);
        Assert.True(GameObject.Find("AUGINIMASQUIT"));
        ButtonLoads<FromStartBtn>(0, 2);
        Assert.False(GameObject.Find("GAMESTATS"));
    }
}

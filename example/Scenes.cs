// The engine's part that Unity's scene files play: builds, in code, the objects of the scene that
// Application.loadedLevelName names, with the game's scripts on them wired as their code expects.
// Prefabs are kept as inactive objects; art and sounds are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code after a load. Frame runs Engine.Frame and, when Application.loads has
/// moved on, calls Build, which picks a layout by the loaded name. The builders share small helpers
/// (Make, Prefab, Ui, Box, Label, Image, Button). Everything they create is a root or a child of
/// one, so the next load removes it unless a script marks it kept.
/// </summary>
public static class Scenes
{
    /// <summary>Loads a scene as Application.LoadLevel does and builds its objects.</summary>
    public static void Load(string name)
    {
        // LoadLevel only records the name as pending. The old objects go and loadedLevelName
        // changes at the end of the Engine.Frame that the next call runs, and that call then
        // builds the scene.
        Application.LoadLevel(name);
        Frame();
    }

    /// <summary>
    /// Runs one frame; when the frame loaded a scene, builds it anew and runs its first frame, so
    /// that its objects have started before a player's input reaches them.
    /// </summary>
    public static void Frame()
    {
        // The counter is compared after the frame, so a load asked for by any script during that
        // frame, not only by Load, also triggers a rebuild.
        int loads = Application.loads;
        Engine.Frame();
        if (Application.loads != loads)
        {
            // Build runs after the frame has removed the old unkept roots, so the new objects
            // never share GameObject.all with them.
            Build();
            // Start is only called at the beginning of Engine.Frame. Without this second frame the
            // first typed command would reach behaviours whose Start had not run. This frame also
            // advances Time.now by one deltaTime.
            Engine.Frame();
        }
    }

    public static void Build()
    {
        string name = Application.loadedLevelName;
        // Any other name builds nothing: "0" or "41" leave an empty scene, while "05" parses to 5
        // and gets the level layout.
        if (name == "MainMenu") MainMenu();
        else if (name == "FinalScene") FinalScene();
        else if (int.TryParse(name, out int n) && n >= 1 && n <= 40) Level();
    }

    public static void MainMenu()
    {
        Camera();
        Transform canvas = Canvas();
        GameObject start = Button("Start", canvas);
        GameObject quit = Button("Quit", canvas);
        GameObject gameName = Make("GameName", null, 0, 3);
        gameName.AddComponent<SpriteRenderer>();
        // The menu player is tagged "Player", so FindGameObjectWithTag("Player") finds it.
        GameObject player = Make("Player", null, -6, -2, "Player");
        player.AddComponent<SpriteRenderer>();
        AnimatedPlayer(player);
        player.AddComponent<MainMenuPlayerAnim>();
        Make("AdObject").AddComponent<AdmobAd>();
        Make("Intro").AddComponent<Intro>();
        GameObject menuLight = Make("MenuLight", null, 0, 2);
        menuLight.AddComponent<Light>().intensity = 8;
        MainMenuLights pulse = menuLight.AddComponent<MainMenuLights>();
        pulse.delayTime = 1;
        pulse.changeAmount = 0.1f;
        Make("GUI_Cam").AddComponent<GUI_CamScript>();

        // Both menus are inactive prefabs. Their components' Awake waits until they are activated,
        // and GameObject.Find and the host's Print skip them until then.
        GameObject levelMenu = LevelSelectMenuPrefab();
        GameObject stageMenu = StageSelectMenuPrefab();
        // Each menu's LevelAndStageSelectButtons is given the other menu, which is why both
        // prefabs are built before either field is set.
        stageMenu.GetComponent<LevelAndStageSelectButtons>().levelSelectMenu = levelMenu;
        levelMenu.GetComponent<LevelAndStageSelectButtons>().stageSelectMenu = stageMenu;
        GameObject offer = Prefab("WatchVideoOffer");
        // The offer's only text sits on a child, so it stays hidden while the offer prefab is
        // inactive.
        Label("OfferText", offer.transform, "Watch a video to open this world.");

        // Buttons is an active object holding references to the three prefabs, the Start and Quit
        // buttons and the title object.
        Buttons buttons = Make("Buttons").AddComponent<Buttons>();
        buttons.stageSelectMenu = stageMenu;
        buttons.levelSelectMenu = levelMenu;
        buttons.WatchVideoOffer = offer;
        buttons.mainNewGameButton = start;
        buttons.mainQuitGameButton = quit;
        buttons.gameNameText = gameName;
    }

    /// <summary>Worlds Forest, Void, Night and Pain, and the touch colliders of the older menu.</summary>
    static GameObject StageSelectMenuPrefab()
    {
        GameObject menu = Prefab("StageSelectMenu");
        Label("StarCount", menu.transform, ":0");
        string[] worlds = { "Forest", "Void", "Night", "Pain" };
        for (int i = 0; i < 4; i++)
        {
            // Worlds sit in a row at y 1 and x = -4.5 + 3i: -4.5, -1.5, 1.5 and 4.5 for Forest,
            // Void, Night and Pain.
            Transform world = Ui(worlds[i], menu.transform, -4.5f + 3 * i, 1);
            // Only Passed starts enabled; Locked, OpenLock and Star start disabled.
            Image("Passed", world, true);
            Image("Locked", world, false);
            Image("OpenLock", world, false);
            Image("Star", world, false);
            // RequiredStar reads 0, 25, 50 and 75 for the four worlds. Both labels start disabled,
            // so Print leaves them out until a script enables them.
            Label("RequiredStar", world, (25 * i).ToString()).enabled = false;
            Label("StaticRequiredText", world, "stars needed").enabled = false;
        }
        // TheForest is a collider below the Forest column at y -1, and StageSelectCancel sits at
        // the bottom right.
        Box("TheForest", menu.transform, -4.5f, -1, 2, 1);
        Box("StageSelectCancel", menu.transform, 4.5f, -3, 2, 1);
        menu.AddComponent<LevelAndStageSelectButtons>();
        menu.AddComponent<StageSelectMenu>();
        return menu;
    }

    /// <summary>Children 0-9 are levels "1".."10" (completed mark, Passed, collider), 10-19 their not-completed marks.</summary>
    static GameObject LevelSelectMenuPrefab()
    {
        GameObject menu = Prefab("LevelSelectMenu");
        menu.tag = "LevelSelectMenusu";
        for (int i = 0; i < 10; i++)
        {
            // The levels form a grid of two rows of five. Column i % 5 gives x from -4 to 4 in
            // steps of 2, and row i / 5 gives y 1.5 or -0.5, so level 7 (i = 6) sits at (-2,
            // -0.5). Each box is 1.5 square, and its own sprite renderer starts disabled.
            GameObject level = Box((i + 1).ToString(), menu.transform, -4 + 2 * (i % 5), 1.5f - 2 * (i / 5), 1.5f, 1.5f);
            level.AddComponent<SpriteRenderer>().enabled = false;
            Image("Passed", level.transform, true);
        }
        for (int i = 0; i < 10; i++)
        {
            // The NotCompleted marks take the same grid positions. They are created after all ten
            // levels, so their child indices are 10 to 19, and LevelSelectCancel then comes at
            // index 20.
            Make("NotCompleted" + (i + 1), menu.transform, -4 + 2 * (i % 5), 1.5f - 2 * (i / 5)).AddComponent<SpriteRenderer>();
        }
        Box("LevelSelectCancel", menu.transform, 4.5f, -3, 2, 1);
        // This flag is the only setup difference between this menu's LevelAndStageSelectButtons
        // and the stage menu's.
        menu.AddComponent<LevelAndStageSelectButtons>().isLevelSelectButtons = true;
        return menu;
    }

    /// <summary>One layout for every scene "1".."40".</summary>
    public static void Level()
    {
        GameObject cam = Camera();
        // Make places both backgrounds at z 0. Their z is then set to 1 and 2, and Parallaxing
        // gets them in that order.
        GameObject[] backgrounds = { Make("Background_1", null, 0, 0), Make("Background_2", null, 0, 0) };
        backgrounds[0].transform.position = new Vector3(0, 0, 1);
        backgrounds[1].transform.position = new Vector3(0, 0, 2);
        Parallaxing parallax = cam.AddComponent<Parallaxing>();
        parallax.backgrounds = new[] { backgrounds[0].transform, backgrounds[1].transform };

        Transform canvas = Canvas();
        // Score starts reading ": 2" and is handed to LightcountScript below.
        Text score = Label("Score", canvas, ": 2");
        Button("Left", canvas);
        Button("Right", canvas);
        // The touch buttons, on the screen's bottom row: Sol (x 100), Sag (700), Jump (1000), Fire (1180).
        GameObject jump = TouchButton("Jump", canvas, 4.5f);
        TouchButton("Fire", canvas, 6.75f);
        GameObject sol = TouchButton("Sol", canvas, -6.75f);
        GameObject sag = TouchButton("Sag", canvas, 0.75f);

        // The fireball is an inactive prefab tagged "Fire". The same object goes to both
        // CharacterControl and PlayerControlButtons, so any clone either makes starts from these
        // components, with speed 1.
        GameObject fireball = Prefab("Fireball");
        fireball.tag = "Fire";
        fireball.AddComponent<Collider2D>();
        fireball.AddComponent<Rigidbody2D>();
        fireball.AddComponent<SpriteRenderer>();
        fireball.AddComponent<FireBehaviourScript>().speed = 1;
        fireball.AddComponent<DestroyProjectile>();

        // The player is a 1 x 1 box at (0, -2). Its bottom edge at y -2.5 meets the top of the
        // ground, a box of height 1 centred at y -3.
        GameObject player = Box("Player", null, 0, -2, 1, 1);
        player.tag = "Player";
        // The player is on layer 9, ground and wall are on layer 8, and monsters are on layer 11.
        player.layer = 9;
        player.AddComponent<Rigidbody2D>();
        Make("art", player.transform, 0, 0).AddComponent<SpriteRenderer>();
        // Six marker children have no components of their own and sit 0.1 outside the 1 x 1 box:
        // the two ground markers at y -0.6 below it, the side markers at x ±0.6.
        Make("tag_ground_1", player.transform, -0.3f, -0.6f);
        Make("tag_ground_2", player.transform, 0.3f, -0.6f);
        Make("tag_rightSideTop", player.transform, 0.6f, 0.4f);
        Make("tag_rightSideBottom", player.transform, 0.6f, -0.4f);
        Make("tag_leftSideTop", player.transform, -0.6f, 0.4f);
        Make("tag_leftSideBottom", player.transform, -0.6f, -0.4f);
        AnimatedPlayer(player);
        LightcountScript lights = player.AddComponent<LightcountScript>();
        lights.score = score;
        lights.style = new GUIStyle();
        // The death menu is an inactive prefab, whose DeathText child shows only once the menu is
        // activated.
        lights.deathMenu = Prefab("DeathMenu");
        Label("DeathText", lights.deathMenu.transform, "Out of light");
        CharacterControl control = player.AddComponent<CharacterControl>();
        control.FireObject = fireball;
        // 1 << 8 is 256, a mask holding only layer 8, the layer of Ground and Wall; Rock's
        // rockMask uses the same value.
        control.playerMask = 1 << 8;
        player.AddComponent<PlayerDamaged>();
        PlayerControlButtons touchButtons = player.AddComponent<PlayerControlButtons>();
        touchButtons.Fire = fireball;
        touchButtons.yon = "sag";
        touchButtons.solTus = sol;
        touchButtons.sagTus = sag;
        touchButtons.jumpTus = jump;
        // These sprites are blank objects told apart only by name.
        touchButtons.sol = new Sprite { name = "sol" };
        touchButtons.sag = new Sprite { name = "sag" };
        touchButtons.jump = new Sprite { name = "jump" };
        touchButtons.solPressed = new Sprite { name = "solPressed" };
        touchButtons.sagPressed = new Sprite { name = "sagPressed" };
        touchButtons.jumpPressed = new Sprite { name = "jumpPressed" };
        player.AddComponent<PlayerControlTouchScreen>();
        // The camera follows the player, with the canvas in front of it as a screen-space canvas.
        cam.transform.parent = player.transform;
        canvas.parent = cam.transform;

        Box("Ground", null, 0, -3, 40, 1).layer = 8;
        Box("Wall", null, -8, 0, 1, 10).layer = 8;
        // Two Sun boxes one unit apart at x 3 and 4, both tagged "Sun", stand on the player's row.
        Box("Sun", null, 3, -2, 1, 1).tag = "Sun";
        Box("Sun", null, 4, -2, 1, 1).tag = "Sun";

        FinishPortalScript portal = Box("FinishPortal", null, 7, -2, 1, 2).AddComponent<FinishPortalScript>();
        portal.yellowStar = new Sprite { name = "yellowStar" };
        portal.oneStarTime = 60;
        portal.oneStarLight = 1;
        portal.twoStarTime = 30;
        portal.twoStarLight = 2;
        // Both result screens are inactive prefabs with labels of the same names, ElapsedTimeText
        // and LightsCollectedText, which start empty. Only the finish screen has Star_1 to Star_3.
        portal.levelFinishScreen = Prefab("LevelFinishScreen");
        Image("Star_1", portal.levelFinishScreen.transform, true);
        Image("Star_2", portal.levelFinishScreen.transform, true);
        Image("Star_3", portal.levelFinishScreen.transform, true);
        Label("ElapsedTimeText", portal.levelFinishScreen.transform, "");
        Label("LightsCollectedText", portal.levelFinishScreen.transform, "");
        portal.levelFailScreen = Prefab("LevelFailScreen");
        Label("ElapsedTimeText", portal.levelFailScreen.transform, "");
        Label("LightsCollectedText", portal.levelFailScreen.transform, "");

        // Monsters stand at x -3, -1, 1, 2 and 5 on the player's row, one script each. All but
        // Monster_1 get walkSpeed 1 and walkingDistance 1.
        MonsterWalk walker = Monster("Monster", -3).AddComponent<MonsterWalk>();
        walker.walkSpeed = 1;
        walker.walkingDistance = 1;
        Monster("Monster_1", -1).AddComponent<Monster_1Script>().targetValue = 2;
        Monster_2Script monster2 = Monster("Monster_2", 1).AddComponent<Monster_2Script>();
        monster2.walkSpeed = 1;
        monster2.walkingDistance = 1;
        Monster_3Script monster3 = Monster("Monster_3", 2).AddComponent<Monster_3Script>();
        monster3.walkSpeed = 1;
        monster3.walkingDistance = 1;
        Monster_4Script monster4 = Monster("Monster_4", 5).AddComponent<Monster_4Script>();
        monster4.walkSpeed = 1;
        monster4.walkingDistance = 1;

        // Unlike the fireball, drip and lava, the cannon ball is an active scene object, not a
        // prefab.
        GameObject cannonBall = Box("CannonBall", null, 5, 1, 0.5f, 0.5f);
        cannonBall.AddComponent<SpriteRenderer>();
        cannonBall.AddComponent<CannonBallBehaviour>();

        // Damla is an inactive prefab handed to the dropper along with a dropSpan of 2; the
        // dropper itself has no collider.
        GameObject drip = Prefab("Damla");
        drip.AddComponent<Collider2D>();
        drip.AddComponent<Rigidbody2D>();
        drip.AddComponent<DamlaScript>();
        GameObject dripper = Make("DamlaBirakan", null, -2, 4);
        dripper.AddComponent<Animator>();
        DamlaBirakanScript dripping = dripper.AddComponent<DamlaBirakanScript>();
        dripping.dropSpan = 2;
        dripping.damla = drip;

        GameObject lava = Prefab("Lava");
        lava.AddComponent<Collider2D>();
        lava.AddComponent<LavaDamageScript>();
        GameObject lavaSea = Make("LavDenizi", null, 4, -3);
        lavaSea.AddComponent<Animator>();
        LavDeniziScript lavaSpout = lavaSea.AddComponent<LavDeniziScript>();
        lavaSpout.fireSpan = 2;
        lavaSpout.fireDistance = 2;
        lavaSpout.lava = lava;

        // The rock and RockGround are children of RockHolder, at local (0, 0) and (0, -3.2).
        // TasDurdur is a separate box at y 0.5, the same as the holder's.
        GameObject rockHolder = Make("RockHolder", null, -5, 0.5f);
        GameObject rock = Box("Rock", rockHolder.transform, 0, 0, 1, 1);
        rock.AddComponent<Animator>();
        Rock rolling = rock.AddComponent<Rock>();
        rolling.animSpeed = 1;
        rolling.moveSpeed = 1;
        rolling.rockMask = 1 << 8;
        rolling.isRight = true;
        rolling.rockGround = Make("RockGround", rockHolder.transform, 0, -3.2f);
        Box("TasDurdur", null, 6, 0.5f, 1, 1);

        Box("FallingPlatform", null, -1, 1, 2, 0.5f).AddComponent<DusenPlatform>().startFallingIn = 1;
        GameObject guillotine = Make("Giyotin", null, 1, 2);
        guillotine.AddComponent<Animator>();
        guillotine.AddComponent<Giyotin>().speed = 2;
        HareketliZemin moving = Box("MovingPlatform", null, -6, 0, 2, 0.5f).AddComponent<HareketliZemin>();
        // The chained assignment makes isYatay and isPlusWay both true.
        moving.isYatay = moving.isPlusWay = true;
        moving.targetDistance = 3;
        moving.platformSpeed = 2;
        HareketliZemin bubi = Box("BubiPlatform", null, 2, 0, 2, 0.5f).AddComponent<HareketliZemin>();
        // isBubi, isDikey and isPlusWay all become true, so this platform differs from the one
        // above in its flags as well as its position.
        bubi.isBubi = bubi.isDikey = bubi.isPlusWay = true;
        bubi.targetDistance = 2;
        bubi.platformSpeed = 2;

        Make("Coins").AddComponent<CoinSystemScript>().style = new GUIStyle();
        // The level makes its own AdObject, since each load removes the menu's roots unless a
        // script keeps them.
        Make("AdObject").AddComponent<AdmobAd>();
        Buttons buttons = Make("Buttons").AddComponent<Buttons>();
        // The pause screen is an inactive prefab carrying its "Paused" label.
        buttons.pauseScreen = Prefab("PauseScreen");
        Label("PauseText", buttons.pauseScreen.transform, "Paused");
    }

    public static void FinalScene()
    {
        Camera();
        Transform canvas = Canvas();
        // The credits text and DisableScrollRectInteraction share one object; the Scrollbar at x 7
        // carries FinalSceneTextBehaviour.
        GameObject credits = Ui("Credits", canvas, 0, 0).gameObject;
        credits.AddComponent<Text>().text = "Thanks for playing";
        credits.AddComponent<DisableScrollRectInteraction>();
        GameObject scrollbar = Ui("Scrollbar", canvas, 7, 0).gameObject;
        scrollbar.AddComponent<Scrollbar>();
        scrollbar.AddComponent<FinalSceneTextBehaviour>();
        // DarkPanel is enabled, but its colour is black with alpha 0, fully transparent.
        Image("DarkPanel", canvas, true).color = new Color(0, 0, 0, 0);
        // This player is tagged "Player" like the other scenes' players.
        GameObject player = Make("PlayerAnaMenu", null, -6, -2, "Player");
        AnimatedPlayer(player);
        player.AddComponent<MainMenuPlayerAnim>();
    }

    /// <summary>
    /// SetParent with a null parent leaves a root. The position is set as a local position with z
    /// always 0, so callers that need another z set it afterwards, as Level does for the
    /// backgrounds and Camera for z -10.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// The prefab is deactivated before any component is added. AddComponent's Awake pass therefore
    /// stops at the inactive object, and Awake waits until the prefab is activated or Instantiate
    /// makes an active clone. Prefabs are roots, so the next load removes them like any other root.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// The RectTransform is added before parenting. AddComponent swaps a component that is a
    /// Transform in as the object's transform, so the parent and position are set on the transform
    /// the object has from then on.
    /// </summary>
    static Transform Ui(string name, Transform parent, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.AddComponent<RectTransform>();
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g.transform;
    }

    /// <summary>
    /// The box is centred at (x, y) in parent space, with its collider size width by height, so a
    /// 40 x 1 box reaches 20 to each side.
    /// </summary>
    static GameObject Box(string name, Transform parent, float x, float y, float width, float height)
    {
        GameObject g = Make(name, parent, x, y);
        g.AddComponent<Collider2D>().size = new Vector2(width, height);
        return g;
    }

    /// <summary>
    /// The camera is tagged "MainCamera", which Camera.main matches. Camera.main takes the first
    /// active such object with a Camera component. The z of -10 is set after Make.
    /// </summary>
    static GameObject Camera()
    {
        GameObject cam = Make("Main Camera", null, 0, 0, "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>
    /// The canvas is a root named "Canvas", the name Program's Print looks up to list its active
    /// children. Level later puts it under the camera.
    /// </summary>
    static Transform Canvas() => Ui("Canvas", null);

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Ui(name, parent).gameObject.AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Image(string name, Transform parent, bool enabled)
    {
        Image image = Ui(name, parent).gameObject.AddComponent<Image>();
        image.enabled = enabled;
        return image;
    }

    /// <summary>
    /// A button is an enabled Image with a Button added on the same object.
    /// </summary>
    static GameObject Button(string name, Transform parent)
    {
        GameObject button = Image(name, parent, true).gameObject;
        button.AddComponent<Button>();
        return button;
    }

    static GameObject TouchButton(string name, Transform canvas, float x)
    {
        GameObject button = Button(name, canvas);
        // Local y -4.25 is screen y 60, (-4.25 / 10 + 0.5) × 800, with the camera's half height of
        // 5, when the canvas sits at the camera's position. The 1.5 × 1.5 collider then spans 120
        // × 120 screen pixels: 1.5 / 16 × 1280 and 1.5 / 10 × 800.
        button.transform.localPosition = new Vector3(x, -4.25f, 0);
        button.AddComponent<SpriteRenderer>();
        button.AddComponent<Collider2D>().size = new Vector2(1.5f, 1.5f);
        return button;
    }

    static GameObject Monster(string name, float x)
    {
        // Monsters are 1 x 1 boxes on layer 11 at y -2, the player's row, each with a sprite
        // renderer and an animator.
        GameObject monster = Box(name, null, x, -2, 1, 1);
        monster.layer = 11;
        monster.AddComponent<SpriteRenderer>();
        monster.AddComponent<Animator>();
        return monster;
    }

    /// <summary>
    /// Used for the menu, level and final-scene players: an animator, an audio source, and a
    /// PlayerAnimationController with four blank clips named for their sounds.
    /// </summary>
    static void AnimatedPlayer(GameObject player)
    {
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        PlayerAnimationController sounds = player.AddComponent<PlayerAnimationController>();
        sounds.walkingSound = new AudioClip { name = "walking" };
        sounds.firingSound = new AudioClip { name = "firing" };
        sounds.jumpingSound = new AudioClip { name = "jumping" };
        sounds.gotDamageSound = new AudioClip { name = "gotDamage" };
    }
}

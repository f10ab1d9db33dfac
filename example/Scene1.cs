/*
 * Constructs scene 1's object tree in code and wires each button's onClick to the script method it
 * calls. Build makes the camera, sound, sign-in and StartGame objects, then fills the Menu with
 * the shop, worlds screen and wheel, and fills the inactive Game with the round. Small helpers
 * create named children, tagged inactive prefabs, labels and buttons. The names and tags are what
 * Play and Program look objects up by, and Play's contact rules key on the Enemy, Bullet, Player
 * and bonus tags.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// Builds scene 1 in code, as the editor's scene holds it: the menu (shop, worlds, prize wheel),
/// the round's objects (inactive until Play), the prefabs (inactive, so that only their copies run)
/// and the buttons' onClick wiring. Every sprite is blank.
/// </summary>
public static class Scene1
{
    /// <summary>
    /// Each name becomes a child of Shop in this order and pairs by index with BuildShop's costs:
    /// SkinDef costs 0, SkinGas 300, up to SkinPollice at 700.
    /// </summary>
    static readonly string[] Skins = { "SkinDef", "SkinGas", "SkinNY", "SkinRobber", "SkinOffice", "SkinPollice" };
    /// <summary>
    /// Paired by index with BuildWorlds' costs, so WorldHouse costs 0 and WorldStreet 1000.
    /// </summary>
    static readonly string[] Worlds = { "WorldHouse", "WorldStreet" };
    /// <summary>
    /// These are the names the pick buttons pass to AllManager.SetBonus, and their order also
    /// decides which screen field each button fills in BuildWorlds.
    /// </summary>
    static readonly string[] Bonuses = { "DoubleCoins", "DoubleDamage", "PlusTwoPacksAmmo", "TwoAmmo", "PlusHp" };
    /// <summary>
    /// The wheel's slots in order round the wheel, named as WhelBonusesBehavior reads them.
    /// </summary>
    public static readonly string[] Slots = { "DoubleCoins", "DoubleDmg", "PlusTwoAmmo", "SecondLife", "PlusHp", "PlusPacksAmmo",
        "GoldCoin", "SilverCoin", "DoubleCoinsX2", "DoubleDmgX2", "SecondLifeX2", "PlusHpX2" };

    public static void Build()
    {
        GameObject cameraObj = Make("Main Camera", null);
        cameraObj.tag = "MainCamera";
        cameraObj.AddComponent<Camera>();
        cameraObj.AddComponent<PostProcessingBehaviour>().enabled = false;

        GameObject audioObj = Make("Audio", null);
        audioObj.AddComponent<AudioSource>();
        // AudioControl finds a clip by its name, so these names must match what callers ask for,
        // such as the "shot" that AbilityFire plays.
        audioObj.AddComponent<AudioControl>().sounds = Clips("shot", "shotgunReload", "zombiePunch");
        GameObject musicObj = Make("Music", null);
        musicObj.AddComponent<AudioSource>();
        // MusicControl.PlayMusic looks the clip up by name, so "game" is the only name it can
        // find.
        musicObj.AddComponent<MusicControl>().music = Clips("game");

        Make("PlayGames", null).AddComponent<PlayGamesScript>();
        StartGameScript startGame = Make("StartGame", null).AddComponent<StartGameScript>();
        startGame.menu = Make("Menu", null);
        startGame.menu.AddComponent<Canvas>();
        startGame.game = Make("Game", null);
        // Game is deactivated before BuildRound fills it, so every round object is inactive in the
        // hierarchy: its scripts do not run and GameObject.Find cannot return it.
        startGame.game.SetActive(false);

        BuildShop(startGame.menu);
        BuildWorlds(startGame.menu, startGame);
        BuildWheel(startGame.menu);
        BuildRound(startGame.game);
    }

    static void BuildShop(GameObject menu)
    {
        GameObject shop = Make("Shop", menu);
        SliderScript slider = Slider(shop, Skins, new[] { 0, 300, 400, 500, 600, 700 });
        ShopBehavior shopBehavior = shop.AddComponent<ShopBehavior>();
        shopBehavior.buttonBuy = Button("ShopBuy", shop, shopBehavior.Buy).gameObject;
        shopBehavior.buttonEquip = Button("ShopEquip", shop, shopBehavior.Equip).gameObject;
        // Prices reads buttonBuy, so it has to come after the line that sets it.
        Prices(shopBehavior, "Shop");
        Button("ShopNext", shop, slider.Next);
        Button("ShopPrevious", shop, slider.Previous);
    }

    static void BuildWorlds(GameObject menu, StartGameScript startGame)
    {
        GameObject worlds = Make("Worlds", menu);
        SliderScript slider = Slider(worlds, Worlds, new[] { 0, 1000 });
        ShopBehavior shopBehavior = worlds.AddComponent<ShopBehavior>();
        shopBehavior.buttonBuy = Button("WorldBuy", worlds, shopBehavior.MakeAvailable).gameObject;
        // The worlds panel has no equip action: its equip slot is a plain WorldAvailable object
        // with no Button, and the buy button calls MakeAvailable instead.
        shopBehavior.buttonEquip = Make("WorldAvailable", worlds);
        // The World prefix keeps these names apart from the shop's, because GameObject.Find
        // searches the whole scene and Program reads ShopCost by name.
        Prices(shopBehavior, "World");
        Button("WorldNext", worlds, slider.Next);
        Button("WorldPrevious", worlds, slider.Previous);

        WorldsScreenBehavior screen = worlds.AddComponent<WorldsScreenBehavior>();
        screen.buttonPlay = Button("WorldPlay", worlds, startGame.StartGame).gameObject;
        screen.doubleCoinsText = Label("DoubleCoinsLeft", worlds);
        screen.doubleDmgText = Label("DoubleDamageLeft", worlds);
        screen.plusTwoPackText = Label("PlusTwoPacksAmmoLeft", worlds);
        screen.plusTwoShotsText = Label("TwoAmmoLeft", worlds);
        screen.plusHpText = Label("PlusHpLeft", worlds);
        Button[] picks = new Button[Bonuses.Length];
        for (int i = 0; i < Bonuses.Length; i++)
        {
            // A fresh local on each pass is needed: a lambda that captured i would read it at
            // click time, when the loop has left it at 5 and Bonuses[5] is out of range.
            string bonus = Bonuses[i];
            picks[i] = Button(bonus + "Button", worlds, () => AllManager.SetBonus(bonus));
        }
        // Indices follow Bonuses: 0 DoubleCoins goes to coinsBtn, 1 DoubleDamage to dmgBtn, 2
        // PlusTwoPacksAmmo to ammoPackBtn, 3 TwoAmmo to ammoBtn and 4 PlusHp to hpBtn.
        screen.coinsBtn = picks[0];
        screen.dmgBtn = picks[1];
        screen.ammoPackBtn = picks[2];
        screen.ammoBtn = picks[3];
        screen.hpBtn = picks[4];
    }

    static void BuildWheel(GameObject menu)
    {
        WheelBehavior wheel = Make("Wheel", menu).AddComponent<WheelBehavior>();
        foreach (string slot in Slots)
        {
            // Slots are children of the wheel so they turn with it, and Play.WheelContacts finds
            // each one by its name.
            GameObject slotObj = Make(slot, wheel.gameObject);
            slotObj.AddComponent<Image>();
            slotObj.AddComponent<BoxCollider2D>();
            slotObj.AddComponent<WhelBonusesBehavior>();
        }
        // WinPos, Yes and No hang off the menu rather than the wheel, so they stay put while the
        // slots turn past; Play treats them as fixed marks at 90, 60 and 120 degrees.
        GameObject winPos = Make("WinPos", menu);
        winPos.AddComponent<BoxCollider2D>();
        winPos.AddComponent<WhelBonusesBehavior>().wheel = wheel;
        Make("Yes", menu).AddComponent<BoxCollider2D>();
        Make("No", menu).AddComponent<BoxCollider2D>();
        Button("Spin", menu, wheel.Spin);
    }

    static void BuildRound(GameObject game)
    {
        // Play.Contacts sends OnTriggerStay with this Bulb's collider to each live zombie within 3
        // units of (0, 0, 8).
        Make("Bulb", game).AddComponent<Collider>().transform.position = new Vector3(0, 0, 8);
        // Enemy is the tag that Play.Contacts and Program search for, and a copy counts as live
        // for bullets and the bulb only while its CapsuleCollider is enabled.
        GameObject zombie = Prefab("Zombie", "Enemy");
        zombie.AddComponent<Animator>();
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<Rigidbody>();
        zombie.AddComponent<CapsuleCollider>();
        Make("ZombieLight", zombie).AddComponent<Light>();
        Make("ZombieBody", zombie).AddComponent<SkinnedMeshRenderer>();
        EnemyBehavior enemy = zombie.AddComponent<EnemyBehavior>();
        enemy.bloodImg = Make("Blood", zombie).AddComponent<Image>();
        // These three tags are the ones PlayerBehavior.OnTriggerEnter switches on and that
        // Play.Contacts checks within 1.5 units of the player.
        enemy.hpBonus = Prefab("HpBonus", "HpBonus");
        enemy.ammoBonus = Prefab("AmmoBonus", "AmmoBonus");
        enemy.coinBonus = Prefab("CoinBonus", "CoinBonus");
        // AbilityFire sets the Rigidbody velocity on each copy, and Play.Contacts counts a hit for
        // any Bullet-tagged object within 1 unit of a live zombie.
        GameObject bullet = Prefab("Bullet", "Bullet");
        bullet.AddComponent<Rigidbody>();

        GameObject managerObj = Make("GameManager", game);
        GameManager gameManager = managerObj.AddComponent<GameManager>();
        gameManager.loaderScript = managerObj.AddComponent<LoaderScript>();
        gameManager.loaderScript.loadingScreen = Make("LoadingScreen", game);
        gameManager.loaderScript.loadingScreen.SetActive(false);
        gameManager.loaderScript.loadingTxt = Label("LoadingText", gameManager.loaderScript.loadingScreen);
        gameManager.spawnersEnemy = new[] { Spawner("Spawner1", game, zombie, new Vector3(0, 0, 15)), Spawner("Spawner2", game, zombie, new Vector3(15, 0, 0)) };

        GameObject mainCanvas = Make("MainCanvas", game);
        mainCanvas.AddComponent<Canvas>();
        foreach (string name in new[] { "ScoreText", "BestScoreMain", "MultiplierText", "CoinsText", "AmmoPackText" })
        {
            Label(name, mainCanvas);
        }
        Make("AmmoPack", mainCanvas).AddComponent<AnimEffects>();
        for (int i = 1; i <= 5; i++)
        {
            Make("Ammo_" + i, mainCanvas);
        }
        Make("Ammo_6", Make("AmmoEmpty_6", mainCanvas));
        Make("Ammo_7", Make("AmmoEmpty_7", mainCanvas));
        for (int i = 1; i <= 4; i++)
        {
            Make("HP_" + i, mainCanvas).AddComponent<Image>().gameObject.AddComponent<AnimEffects>();
        }
        Make("Bonuses", mainCanvas).AddComponent<Image>();

        FixedJoystick joystick = Make("Joystick", mainCanvas).AddComponent<FixedJoystick>();
        joystick.background = Rect("JoystickBackground", joystick.gameObject);
        // A 200 by 200 background centred at (150, 150) gives a radius of 100, so Program's
        // 50-unit drag is half of it.
        joystick.background.position = new Vector3(150, 150, 0);
        joystick.background.sizeDelta = new Vector2(200, 200);
        joystick.handle = Rect("JoystickHandle", joystick.background.gameObject);

        GameObject player = Make("Player", game);
        player.tag = "Player";
        player.AddComponent<Animator>();
        PlayerResources resources = player.AddComponent<PlayerResources>();
        resources.hp1_0 = new Sprite();
        resources.hp1_1 = new Sprite();
        resources.hp1_2 = new Sprite();
        resources.hp1_3 = new Sprite();
        resources.hp1_4 = new Sprite();
        resources.bonusCoinsImg = new Sprite();
        resources.bonusDamageImg = new Sprite();
        resources.bonusAmmoPacksImg = new Sprite();
        resources.bonusAmmoPlusTwoImg = new Sprite();
        resources.bonusPlusHpImg = new Sprite();
        player.AddComponent<PlayerBehavior>().joystick = joystick;
        player.AddComponent<AbilityFire>().bullet = bullet;

        Button("Fire", mainCanvas, gameManager.PlayerFire);
        Button("Run", mainCanvas, gameManager.PlayerRun);
        Button("Round", mainCanvas, gameManager.PlayerRound);
        Button("Pause", mainCanvas, gameManager.PauseGame);

        GameObject pauseCanvas = Make("PauseCanvas", game);
        // Both canvases start disabled, and Program waits for EndCanvas to become enabled while
        // time is frozen.
        pauseCanvas.AddComponent<Canvas>().enabled = false;
        Button("Resume", pauseCanvas, gameManager.PauseGame);
        Button("PauseRestart", pauseCanvas, gameManager.Restart);
        Button("PauseMenu", pauseCanvas, gameManager.GoToMenu);

        GameObject endCanvas = Make("EndCanvas", game);
        endCanvas.AddComponent<Canvas>().enabled = false;
        EndGame endGame = endCanvas.AddComponent<EndGame>();
        // These five stat labels exist only to be looked up by name; unlike the labels below, no
        // EndGame field is set to them.
        foreach (string name in new[] { "TextFinalScore", "TextStatZombie", "TextStatStreak", "TextStatTime", "TextStatCoins" })
        {
            Label(name, endCanvas);
        }
        endGame.bestScoreEndTxt = Label("BestScoreEnd", endCanvas);
        endGame.adsText = Label("AdsText", endCanvas);
        endGame.deadText = Label("DeadText", endCanvas);
        endGame.textFinal = Label("TextFinal", endCanvas);
        endGame.noInternetText = Label("NoInternetText", endCanvas).gameObject;
        endGame.riseImg = Make("RiseImg", endCanvas).AddComponent<Image>().gameObject;
        endGame.riseAdvImg = Make("RiseAdvImg", endCanvas).AddComponent<Image>().gameObject;
        Button("ButtonRise", endCanvas, endGame.Rise);
        Button("ButtonRiseAdv", endCanvas, endGame.RiseAd);
        endGame.restartBtn = Button("ButtonRestart", endCanvas, gameManager.Restart).gameObject;
        endGame.menuBtn = Button("ButtonMenu", endCanvas, gameManager.GoToMenu).gameObject;
    }

    static GameObject Make(string name, GameObject parent)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
        {
            obj.transform.parent = parent.transform;
        }
        return obj;
    }

    /// <summary>
    /// Prefabs are not in the scene: they stay inactive, and Instantiate gives active copies.
    /// </summary>
    static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = Make(name, null);
        prefab.tag = tag;
        prefab.AddComponent<Collider>();
        // FindGameObjectsWithTag returns only active objects, so Play never treats the prefab
        // itself as a zombie, bonus or bullet.
        prefab.SetActive(false);
        return prefab;
    }

    static RectTransform Rect(string name, GameObject parent)
    {
        GameObject obj = new GameObject(name);
        RectTransform rect = obj.AddComponent<RectTransform>();
        rect.parent = parent.transform;
        return rect;
    }

    static Text Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// A button with its image and its label, wired as the scene's onClick list is.
    /// </summary>
    static Button Button(string name, GameObject parent, UnityAction onClick)
    {
        GameObject obj = Make(name, parent);
        obj.AddComponent<Image>();
        Button button = obj.AddComponent<Button>();
        // The label is a Text child named after the button with Label appended, for example
        // ShopBuyLabel, and Prices later takes it as the buy text.
        Label(name + "Label", obj);
        button.onClick.AddListener(onClick);
        return button;
    }

    static AudioClip[] Clips(params string[] names)
    {
        // Each clip is created with only its name set, which is all that AudioControl and
        // MusicControl match on.
        return System.Array.ConvertAll(names, name => new AudioClip { name = name });
    }

    static SliderScript Slider(GameObject panel, string[] keys, int[] costs)
    {
        SliderScript slider = panel.AddComponent<SliderScript>();
        slider.items = System.Array.ConvertAll(keys, key => Make(key, panel));
        foreach (GameObject item in slider.items)
        {
            item.AddComponent<AnimEffects>();
        }
        slider.costs = costs;
        return slider;
    }

    /// <summary>
    /// The coin and the cost sit on the buy button, whose label is the buy text.
    /// </summary>
    static void Prices(ShopBehavior shop, string prefix)
    {
        // This is read before the cost label is added below, while the button's own label is the
        // only Text under it.
        shop.buyText = shop.buttonBuy.GetComponentInChildren<Text>();
        shop.coinBuy = Make(prefix + "Coin", shop.buttonBuy).AddComponent<Image>();
        shop.costText = Label(prefix + "Cost", shop.buttonBuy);
        shop.equipedText = Label(prefix + "Equiped", shop.gameObject).gameObject;
    }

    static Spawner Spawner(string name, GameObject game, GameObject zombie, Vector3 position)
    {
        Spawner spawner = Make(name, game).AddComponent<Spawner>();
        spawner.zombie = zombie;
        spawner.transform.position = position;
        return spawner;
    }
}

// The engine's part: the "Menu", "Game" and "Shop" scenes, the prefabs and the resources, with the
// objects, components and field values that the scripts look up or read, set as Unity's loader
// would (private serialized fields through reflection). Art and sound are blank placeholders.
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Prefab roots shared between MakePrefabs and the scene builders, which wire them into scene
    /// components; Register must fill them before any scene is built.
    /// </summary>
    static GameObject target, levelLoader, loseMenu, adPanel, shopPopUp, zeroOne;

    public static void Register()
    {
        // Nine item sprites, itemImgs/0 to itemImgs/8, one for each player skin made in
        // MakePrefabs.
        for (int i = 0; i < 9; i++) Engine.AddResource("itemImgs/" + i, new Sprite { name = "itemImgs/" + i });
        // Everything made here is an asset: never live, awakened or updated, only cloned. The
        // scenes are added after, and they read the statics set here.
        Engine.MakeAssets(MakePrefabs);
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Game", Game);
        Engine.AddScene("Shop", Shop);
    }

    /// <summary>
    /// x and y are local to the parent; an inactive object is switched off only after parenting, so
    /// it still sits among its parent's children.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y);
        if (!active) g.SetActive(false);
        return g;
    }

    // Adds a component with its fields set by name, as the scene file holds them.
    static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
    {
        // Fields come as name, value pairs and are set after AddComponent, which does not awaken
        // here: inside MakeAssets the object is an asset, and inside a scene build Awake waits
        // until the whole scene is made, so Awake sees these values. A name GetField can't find,
        // such as a private field of a base class, gives null and the call throws.
        T c = g.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        return c;
    }

    static Text Label(string name, Transform parent, string text = "") => Add<Text>(Make(name, parent), "text", text);

    static Image Picture(string name, Transform parent, float fill = 1) => Add<Image>(Make(name, parent), "fillAmount", fill);

    static void MakePrefabs()
    {
        // One money label prefab serves as both the left and the right money container of the
        // target.
        GameObject label = Make("MoneyLabel");
        Label("Label", Make("Panel", label.transform).transform);

        GameObject hacker = Make("Hacker");
        Add<Inveader_Controller>(hacker, "source", Add<AudioSource>(hacker));
        Add<SpriteRenderer>(hacker);

        // The target prefab is tagged Ball and has a 1 by 1 box collider (the default size), so
        // hooks can touch it; Game places one copy of it.
        target = Make("Target", tag: "Ball");
        Add<BoxCollider2D>(target);
        Add<TargetMovement>(target);
        Add<MoneyContAnim>(target, "AccountType", new[] { "Bank", "Mail", "Wallet", "Cloud" }, "moneyCont_Left", label, "moneyCont_Right", label);
        Add<AccountStats>(target);
        Add<EnotherHacker>(target, "inveaderGO", hacker);
        Add<DistanceChecker>(target, "maxDistance", 20f);
        Add<SpriteRenderer>(target);

        levelLoader = Make("LevelLoader");
        // The bar starts empty (fill 0), so Show lists it as fill 0.00 until a script fills it.
        Add<LevelLoader>(levelLoader, "bar", Picture("Bar", levelLoader.transform, 0));

        loseMenu = Make("LoseMenu");
        Transform lm = loseMenu.transform;
        // Every Text sits on a child of the lose menu, so a clone of it gets its own texts,
        // remapped by the engine's field copy.
        Add<LoseMenu>(loseMenu, "BestScore", Label("BestScore", lm), "LastScore", Label("LastScore", lm), "FactsText", Label("FactsText", lm),
            "money_text", Label("Money", lm), "LevelLoader", levelLoader, "facts", new[] {
                "A strong password is long and used only once.",
                "Two-step sign-in stops most account takeovers.",
                "A mail that rushes you is often a phishing mail." });

        adPanel = Make("ADpanel");
        Add<ADpanel>(adPanel, "disc", Label("Disc", adPanel.transform), "img", Picture("Timer", adPanel.transform));

        shopPopUp = Make("ShopPopUp");
        Add<AudioSource>(shopPopUp);
        Add<ShopPopUp>(shopPopUp, "img", Picture("Img", shopPopUp.transform));
        Label("Title", shopPopUp.transform, "New skin!");

        zeroOne = Make("ZeroOne");
        Add<SpriteRenderer>(zeroOne);
        Add<BackgroundParticles>(zeroOne);

        GameObject item = Make("item");
        Add<Image>(item);
        Add<AudioSource>(item);
        GameObject inUse = Make("Using", item.transform);
        Label("InUse", inUse.transform, "in use");
        // The shop item's ShopBox points only at the item's own children, so each clone's box
        // drives that clone's image, question mark, price and in-use mark.
        Add<ShopBox>(item, "img", Picture("Img", item.transform), "questionMark", Picture("QuestionMark", item.transform),
            "price_text", Add<TMP_Text>(Make("Price", item.transform)), "using_ui", inUse);
        Engine.AddResource("item", item);

        GameObject explosion = Make("hack_explosion");
        Add<SpriteRenderer>(explosion);
        Engine.AddResource("hack_explosion", explosion);

        // players/Player_0 to players/Player_8, each a separate hierarchy built by Player.
        for (int i = 0; i < 9; i++) Engine.AddResource("players/Player_" + i, Player("Player_" + i));
    }

    // Named after its resource, as the engine names a loaded prefab, so its clone shows the skin.
    static GameObject Player(string name)
    {
        // The root is tagged Player, and the hooks, the wave and the aim hang off its Spinner
        // child; Aim sits 1.2 above the spinner.
        GameObject root = Make(name, tag: "Player");
        Transform spinner = Make("Spinner", root.transform).transform;
        // Both hooks start 0.6 above the spinner. The second is inactive, so it gets no messages
        // and no trigger contacts until something switches it on.
        GameObject[] hooks = { Make("Hook", spinner, 0, 0.6f, "Player"), Make("SecondHook", spinner, 0, 0.6f, "Player", false) };
        GameObject wave = Make("Wave", spinner, active: false);
        var pc = Add<playerController>(root, "spiner", spinner, "hook", hooks[0].transform, "secondHook", hooks[1],
            "aimColor", new Color(1, 1, 1, 0.5f), "hookColor", Color.green, "waveColor", new Color(0, 1, 0, 0.3f),
            "aim_sprite", Add<SpriteRenderer>(Make("Aim", spinner, 0, 1.2f)), "wave_sprite", Add<SpriteRenderer>(wave),
            "characeter_sprite", Add<SpriteRenderer>(root), "hook_sprite", Add<SpriteRenderer>(hooks[0]), "hook2_sprite", Add<SpriteRenderer>(hooks[1]));
        foreach (GameObject h in hooks)
        {
            Add<TrailRenderer>(h);
            Add<AudioSource>(h);
            Add<BoxCollider2D>(h, "size", new Vector2(0.3f, 0.3f));
            // Each hook gets its own component, but all share pc, wave and aim. When a player is
            // cloned, pc and wave are pointed into the clone's own hierarchy, while aim lies
            // outside it and stays the target prefab rather than the copy placed in Game.
            Add<hook>(h, "pc", pc, "wave", wave, "Ac", new[] { new AudioClip(), new AudioClip() }, "aim", target);
        }
        return root;
    }

    static void Background()
    {
        GameObject background = Make("Background");
        // The spawn point sits 7 above the background's origin; Menu and Game both call this, so
        // each scene has its own spawner.
        Add<BackgroundParticlesSpawner>(background, "zeroOne", zeroOne, "zeroOneSpawnTransform", Make("SpawnPoint", background.transform, 0, 7).transform);
    }

    static void Menu()
    {
        GameObject camera = Make("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        MonoBehaviour pp1 = Add<PostProcessLayer>(camera), pp2 = Add<PostProcessVolume>(camera);
        Add<AdManager>(Make("AdManager"), "isTesting", true, "AllowInterstitialAds", true, "AllowRewardedAds", true, "AllowBannerAds", true);
        Add<GooglePlayAccountManager>(Make("GooglePlay"));
        GameObject canvas = Make("Canvas");
        Add<Canvas>(canvas);
        Add<GooglePlayUI>(Make("PlayGames", canvas.transform));
        GameObject menu = Make("Menu", canvas.transform);
        Transform panels = Make("Panels", menu.transform).transform;
        Add<TitleAnim>(Label("Title", panels).gameObject, "textForLags", new[] { "Ready", "Ready to", "Ready to hack" }, "deleyBetween", new[] { 1f, 0.5f, 0.5f });
        GameObject settings = Make("Settings", panels);
        // Both volume sliders start at 0.75; the set command finds them by these names, Music and
        // Sfx.
        Slider music = Add<Slider>(Make("Music", settings.transform), "value", 0.75f), sfx = Add<Slider>(Make("Sfx", settings.transform), "value", 0.75f);
        Toggle toggle = Add<Toggle>(Make("PostProcessing", settings.transform));
        Add<SettingsManager>(settings, "Music", music, "Sfx", sfx, "music_source", Add<AudioSource>(settings));
        // pp1 and pp2 are the camera's two post-processing components, handed over together with
        // the toggle.
        Add<ppCheck>(settings, "toggle", toggle, "pp1", pp1, "pp2", pp2);
        // SettingsOpen sits 4 to the right of the menu's origin.
        Add<MainMenuButtons>(menu, "LevelLoaderPanel", levelLoader, "allPanels", panels, "settingOpenPos", Make("SettingsOpen", menu.transform, 4).transform);
        Add<FFP_panel>(Label("FirstTimePanel", canvas.transform, "Welcome! Tap to fire the hook at the next account.").gameObject);
        Background();
        Add<GodMod>(Make("GodMod"));
    }

    static void Game()
    {
        GameObject canvas = Make("Canvas");
        Add<Canvas>(canvas);
        Text score = Label("Score", canvas.transform), money = Label("Money", canvas.transform), note = Label("Notification", canvas.transform);
        // It starts inactive, so Show and every lookup skip it until a script switches it on.
        GameObject pointer = Make("Pointer", canvas.transform, tag: "Pointer", active: false);
        Label("Distance", pointer.transform);
        Add<MyGameManager>(Make("GameManager"), "ScoreText", score, "MoneyText", money, "LoseMenu", loseMenu, "ADpanel", adPanel,
            "Notfication", note, "canvas", canvas.transform, "pointer", pointer);
        Add<PlayerSpawner>(Make("PlayerSpawner"));
        // The single target copy, 3 above the origin; cloned during the build, it counts as part
        // of the scene and is awakened with the rest.
        Object.Instantiate(target, new Vector3(0, 3), Quaternion.identity);
        GameObject camera = Make("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Add<FollowerCamera>(camera, "followSpeed", 5f, "offset", 2f, "pp1", Add<PostProcessLayer>(camera), "pp2", Add<PostProcessVolume>(camera));
        // Three End boxes are children of the camera. The side walls sit at x = ±3.5 and are 1
        // wide and 40 high, leaving the space from −3 to 3 between them. The top bar sits at y 10
        // and is 8 wide and 1 high.
        foreach (float[] wall in new[] { new[] { -3.5f, 0, 1, 40 }, new[] { 3.5f, 0, 1, 40 }, new[] { 0, 10f, 8, 1 } })
            Add<BoxCollider2D>(Make("End", camera.transform, wall[0], wall[1], "End"), "size", new Vector2(wall[2], wall[3]));
        Add<TitleAnim>(Label("Instructions", canvas.transform).gameObject, "isStartInstructions", true,
            "textForLags", new[] { "Tap to fire the hook", "Hit the accounts, miss nothing" }, "deleyBetween", new[] { 0.5f, 2f });
        GameObject music = Make("Music");
        // Game's SettingsManager gets only a music source and no sliders; only the Menu's gets
        // them.
        Add<SettingsManager>(music, "music_source", Add<AudioSource>(music));
        Background();
    }

    static void Shop()
    {
        GameObject manager = Make("ShopManager");
        GameObject canvas = Make("Canvas");
        Canvas canv = Add<Canvas>(canvas);
        Text money = Label("Money", canvas.transform);
        // Built with a RectTransform as its transform rather than through Make, then parented,
        // with its position left as made.
        GameObject content = new GameObject("Content", typeof(RectTransform));
        content.transform.SetParent(canvas.transform);
        Add<panelScaler>(content);
        GameObject upgrade = Make("Upgrade", canvas.transform);
        UpgradeBox box = Add<UpgradeBox>(upgrade, "UpgradeImages", Enumerable.Range(1, 10).Select(i => Picture("Level" + i, upgrade.transform)).ToArray(),
            "costs", new[] { 100, 200, 300, 500, 800, 1200, 1700, 2300, 3000, 4000, 0 },
            "_cost_text", Label("Cost", upgrade.transform), "_buy_button", Add<Button>(Make("Buy", upgrade.transform)));
        // The Back button reuses LoseMenu with InShop set, given the canvas and the level loader
        // prefab.
        Add<LoseMenu>(Make("Back", canvas.transform), "InShop", true, "can", canvas.transform, "LevelLoader", levelLoader);
        Add<InShopAd>(Make("InShopAd", canvas.transform));
        Add<ShopManager>(manager, "Money_Text", money, "upgradeBox", box, "shop_container", content.transform, "canv", canv,
            "shopPopup", shopPopUp, "content", content.transform);
        Add<PlayerSpawner>(Make("PlayerSpawner"));
    }
}

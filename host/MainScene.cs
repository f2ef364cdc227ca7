// Builds the game's "main" scene in code, as Unity would load the scene file: the managers, camera, light,
// canvases with their pages and buttons, and the prefabs the managers pool. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class MainScene
{
    // PlaySoundSource finds its AudioSources by these child names of RootManager.
    static readonly string[] Sounds =
    {
        "LogoTheme", "MenuTheme", "GameTheme", "DangerTheme", "EndMenuTheme", "WaveWait", "WaveStart", "ButtonClick",
        "NextPage", "LoadingLevel", "GameOver", "AddPoint", "MoonWalk", "Thrust", "Rocket", "Thud", "LazerShoot",
        "PlazmaShoot", "MissileShoot", "PlanetCrack", "PlanetBang", "ItemBang", "ItemSelect", "EnemySelect", "Error",
        "PresentOpen", "RepairItem", "Shield", "BuyItem", "ShieldHit", "BlackHoleOpen", "BlackHoleSpawn"
    };

    const string SentryTexts = "TopText MiddleText AloneText1 AloneText3 AloneText4 AloneText5 AloneText6 AloneText7 " +
        "AloneText8 AloneText9";

    // GuiButtonManager.Pages pairs: the landscape index (portrait is the next one), the items GuiButtonManager finds
    // by name under the page's child 0 (AloneBtnTex* are images, ScrollBox1 is the shop list, the rest are texts),
    // and the buttons there, each named as its *Do method less "Do".
    static readonly (string Name, int Index, string Items, string Buttons)[] PageDefs =
    {
        ("Logo", 16, "AloneBtnTex1", ""),
        ("Play", 20, "AloneText10 AloneText11 AloneText12 AloneText13 AloneBtnTex1 AloneBtnTex2 AloneBtnTex3 AloneBtnTex4",
            "RocketManMenu BSExitFromPlayToMenu ShowAdForCoins TimeWarp TogglePlayerItems BSMoney"),
        ("Shop", 22, "TopText MiddleText AloneText1 AloneText10 AloneText11 AloneText12 AloneText13 AloneText14 ScrollBox1",
            "RocketManMenu RandomChoice"),
        ("Text", 24, "PopTopText PopMiddleText", ""),
        ("SelectSentry", 26, SentryTexts,
            "RemoveObj RepairObj Upgrade ToggleMoveOnPlanet ToggleLookAtPlanet RocketManSelectMenuExit"),
        ("SelectEnemy", 28, "TopText MiddleText AloneText1", "RocketManSelectMenuExit"),
        ("SelectRobot", 30, "TopText MiddleText AloneText1 AloneText2 AloneText3 AloneText4 AloneText5 AloneText6 AloneText7",
            "RepairObj Upgrade RocketManSelectMenuExit"),
        ("EndLevel", 32, "TopText MiddleText AloneText2 AloneText3 AloneText4 AloneText5 AloneText6 AloneText7 AloneText8 AloneText9",
            "BSRestart BSMenu BSLeaderBoardShow BSAchivements BSLogout"),
        ("MainMenu", 34, "", "BSPlay BSPlay2 BSPlay3 BSSettings BSShowTutorial LeaderBoardShow Achivements BuyNoAds"),
        ("SelectSatMine", 36, "TopText MiddleText AloneText1 AloneText2 AloneText3 AloneText4 AloneText5 AloneText6",
            "RemoveObj RepairObj Upgrade ToggleOrbit TogglePatrol RocketManSelectMenuExit"),
        ("SelectSentrySat", 38, SentryTexts,
            "RemoveObj RepairObj Upgrade ToggleOrbit TogglePatrol ToggleLookAtPlanet RocketManSelectMenuExit"),
        ("Settings", 40, "", "BSMuteTheme BSMuteSFX ResetPlayerHighScore Logout RestoreT RefreshI Rate"),
        ("YesNo", 42, "PopTopText PopMiddleText", "BSYes BSNo"),
        ("Tutorial", 44, "PopTopText PopMiddleText AloneBtnTex1 AloneBtnTex2", ""),
        ("SelectBox", 46, "TopText MiddleText AloneText1 AloneText2 AloneText3", "RemoveObj RepairObj RocketManSelectMenuExit"),
    };

    public static void Build()
    {
        // Awake order: Root links the managers, PoolingManger makes its list, then GameManager pools the prefabs.
        GameObject root = Obj("RootManager", null, typeof(Root), typeof(SceneManager), typeof(PoolingManger),
            typeof(CameraMgr), typeof(MovementManager), typeof(SavedDataManager), typeof(InputControlMgr),
            typeof(PlaySoundSource), typeof(GuiButtonManager), typeof(AnimateSpaceItemsLink), typeof(AdvertManager),
            typeof(GoogleSManager), typeof(IAP));
        foreach (string sound in Sounds)
        {
            Obj(sound, root.transform, typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip();
        }
        Obj("GameManager", null, typeof(GameManager));

        GameObject cam = Obj("Main Camera", null, typeof(Camera), typeof(RippleEffect), typeof(AudioListener));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0f, 0f, -10f);
        Camera camera = cam.GetComponent<Camera>();
        // Unity's default size (5) stays: CameraMgr.SetOrthoSize(20) then also sets the scroll zoom's target.
        camera.orthographic = true;
        Obj("Directional light", null, typeof(Light));

        Gui(root.GetComponent<GuiButtonManager>());
        Obj("PopUpCanvas", null, typeof(RectTransform), typeof(Canvas));
        Obj("EventSystem", null, typeof(EventSystem));

        SceneManager scene = root.GetComponent<SceneManager>();
        scene.iPlanetPlayAmountOnLoad = 1;
        // A release scene: leaving pause hands out no test credits and items.
        scene.bIsTesting = false;
        // The material BSCollisionNSetup gives a box's rebuilt collider.
        scene.pmOrb = new PhysicsMaterial2D("Orb");
        Sprites(scene);
        Prefabs(scene);
        root.GetComponent<CameraMgr>().gTextPopPreFabCanvas = PopupText();
    }

    static void Gui(GuiButtonManager gui)
    {
        Transform canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
        Dictionary<string, List<GameObject>> buttons = new Dictionary<string, List<GameObject>>();
        gui.Pages = new GameObject[48];
        foreach (var def in PageDefs)
        {
            gui.Pages[def.Index] = Page(def.Name + "L", canvas, def.Items, def.Buttons, buttons);
            gui.Pages[def.Index + 1] = Page(def.Name + "P", canvas, def.Items, def.Buttons, buttons);
        }
        gui.RocketManMenuBtns = buttons["RocketManMenu"].ToArray();
        gui.BSSettingsBtns = buttons["BSSettings"].ToArray();
        gui.BSMuteThemeBtns = buttons["BSMuteTheme"].ToArray();
        gui.BSMuteSFXBtns = buttons["BSMuteSFX"].ToArray();
        gui.BSNoAdsBtns = buttons["BuyNoAds"].ToArray();
        gui.BSTimeWarpBtns = buttons["TimeWarp"].ToArray();
        gui.BSSentryMoveOnPlanetBtns = buttons["ToggleMoveOnPlanet"].ToArray();
        gui.BSSatSentryPatrolOrbitBtns = buttons["TogglePatrol"].ToArray();

        // Shown on the main menu once the hidden level is unlocked (outside child 0, so no page item).
        gui.gUnlockItems = new[]
        {
            Obj("HiddenLevel", gui.Pages[34].transform, typeof(RectTransform), typeof(Image)),
            Obj("HiddenLevel", gui.Pages[35].transform, typeof(RectTransform), typeof(Image))
        };

        gui.Fader = Obj("Fader", canvas, typeof(RectTransform), typeof(Image));
        gui.thisFaderImage = gui.Fader.GetComponent<Image>();
        // The game starts by fading this to clear.
        gui.thisFaderImage.color = Color.black;
        gui.sUsurpLogo = Blank("Logo1");
        gui.sRhapsodyLogo = Blank("Logo2");
        gui.sTutorial = Blanks("Tutorial", 6);
        gui.sTutorialGuy = Blanks("TutorialGuy", 2);
    }

    static GameObject Page(string name, Transform canvas, string items, string buttonNames,
        Dictionary<string, List<GameObject>> buttons)
    {
        GameObject page = Obj(name, canvas, typeof(RectTransform));
        Transform holder = Obj("Items", page.transform, typeof(RectTransform)).transform;
        foreach (string item in Names(items))
        {
            if (item.StartsWith("AloneBtnTex"))
            {
                PageItem(Obj(item, holder, typeof(RectTransform), typeof(Image)));
            }
            else if (item == "ScrollBox1")
            {
                ScrollBox(holder);
            }
            else
            {
                PageItem(Obj(item, holder, typeof(RectTransform), typeof(Text)));
            }
        }
        foreach (string b in Names(buttonNames))
        {
            if (!buttons.ContainsKey(b))
            {
                buttons[b] = new List<GameObject>();
            }
            buttons[b].Add(PageItem(AddButton(b, holder)));
        }
        return page;
    }

    // A direct child of a page's child 0: its slide-in moves back and hides the page on an animated close.
    static GameObject PageItem(GameObject go)
    {
        go.AddComponent<GuiItemActionSlideIn>().bActionMoveBackOnDis = true;
        return go;
    }

    // The shop list: ScrollBox1's child 0 holds the rows GuiButtonManager matches by name.
    static void ScrollBox(Transform holder)
    {
        GameObject box = PageItem(Obj("ScrollBox1", holder, typeof(RectTransform)));
        Transform content = Obj("Content", box.transform, typeof(RectTransform)).transform;
        for (int i = 1; i <= 28; i++)
        {
            Obj("ItemText" + i, content, typeof(RectTransform), typeof(Text), typeof(GuiItemActionSlideIn));
            AddButton("ItemBuyButton" + i, content);
            Obj("ItemDisc" + i, content, typeof(RectTransform), typeof(Text), typeof(GuiItemActionSlideIn));
        }
        Obj("ScrollBoxItem1", content, typeof(RectTransform), typeof(GuiItemActionSlideIn));
    }

    // AddGuiButton swaps the image among three sets of base, over and down sprites.
    static GameObject AddButton(string name, Transform parent)
    {
        GameObject go = Obj(name, parent, typeof(RectTransform), typeof(Image), typeof(Button), typeof(AddGuiButton));
        AddGuiButton b = go.GetComponent<AddGuiButton>();
        b.sFirstSet = Blanks(name + "First", 3);
        b.sSecondSet = Blanks(name + "Second", 3);
        b.sThirdSet = Blanks(name + "Third", 3);
        return go;
    }

    static void Sprites(SceneManager s)
    {
        // Every single sprite field is shown by the game, so each gets a blank named after its field.
        foreach (FieldInfo f in typeof(SceneManager).GetFields())
        {
            if (f.FieldType == typeof(Sprite))
            {
                f.SetValue(s, Blank(f.Name));
            }
        }
        // One sprite per planet damage step; the animations loop two frames (bars blink their light on frame 1).
        s.saPlanetHealth = Blanks("PlanetHealth", 8);
        s.saPresetAnimation = Blanks("PresentAnimation", 2);
        s.saFlyingEnemy = Blanks("FlyingEnemy", 2);
        s.saFlyingEnemyDMG = Blanks("FlyingEnemyDMG", 2);
        s.saIronBarTwinkle = Blanks("IronBarTwinkle", 2);
        s.saGoldBarTwinkle = Blanks("GoldBarTwinkle", 2);
        s.saDiamondTwinkle = Blanks("DiamondTwinkle", 2);
    }

    // Each item prefab is named as its pool, the name BSCollisionNSetup and MyF switch on.
    static void Prefabs(SceneManager s)
    {
        s.m_gPlanetPrefab = Planet();

        GameObject asteroid = Circle(Item("AstroidN", "Enemy"), 0.5f);
        Smoke(asteroid);
        Children(asteroid, "SelectGUI");
        s.MuiltTypeAsteroidPrefab = Asset(asteroid);
        s.FloorEnemyPrefab = Asset(Enemy("FloorEnemy"));
        GameObject flyer = Enemy("FlyingEnemy");
        Guns(flyer);
        s.FlyingEnemyPrefab = Asset(flyer);
        s.FlyingEnemy2Prefab = Asset(Enemy("FlyingEnemy2"));

        s.SentryPrefab = Asset(Sentry("SentryGun"));
        GameObject sentrySat = Sentry("SentrySat");
        Smoke(sentrySat);
        s.SentrySatPrefab = Asset(sentrySat);
        s.MinePrefab = Asset(Detector("Sat"));
        s.SatalitePrefab = Asset(Detector("SatCom"));
        GameObject box = Item("Box");
        box.AddComponent<BoxCollider2D>();
        Children(box, "SelectGUI");
        s.BoxPrefab = Asset(box);
        s.gShieldPrefab = Shield();
        s.MuiltTypePresentPrefab = Asset(Lit(Circle(Item("PresentN"), 0.5f)));

        // Shots weigh what BSCollisionNSetup sets on their first setup, since a pooled shot gets the prefab's mass
        // back on each reuse.
        GameObject missile = Shot("Missile", 0.3f);
        Smoke(missile);
        s.MissilePrefab = Asset(missile);
        s.LazerPrefab = Asset(Shot("Lazer", 0.05f));
        s.SlowerLazerPrefab = Asset(Shot("SlowerLazer", 0.05f));
        s.OrbitLazerPrefab = Asset(Shot("OrbitLazer", 0.05f));
        s.CannonBallPrefab = Asset(Shot("PlazmaBall", 0.1f));
        s.IronBarPrefab = Asset(Lit(Circle(Item("IronBar"), 0.5f)));
        s.GoldBarPrefab = Asset(Lit(Circle(Item("GoldBar"), 0.5f)));
        s.DiamondBarPrefab = Asset(Lit(Circle(Item("DiamondBar"), 0.5f)));

        s.BlackHolePrefab = Effect("BlackHole");
        s.OrbPrefab = Effect("OrbShatter");
        s.OnPlanetExplosionPrefab = Effect("OnPlanetExplosion");
        s.BigRedExplosionPrefab = Effect("BigRedExplosion");
        s.BigBlueExplosionPrefab = Effect("BigBlueExplosion");
        s.BigGreenExplosionPrefab = Effect("BigGreenExplosion");
        s.SmallRedExplosionPrefab = Effect("SmallRedExplosion");
        s.SmallBlueExplosionPrefab = Effect("SmallBlueExplosion");
        s.SmallGreenExplosionPrefab = Effect("SmallGreenExplosion");
        s.SmallPinkExplosionPrefab = Effect("SmallPinkExplosion");
        s.SmallOrangeExplosionPrefab = Effect("SmallOrangeExplosion");
        s.BulletHit1ExplosionPrefab = Effect("BulletHit1Explosion");
        s.BulletHit2ExplosionPrefab = Effect("BulletHit2Explosion");
        s.RedBlackHolePrefab = Effect("RedBlackHoleExplosion");

        s.m_gPlayerPrefab = Robot();
    }

    static GameObject Planet()
    {
        GameObject go = Circle(Item("Planet", "Ground"), 3f);
        go.tag = "Planet";
        // The game never moves a planet, but its gravity pulls only the items: a dynamic planet would be pushed away
        // by every unit resting on it. Kinematic, it stays put and items still collide with it.
        go.GetComponent<Rigidbody2D>().isKinematic = true;
        Children(go, "GravityRing", "AtmosphereRing");
        return Asset(go);
    }

    static GameObject Enemy(string name)
    {
        GameObject go = Circle(Item(name, "Enemy"), 0.5f);
        Children(go, "SelectGUI");
        return go;
    }

    // Sentry guns and satellites: three guns, a beam per gun, the attack range ring, and a light that flashes on shots.
    static GameObject Sentry(string name)
    {
        GameObject go = Lit(Circle(Item(name), 0.5f));
        Guns(go);
        foreach (string line in Names("Line Line2 Line3"))
        {
            Obj(line, go.transform, typeof(LineRenderer)).SetActive(false);
        }
        Children(go, "AttackRing", "SelectGUI");
        return go;
    }

    // Mines and detector satellites show their detection range.
    static GameObject Detector(string name)
    {
        GameObject go = Circle(Item(name), 0.5f);
        Children(go, "DetectionRing", "SelectGUI");
        return go;
    }

    // The shield sits on its planet's centre, untagged and without a body so nothing pulls or clamps it; asteroids,
    // ships and enemy lazers that enter its trigger die.
    static GameObject Shield()
    {
        GameObject go = Obj("ShieldWeapon", null, typeof(SpriteRenderer), typeof(AnimatedObject), typeof(BSCollisionNSetup));
        CircleCollider2D trigger = go.AddComponent<CircleCollider2D>();
        trigger.isTrigger = true;
        trigger.radius = 5f;
        return Asset(go);
    }

    // The robot: PlayerS and Gun on the collider object at the root, which SceneManager and touches look up.
    // PlayerS.Awake links its body, sprite and Gun itself; Gun.Awake reads tGun.
    static GameObject Robot()
    {
        GameObject go = Circle(Obj("PlayerRocketMan", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(PlayerS),
            typeof(Gun)), 0.5f);
        go.tag = "Player";
        GameObject gun = Obj("Gun", go.transform, typeof(SpriteRenderer));
        // Held at its side, off its centre, so a target on the robot still gives the gun a direction.
        gun.transform.localPosition = new Vector3(0.3f, 0f, 0f);
        GameObject muzzle = Obj("GunSpawn", gun.transform);
        muzzle.transform.localPosition = new Vector3(0f, 0.5f, 0f);

        PlayerS p = go.GetComponent<PlayerS>();
        p.tGun = gun.transform;
        p.tGunSpawn = muzzle.transform;
        p.sRingShoot = Obj("ShootRing", go.transform, typeof(AnimatedObject)).GetComponent<AnimatedObject>();
        p.sRingMove = Obj("MoveRing", go.transform, typeof(AnimatedObject)).GetComponent<AnimatedObject>();
        p.gSpotLight = Obj("Spotlight", go.transform, typeof(Light));
        return Asset(go);
    }

    // CameraMgr.CanvasTextPopUp: the label rises and destroys its parent.
    static GameObject PopupText()
    {
        GameObject go = Obj("PopUpText", null, typeof(RectTransform));
        Obj("Text", go.transform, typeof(RectTransform), typeof(Text), typeof(FadeMoveDie));
        return Asset(go);
    }

    // A pooled item: sprite, body, AnimatedObject and BSCollisionNSetup; tagged Orb so planet gravity takes it.
    static GameObject Item(string name, string layer = null)
    {
        GameObject go = Obj(name, null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(AnimatedObject),
            typeof(BSCollisionNSetup));
        go.tag = "Orb";
        if (layer != null)
        {
            go.layer = LayerMask.NameToLayer(layer);
        }
        return go;
    }

    static GameObject Shot(string name, float mass)
    {
        GameObject go = Circle(Item(name, "Bullet"), 0.2f);
        go.GetComponent<Rigidbody2D>().mass = mass;
        return go;
    }

    // Effects and black holes only need AnimatedObject's place, timed death and pooling.
    static GameObject Effect(string name)
    {
        return Asset(Obj(name, null, typeof(AnimatedObject)));
    }

    static GameObject Circle(GameObject go, float radius)
    {
        go.AddComponent<CircleCollider2D>().radius = radius;
        return go;
    }

    // Presents and bars blink it; guns flash it on each shot.
    static GameObject Lit(GameObject go)
    {
        Obj("Spotlight", go.transform, typeof(Light));
        return go;
    }

    // The smoke trail starts off; BSCollisionNSetup turns it on while the item moves.
    static void Smoke(GameObject go)
    {
        Obj("Smoke", go.transform, typeof(ParticleSystem)).SetActive(false);
    }

    // Gun, Gun2 and Gun3, each with its muzzle as child 0; the side guns show only on the triple types.
    static void Guns(GameObject go)
    {
        string[] names = Names("Gun Gun2 Gun3");
        for (int i = 0; i < names.Length; i++)
        {
            GameObject gun = Obj(names[i], go.transform, typeof(SpriteRenderer));
            gun.transform.localPosition = new Vector3((i == 0 ? 0f : i == 1 ? -0.4f : 0.4f), 0.3f, 0f);
            Obj("Muzzle", gun.transform).transform.localPosition = new Vector3(0f, 0.5f, 0f);
        }
    }

    // Empty children the code finds by name (rings get their LineRenderer from BSCollisionNSetup).
    static void Children(GameObject go, params string[] names)
    {
        foreach (string name in names)
        {
            Obj(name, go.transform);
        }
    }

    static GameObject Asset(GameObject root)
    {
        Player.MakeAsset(root);
        return root;
    }

    // Components are added in order before parenting (a RectTransform first replaces the plain Transform).
    static GameObject Obj(string name, Transform parent, params Type[] comps)
    {
        GameObject go = new GameObject(name);
        foreach (Type t in comps)
        {
            go.AddComponent(t);
        }
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    static string[] Names(string names)
    {
        return names.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    }

    static Sprite Blank(string name)
    {
        Sprite s = new Sprite();
        s.name = name;
        return s;
    }

    static Sprite[] Blanks(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = Blank(name + i);
        }
        return sprites;
    }
}

// Each scene of the game built in code, in its plainest form, and registered with the stand-in
// under its SceneEnum name. Missing art (sprites, clips, textures, fonts, the shader) is a blank
// placeholder asset.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Build;

public static class Scenes
{
    public static void Register()
    {
        Engine.Register(SceneEnum.MenuAcces.ToString(), MenuAcces);
        Engine.Register(SceneEnum.MenuOptions.ToString(), MenuOptions);
        Engine.Register(SceneEnum.MenuCredits.ToString(), MenuCredits);
        Engine.Register(SceneEnum.MenuSelectLevel.ToString(), MenuSelectLevel);
        Engine.Register(SceneEnum.LevelStory.ToString(), Level);
        Engine.Register(SceneEnum.InGame.ToString(), Level);
        LayerMask.names[8] = "Enemy";
    }

    // Every scene: the music source, the event system with its first selection, and D-pad navigation.
    static Canvas Common()
    {
        Add<AudioSource>(Obj("Music", null, "SourceMusic"));
        GameObject es = Obj("EventSystem");
        Add<D_Pad_Select>(es);
        return new Canvas { root = UI("Canvas", null), events = Add<EventSystem>(es) };
    }

    class Canvas { public GameObject root; public EventSystem events; public void Select(Selectable s) { events.firstSelectedGameObject = s.gameObject; } }

    static void MenuAcces()
    {
        Canvas c = Common();
        UIMenuAccess menu = Add<UIMenuAccess>(c.root, "CancelSound", Clip("Cancel"));
        Button play = Button("Play", c.root, menu.OnClickToPlay);
        Chain(play, Button("Options", c.root, menu.OnClickToOptions), Button("Credits", c.root, menu.OnClickToCredits),
            Button("WebSite", c.root, menu.OnClickToWebSite), Button("Exit", c.root, menu.ExitGame));
        c.Select(play);
    }

    static void MenuOptions()
    {
        Canvas c = Common();
        GameObject en = Button("English", c.root, () => { }).gameObject, fr = Button("Francais", c.root, () => { }).gameObject;
        Slider volume = Add<Slider>(UI("Volume", c.root));
        UIMenuOptions menu = Add<UIMenuOptions>(c.root, "goEn", en, "goFr", fr, "goBase1", new[] { volume.gameObject }, "CancelSound", Clip("Cancel"));
        Button base1 = Button("Base", c.root, menu.StateBase);
        Chain(base1, Button("Language", c.root, menu.StateLanguage));
        Chain(volume, en.GetComponent<Button>(), fr.GetComponent<Button>());
        c.Select(base1);
    }

    static void MenuCredits()
    {
        Canvas c = Common();
        Add<UIMenuCredits>(c.root, "CancelSound", Clip("Cancel"));
        c.Select(Add<Button>(UI("Credits", c.root)));
    }

    static void MenuSelectLevel()
    {
        Canvas c = Common();
        UIMenuSelectLevel menu = Add<UIMenuSelectLevel>(c.root, "CancelSound", Clip("Cancel"));
        Button story = Button("Story", c.root, menu.OnClickToPlayStory);
        Chain(story, Button("Prototype", c.root, menu.OnClickToPlayPrototype));
        c.Select(story);
    }

    static RuntimeAnimatorController Controller(params string[] clips)
    {
        RuntimeAnimatorController ac = Asset<RuntimeAnimatorController>("Controller");
        ac.animationClips = System.Array.ConvertAll(clips, n => new AnimationClip { name = n, length = 0.5f, events = new[] { new AnimationEvent { functionName = n } } });
        return ac;
    }

    static void Level()
    {
        bool story = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LevelStory";
        // where Quest.Awake puts the player and the objective in this scene
        Vector3 p = story ? new Vector3(180, 7.91f, -70) : new Vector3(54.39f, 1.004f, -94.35f);
        Vector3 soul = story ? new Vector3(180, 6.68f, 60) : new Vector3(75, .01f, -155);
        Canvas c = Common();
        GameObject fx = Obj("FXManager");
        Add<AudioSource>(fx);
        GameObject ctrl = Obj("Controler");
        Add<Controler>(ctrl); Add<TimeSlow>(ctrl); Add<ComboList>(ctrl); Add<AudioManager>(ctrl);
        GameObject cam = Obj("Main Camera", null, "MainCamera", p.x, p.y + 30, p.z - 40);
        Add<Camera>(cam); Add<CameraControl>(cam); Add<BlacknWhite>(cam, "shader", Asset<Shader>("BlacknWhite"));
        Add<Camera>(Obj("MiniMapCamera", null, null, p.x, p.y + 100, p.z));
        Box<BoxCollider>(Obj("Ground", null, "Ground", p.x, p.y - 1.5f, p.z), 1).transform.localScale = new Vector3(1000, 1, 1000);

        // the prefabs the player instantiates
        GameObject explosion = Engine.Prefab(Obj("Explosion"));
        Add<ParticleSystem>(explosion);
        GameObject sphere = Engine.Prefab(Obj("AttractSphere"));
        Add<AttractSphere>(sphere); Box<SphereCollider>(sphere, 0.5f, true);
        GameObject midle = Obj("MidleAttack");
        Add<Amaterasu>(Particles("Amaterasu", midle, 2).gameObject);
        Engine.Prefab(midle);
        GameObject collision = Engine.Prefab(Obj("CollisionAttack"));
        Add<CollisionAmaterasu>(collision, "Explosion", explosion); Box<SphereCollider>(collision, 1.5f, true);
        GameObject tornado = Engine.Prefab(Obj("Tornado"));
        Add<TornadeAttract>(tornado); Add<CollisionTornado>(tornado); Box<BoxCollider>(tornado, 6, true);

        // the objective and its escort path
        GameObject objective = Obj("Soul", null, null, soul.x, soul.y, soul.z);
        EscortWalker walker = Add<EscortWalker>(objective, "fSpeed", 4f, "waypoints", new[] {
            Obj("Waypoint1", null, null, soul.x, soul.y, soul.z).transform, Obj("Waypoint2", null, null, soul.x, soul.y, soul.z + 10).transform,
            Obj("Waypoint3", null, null, soul.x + 10, soul.y, soul.z + 10).transform });
        walker.enabled = false;
        Add<ElementToDefend>(objective, "iLifeMaximum", 100, "iLifeActual", 100, "walker", walker);

        // the player
        GameObject player = Obj("Player", null, "Player", p.x, p.y, p.z);
        GameObject model = Obj("Model", player);
        Add<Animator>(model, "runtimeAnimatorController", Controller("x_Attack_1", "x_Attack_2", "x_Attack_3", "x_Attack_4", "y_Attack_1", "y_Attack_2", "y_Attack_3", "Combo_2"));
        GameObject weapon = Obj("Weapon", model, "Attack", 0, 0, 1.5f);
        weapon.layer = LayerMask.NameToLayer("Ignore Raycast"); // the hitbox doesn't stop the player's own dash
        Add<AudioSource>(weapon);
        PlayerAttack attack = Add<PlayerAttack>(weapon, "RandomHitsAndSwings", new[] { Clip("Hit1"), Clip("Hit2"), Clip("Hit3"), Clip("Hit4"), Clip("Hit5"), Clip("Swing1"), Clip("Swing2"), Clip("Swing3") });
        BoxCollider weaponCollider = Box<BoxCollider>(weapon, 2, true, false);
        Add<TempScriptAttacks>(model, "pa", attack);
        Add<Rigidbody>(player, "useGravity", false);
        Box<BoxCollider>(player, 1);
        Add<AudioSource>(player);

        // the level, whose children are the HUD that MenuToGame hides until play
        GameObject hud = UI("HUD", null);
        Slider lifeSlider = Add<Slider>(UI("LifeSlider", hud)), manaSlider = Add<Slider>(UI("ManaSlider", hud));
        Add<MainCharacterComponents>(player, "iLifeMaximum", 100, "iLifeActual", 100, "iManaMaximum", 100, "iManaActual", 100,
            "fLifeRegeneration", 0.5f, "fManaRegeneration", 0.5f, "fDelayToRegenerate", 0.1f, "lifeSlider", lifeSlider, "manaSlider", manaSlider);
        Add<PlayerControler>(player, "AttractSphere", sphere, "MidleAttack", midle, "CollisionAttack", collision, "Tornado", tornado,
            "FXManager", fx, "AudioRunning", Add<AudioSource>(Obj("Running", player), "clip", Clip("Running")),
            "AudioHeartBeat", Add<AudioSource>(Obj("HeartBeat", player), "clip", Clip("HeartBeat")),
            "FXSuffering", new[] { Clip("Pain1"), Clip("Pain2") }, "FXTimeStop", Clip("TimeStop"), "FXCastTornado", Clip("CastTornado"), "MidleAttackspeed", 10f);
        Add<ComboMaker>(player, "collider", weaponCollider, "pa", attack);

        Image barLife = Image("LifeBorder", hud), slash = Image("LifeSlash", hud), life = Image("PlayerLife", hud);
        Text countDeath = Text("CountDeath", hud), comboKill = Text("ComboKill", hud);
        Image special = Image("Special", hud);
        Text("SpecialLabel", special.gameObject, "RT");
        Add<SpecialDisplay>(special.gameObject);
        foreach (var spe in new[] { ("SpeUp", 1, "Attract sphere"), ("SpeLeft", 2, "Tornado"), ("SpeRight", 0, "Amaterasu") })
        {
            GameObject b = UI(spe.Item1, hud);
            Image(spe.Item1 + "Frame", b); Image(spe.Item1 + "Fill", b); Text(spe.Item1 + "Name", b, spe.Item3);
            Add<ButtonManaDisplay>(b, "iNbAttack", spe.Item2);
        }
        GameObject stop = UI("StopTime", hud);
        Image("StopTimeTouch", stop); Image("StopTimeMana", stop); Text("StopTimeName", stop, "LT Stop time");
        Add<StopTimeDisplayUI>(stop);

        GameObject items = UI("Items", hud);
        object[] slots = new object[16];
        ItemActive[] potions = new ItemActive[4];
        string[] dirs = { "Up", "Down", "Right", "Left" };
        for (int i = 0; i < 4; i++)
        {
            potions[i] = Add<ItemPotions>(UI("Item" + dirs[i], items), "uiTypeOfObject", (ItemBaseComponents.Item_Type)i, "iNumberOfUses", 3, "associateTouch", (ItemActive.TOUCH)i);
            new object[] { "item" + dirs[i], potions[i], "item" + dirs[i] + "Background", Image("Item" + dirs[i] + "Background", items) }.CopyTo(slots, 4 * i);
        }
        Add<UIItems>(items, slots);
        Add<Items_Script_CB>(player, "itemsEquiped", potions);

        Image marker = Image("Destination", hud);
        Add<Destination>(marker.gameObject, "tDestination", objective.transform, "OnScreen", Asset<Sprite>("OnScreen"), "OffScreen", Asset<Sprite>("OffScreen"), "Distance", Text("DestinationDistance", hud));
        RawImage map = Add<RawImage>(UI("MiniMap", hud));
        Image mapBackground = Image("MiniMapBackground", hud);
        Add<MiniMapUpdate>(UI("MiniMapUpdate", hud), "goMiniMap", map.gameObject, "backgroundMiniMap", mapBackground.gameObject, "camMiniMap", GameObject.Find("MiniMapCamera").GetComponent<Camera>(),
            "rtMapTest", Asset<RenderTexture>("MapTest"), "rtMapStory", Asset<RenderTexture>("MapStory"), "spriteMapTest", Asset<Sprite>("MapTest"), "spriteMapStory", Asset<Sprite>("MapStory"));
        GameObject textBox = UI("TextBox", hud);
        Text("TextBoxText", textBox);
        Add<TextBox>(UI("TextBoxControl", hud));
        Add<FPScount>(UI("FPS", hud));

        // the pause menu
        GameObject pause = UI("PauseMenu", null);
        Image pausePanel = Image("PausePanel", pause), optionsPanel = Image("OptionsPanel", pause), combosPanel = Image("CombosPanel", pause);
        Text("CombosText", combosPanel.gameObject, "X X / X X X / X X Y / X X X X / X X Y Y / X X X Y / Y Y / Y Y Y");
        Toggle miniMapToggle = Add<Toggle>(UI("MiniMapToggle", optionsPanel.gameObject), "on", true), itemsToggle = Add<Toggle>(UI("ItemsToggle", optionsPanel.gameObject), "on", true);
        Slider sensitivity = Add<Slider>(UI("CameraSensitivity", optionsPanel.gameObject));
        LevelPauseMenu menu = Add<LevelPauseMenu>(pause, "pausePanel", pausePanel, "nameQuest", Text("QuestName", pausePanel.gameObject), "descriptionQuest", Text("QuestDescription", pausePanel.gameObject),
            "optionsPanel", optionsPanel, "combolistPanel", combosPanel, "minimapToggleGO", miniMapToggle.gameObject, "Panel", Add<AudioSource>(pause), "CancelSound", Clip("Cancel"));
        Button resume = Button("Resume", pausePanel.gameObject, menu.ResumeGame);
        Chain(resume, Button("Options", pausePanel.gameObject, menu.OptionsMenu), Button("Combos", pausePanel.gameObject, menu.CombosList), Button("Quit", pausePanel.gameObject, menu.ReturnSelectionMenu));
        UIOptions options = Add<UIOptions>(pause, "cameraSensibility", sensitivity);
        sensitivity.onValueChanged.AddListener(v => options.ChangeSensibility());
        miniMapToggle.onValueChanged.AddListener(v => options.ChangeMiniMapToggle());
        itemsToggle.onValueChanged.AddListener(v => options.ChangeItemsToggle());
        Chain(miniMapToggle, itemsToggle, sensitivity);
        Add<MenuPauseDisplay>(pause, "backgroundMiniMap", Image("PauseMiniMapBackground", pause), "miniMapImage", Add<RawImage>(UI("PauseMiniMap", pause)), "pause", menu);
        c.Select(resume);

        // world: props, tram, pool, effects
        foreach (var prop in new[] { ("Bench", "Bench", 6f, 0f), ("Trash", "Trashes", -6f, 0f), ("Lamp", "Lamp", 0f, -6f) })
        {
            GameObject go = Obj(prop.Item1, null, prop.Item2, p.x + prop.Item3, p.y, p.z + prop.Item4);
            Box<BoxCollider>(go, 1);
            for (int i = 0; i < (prop.Item2 == "Bench" ? 2 : 1); i++)
            {
                GameObject piece = Obj(prop.Item1 + "Piece" + i, go);
                Add<MeshRenderer>(piece);
                Box<BoxCollider>(piece, 0.5f, false, false);
            }
            Add<ObjectBreak>(go, "BreakingFX", Clip("Break"));
        }
        GameObject tram = Obj("Tram", null, null, p.x - 100, p.y, p.z + 100);
        GameObject tramEnd = Obj("TramEnd", null, null, p.x + 100, p.y, p.z + 100);
        TramScript tramScript = Add<TramScript>(tram, "tEnd", tramEnd.transform, "fSpeed", 50f, "TimeToSpawn", 3f);
        Add<TramSpawn>(tram, "Tram", tram, "TramEnd", tramEnd, "TramAssociated", tramScript);
        GameObject poolModel = Engine.Prefab(Obj("PoolModel"));
        Add<PoolEnnemy>(poolModel); Add<Rigidbody>(poolModel, "useGravity", false);
        Add<TestPool>(Obj("TestPool"), "model", poolModel);
        Add<ExplodeFx>(Obj("ExplodeFx"), "ParticleExplode", Particles("Explode", GameObject.Find("ExplodeFx")));

        // the start screen and the defeat panel, then the level's own scripts
        // the level comes last, so that MenuToGame hides its HUD after the other scripts' Start
        GameObject level = Obj("Level");
        hud.transform.SetParent(level.transform, false);
        GameObject startScreen = UI("StartScreen", null);
        GameObject tips = UI("Tips", startScreen);
        MenuToGame menuToGame = level.AddComponent<MenuToGame>();
        Add<LoadingDisplay>(startScreen, "menuToGame", menuToGame, "buttonToPress", Image("PressA", startScreen, false), "progressLoading", Image("LoadingBar", startScreen),
            "Controller", UI("ControllerImage", startScreen), "TipsContenair", tips,
            "tips", new[] { Text("Tip1", tips, "Chain X and Y to make combos."), Text("Tip2", tips, "Hold RT and press X, Y or B for a special."), Text("Tip3", tips, "LT slows time for 100 mana.") });
        GameObject defeat = UI("DefeatScreen", null);
        Image defeatPanel = Image("DefeatPanel", defeat);
        LevelComponents lc = Add<LevelComponents>(level, "uiNumberEnemyMaximum", 3u);
        // enemies after the level, which sees a hit taken on the next frame
        foreach (var e in new[] { ("Enemy1", "Enemy", 12f, 100), ("Enemy2", "Enemy", -12f, 100), ("Elite", "Elite", 20f, 150) })
        {
            GameObject go = Obj(e.Item1, null, e.Item2, p.x + e.Item3, p.y, p.z + 10);
            go.layer = LayerMask.NameToLayer("Enemy");
            GameObject body = Obj("Model", go);
            GameObject drop = Obj("Drop", body, null, 0, 0.5f, 0);
            Add<Rigidbody>(drop, "velocity", new Vector3(0, -2, 0), "useGravity", false);
            Box<SphereCollider>(drop, 0.1f);
            Add<BloodOnCollideFX>(drop, "Audio", Add<AudioSource>(drop), "Clip", Clip("BloodDrop"));
            Particles("Blood", go);
            Add<Enemy_Script>(go, "anim", Add<Animator>(go, "runtimeAnimatorController", Controller("Hited")));
            Add<EnemyComponents>(go, "iLifeMaximum", e.Item4, "iLifeActual", e.Item4, "iStrenghtEnemy", 5);
            Add<NavMeshAgent>(go);
            Add<Rigidbody>(go, "useGravity", false);
            Box<BoxCollider>(go, 1);
        }
        Add<UIDefeat>(defeat, "Defeat", Text("DefeatText", defeatPanel.gameObject), "lc", lc, "panel", defeatPanel);
        Button("DefeatReturn", defeatPanel.gameObject, menu.ReturnSelectionMenu);
        Add<Quest>(level, "FXManager", fx, "FXQuestCompleted", Clip("QuestCompleted"), "Player", player.GetComponent<MainCharacterComponents>(), "fTimePQuest", 60f);
        Add<UIClass>(level, "barLife", barLife, "LifeSlash", slash, "slashes", new[] { Asset<Sprite>("Slash1"), Asset<Sprite>("Slash2") },
            "bloodBorder", new[] { Asset<Sprite>("Blood0"), Asset<Sprite>("Blood1"), Asset<Sprite>("Blood2"), Asset<Sprite>("Blood3"), Asset<Sprite>("Blood4") },
            "playerLife", life, "playerLifeBackground", Image("PlayerLifeBackground", hud), "countDeath", countDeath, "comboKill", comboKill);
    }
}

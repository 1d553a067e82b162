// The start's scenes: each builder makes the objects that the scene file would hold, adds the game's
// own components and sets their fields. Sprites, textures, clips and materials are blank
// placeholders with a name.
using System;
using System.Linq;
using ControlFreak2;
using CoverShooter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Scene 0 is the menu and scene 1 the gameplay; each builder is handed over as a delegate to
    /// run when its scene loads.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register(0, "MainMenu", MainMenu);
        SceneManager.Register(1, "Gameplay", Gameplay);
    }

    /// <summary>
    /// UI objects get a RectTransform as they are created. A null parent leaves the object at the
    /// root. With worldPositionStays false the parent is set before activation, so the active flag
    /// is applied in place.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, bool ui = false)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.transform.SetParent(parent?.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The text object is always active.
    /// </summary>
    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = Obj(name, parent, true, true).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, GameObject parent, Sprite sprite = null, bool active = true)
    {
        Image image = Obj(name, parent, active, true).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// Makes count blank assets, naming each by its index; for example Named&lt;AudioClip&gt;(2, …)
    /// gives "click" and "buy".
    /// </summary>
    static T[] Named<T>(int count, Func<int, string> name) where T : UnityEngine.Object, new() =>
        Enumerable.Range(0, count).Select(i => new T { name = name(i) }).ToArray();

    static void MainMenu()
    {
        // One root object carries MainUtill, setting, openLink and the AudioSource that MainUtill
        // is given.
        GameObject utillObj = Obj("MainUtill");
        var utill = utillObj.AddComponent<MainUtill>();
        var settings = utillObj.AddComponent<setting>();
        utillObj.AddComponent<openLink>();
        utill.AS = utillObj.AddComponent<AudioSource>();
        utill.ACC = Named<AudioClip>(2, i => i == 0 ? "click" : "buy");

        GameObject black = Img("BlackScreen", null).gameObject;
        GameObject guns = Obj("Guns");
        // Seven gun objects under Guns, of which only Gun0 starts active.
        GameObject[] busues = Enumerable.Range(0, 7).Select(i => Obj("Gun" + i, guns, i == 0)).ToArray();
        // Three skins per gun: index 7 gives 7 / 3 = 2 and 7 % 3 = 1, so "Gun2Skin1".
        Func<int, string> skinName = i => "Gun" + i / 3 + "Skin" + i % 3;
        // 21 sprites = 7 guns × 3 skins; the textures below reuse the same names.
        Sprite[] skinSprites = Named<Sprite>(21, skinName);

        // The menu is the only active panel; vehicle selection, level selection, loading, shop and
        // settings start inactive at the root.
        GameObject menu = Obj("MainMenu");
        var panal = menu.AddComponent<PanalController>();
        Text coins1 = Txt("Coins1", menu);
        GameObject vehicals = Obj("VehicalSelection", null, false);
        GameObject levels = Obj("LevelSelection", null, false);
        GameObject loadingScene = Obj("AnimatedLoadingScene", null, false);
        GameObject shop = Obj("Shop", null, false);
        GameObject settingPanel = Obj("Setting", null, false);

        // Current, Next and Back link the panels in a ring: menu to vehicle selection, vehicle
        // selection to level selection, and level selection back to menu, with Back pointing the
        // other way.
        panal.Current = menu;
        panal.Next = vehicals;
        panal.Back = menu;
        panal.BlackScreen = black;
        // The coin store starts shown and the in-app store hidden, matching CoinBtn starting with
        // the Pressed sprite and InappBtn with NotPressed.
        panal.CoinsStore = Obj("CoinsStore", shop);
        panal.InappStore = Obj("InappStore", shop, false);
        panal.Pressed = new Sprite { name = "Pressed" };
        panal.NotPressed = new Sprite { name = "NotPressed" };
        panal.CoinBtn = Img("CoinBtn", shop, panal.Pressed).gameObject;
        panal.InappBtn = Img("InappBtn", shop, panal.NotPressed).gameObject;
        panal.CoinBtn.AddComponent<Button>();
        panal.InappBtn.AddComponent<Button>();
        panal.Guns = guns;
        panal.AnimatedLoadingScene = loadingScene;

        var vs = vehicals.AddComponent<VehicalSelection>();
        vs.Current = vehicals;
        vs.Next = levels;
        vs.Back = menu;
        vs.BlackScreen = black;
        vs.Guns = guns;
        vs.Busues = busues;
        // One material per gun, named Gun0 to Gun6.
        vs.weaponMats = Named<Material>(7, i => "Gun" + i);
        vs.WeaponTexture = Named<Texture>(21, skinName);
        vs.WeaponImages = skinSprites;
        // Each stat array and the price array has seven entries, one per gun index; gun 0 costs 0.
        vs.SpeedArr = new[] { 0.5f, 0.55f, 0.6f, 0.7f, 0.75f, 0.85f, 0.95f };
        vs.ACCArr = new[] { 0.4f, 0.5f, 0.6f, 0.65f, 0.7f, 0.8f, 0.9f };
        vs.HandArr = new[] { 0.6f, 0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.85f };
        vs.PowerArr = new[] { 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 1f };
        vs.VehicalPrices = new[] { 0, 5000, 10000, 15000, 20000, 25000, 30000 };
        vs.Speed = Img("Speed", vehicals);
        vs.Acceleration = Img("Acceleration", vehicals);
        vs.Hand = Img("Hand", vehicals);
        vs.Power = Img("Power", vehicals);
        // The four stat bars start empty, so show prints "fill 0.00" for them until something sets
        // them.
        foreach (Image bar in new[] { vs.Speed, vs.Acceleration, vs.Hand, vs.Power }) bar.fillAmount = 0;
        vs.skinLock1 = Obj("SkinLock1", vehicals);
        vs.skinLock2 = Obj("SkinLock2", vehicals);
        // The lock, unlock, buy and insufficient-coins objects start hidden.
        vs.Lock = Obj("Lock", vehicals, false);
        vs.UnlockBtn = Obj("UnlockBtn", vehicals, false);
        vs.SkinBuyBtn = Obj("SkinBuyBtn", vehicals, false);
        vs.buyImage = Obj("BuyImage", vehicals, false);
        vs.priceTxt = Txt("Price", vehicals, "0");
        // The three skin slots start with gun 0's sprites, Gun0Skin0 to Gun0Skin2.
        vs.WeaponPlaces = Enumerable.Range(0, 3).Select(i => Img("Skin" + i, vehicals, skinSprites[i])).ToArray();
        vs.insufficent = Obj("Insufficient", vehicals, false);
        vs.userCoin = Txt("Coins2", vehicals);
        vs.AnimatedLoadingScene = loadingScene;

        var ls = levels.AddComponent<LevelSelection>();
        ls.Current = levels;
        ls.Next = menu;
        ls.Back = vehicals;
        ls.BlackScreen = black;
        ls.Panel1 = Obj("Page1", levels);
        ls.Panel2 = Obj("Page2", levels, false);
        ls.simpleLvl = new Sprite { name = "Level" };
        ls.selectedLevel = new Sprite { name = "LevelSelected" };
        // Ten level buttons: indexes 0–4 go on Page1 and 5–9 on the inactive Page2.
        ls.Buttons = Enumerable.Range(0, 10).Select(i => Img("Level" + i, i < 5 ? ls.Panel1 : ls.Panel2, ls.simpleLvl).gameObject).ToArray();
        for (int i = 0; i < 10; i++)
        {
            ls.Buttons[i].AddComponent<Button>();
            // Each button gets a number text from 1 to 10 and an active Lock child.
            Txt("Number", ls.Buttons[i], (i + 1).ToString());
            Obj("Lock", ls.Buttons[i]);
        }
        // Level texts run from "Level 1" to "Level 10"; only the first level has its own
        // description.
        ls.LevelNumberTxt = Enumerable.Range(1, 10).Select(i => "Level " + i).ToArray();
        ls.LevelDescriptionTxt = Enumerable.Range(1, 10).Select(i => i == 1 ? "Land near the enemy base" : "Clear enemy base " + i).ToArray();
        ls.WeaponsSprite = Named<Sprite>(10, i => "Weapon" + i);
        ls.userCoin = Txt("Coins3", levels);
        ls.levelNumberTxt = Txt("LevelNumber", levels);
        ls.objectiveTxt = Txt("Objective", levels);
        ls.weaponImage = Img("Weapon", levels);
        ls.loading = Obj("Loading", levels, false);
        ls.LoadingTXT = Txt("LoadingText", ls.loading, "0");

        // The loading object is inactive, so LoadingAnimation's OnEnable, which reads
        // LoadingTextCounter, can only run after both components are on it.
        loadingScene.AddComponent<LoadingAnimation>();
        loadingScene.AddComponent<LoadingTextCounter>().LoadingText = Txt("Counter", loadingScene, "0");

        // Five coin texts are handed to MainUtill: the menu's, the two selection panels', the
        // shop's, and a root one made below.
        utill.VehicalSelection = vehicals;
        utill.mainmenu = menu;
        utill.shopobj = shop;
        utill.BlackScreen = black;
        utill.Setting = settingPanel;
        utill.CoinsText1 = coins1;
        utill.CoinsText2 = vs.userCoin;
        utill.CoinsText3 = ls.userCoin;
        utill.CoinsText4 = Txt("Coins4", shop);
        // The sound and control ticks sit inside the inactive settings panel; they are active
        // themselves, so they show as soon as the panel does.
        settings.SoundOn = Obj("SoundOn", settingPanel);
        settings.SoundOf = Obj("SoundOff", settingPanel);
        settings.UITick = Obj("UITick", settingPanel);
        settings.SteeringTick = Obj("SteeringTick", settingPanel);
        settings.TiltTick = Obj("TiltTick", settingPanel);
        // The exit panel and both ad offers start hidden; the reward button starts shown.
        utill.Exit = Obj("Exit", null, false);
        utill.CoinsText5 = Txt("Coins5", null);
        utill.rewardbtn = Obj("RewardButton");
        utill.AllVehcialsADD = Obj("AllVehiclesAd", null, false);
        utill.ALLLevelsADD = Obj("AllLevelsAd", null, false);
    }

    static void Gameplay()
    {
        var gm = Obj("GameManager").AddComponent<gameplaymanager>();
        // The three level roots start inactive; the parachute drop sits under lvl1 at a height of
        // 400.
        gm.lvl1 = Obj("lvl1", null, false);
        GameObject drop = Obj("ParachuteDrop", gm.lvl1);
        drop.transform.position = new Vector3(0, 400, 0);
        var para = drop.AddComponent<parachuteController>();
        // The drop moves itself: Player is its own transform.
        para.Player = drop.transform;
        para.rb = drop.AddComponent<Rigidbody>();
        para.Anim = drop.AddComponent<Animator>();
        para.Parachute = Obj("Parachute", drop, false);
        // The parachute starts hidden and at zero scale.
        para.Parachute.transform.localScale = new Vector3(0, 0, 0);
        // Positions are set in world space. lvl1 stays at the origin, so these equal the local
        // offsets: the camera sits 2 above and 6 behind, and the reference 6 above, 12 behind and
        // tilted 20° about x.
        para.camera = Obj("ParachuteCamera", drop);
        para.camera.transform.position = new Vector3(0, 402, -6);
        para.paraReference = Obj("ParaReference", drop);
        para.paraReference.transform.position = new Vector3(0, 406, -12);
        para.paraReference.transform.rotation = Quaternion.Euler(20, 0, 0);
        gm.parachuteDrop = drop;
        gm.lvl2 = Obj("lvl2", null, false);
        gm.lvl3 = Obj("lvl3", null, false);

        // The player starts inactive. Its motor is added before the Animator, but its Awake, which
        // maps the Animator to the motor, only runs on activation, when both are present.
        gm.Playerobj = Obj("Player", null, false);
        var motor = gm.Playerobj.AddComponent<CharacterMotor>();
        gm.Playerobj.AddComponent<Animator>();
        var gun = gm.Playerobj.AddComponent<BaseGun>();
        gun.Name = "Pistol";
        gun.LoadedBulletsLeft = 12;
        // Weapon is a struct field, so this assignment writes into the motor's own copy.
        motor.Weapon.Gun = gun;
        motor.IsEquipped = true;
        gm.Playerobj.AddComponent<ResetOnDeath>();
        gm.Playerobj.AddComponent<MouseLock>();
        gm.mainCamera = Obj("MainCamera", null, false);
        gm.CircleParticles = Obj("CircleParticles", null, false);
        // Ten spawn points spaced 10 apart along x at z = 20; for example Position3 is at (30, 0,
        // 20).
        gm.Playerpositions = Enumerable.Range(0, 10).Select(i => Obj("Position" + i)).ToArray();
        for (int i = 0; i < 10; i++) gm.Playerpositions[i].transform.position = new Vector3(10 * i, 0, 20);

        // Ten inactive missions, each with three inactive stages holding one enemy with a
        // KillCounter.
        gm.allMissions = new MissionManager[10];
        for (int n = 0; n < 10; n++)
        {
            GameObject missionObj = Obj("Mission" + n, null, false);
            var mission = gm.allMissions[n] = missionObj.AddComponent<MissionManager>();
            mission.mission = Enumerable.Range(0, 3).Select(k => Obj("Stage" + n + "_" + k, missionObj, false)).ToArray();
            for (int k = 0; k < 3; k++) Obj("Enemy" + n + "_" + k, mission.mission[k]).AddComponent<KillCounter>();
            // Stage thresholds of 1, 2 and 3 kills, with 3 kills completing the mission.
            mission.enemiestokill = new[] { 1, 2, 3 };
            mission.enemytokill = 3;
            mission.totalMission = 2;
        }

        gm.shootingUI = Obj("ShootingUI");
        Text ammo = Txt("Ammo", gm.shootingUI);
        // The ammo text reads from the player's motor.
        ammo.gameObject.AddComponent<GunAmmo>().Motor = motor;
        gm.Scopebtn = Obj("ScopeButton", gm.shootingUI, false);
        gm.ChangeWeapon = Obj("ChangeWeapon", gm.shootingUI).AddComponent<TouchButton>();
        gm.parachuteUI = Obj("ParachuteUI");
        gm.Joystickhand = Obj("JoystickHand", null, false);
        gm.ParaChutehand = Obj("ParachuteHand", null, false);
        gm.objective = Obj("Objective");
        gm.objectiveTxt = Txt("ObjectiveText", gm.objective, "Kill the enemies of the base");
        gm.pausePanal = Obj("PausePanel", null, false);
        gm.failPanal = Obj("FailPanel", null, false);
        gm.completePanal = Obj("CompletePanel", null, false);
        gm.gameplaypanal = Obj("GameplayPanel");
        gm.loadingPanal = Obj("LoadingPanel", null, false);
        gm.LoadingTXT = Txt("LoadingText", gm.loadingPanal, "0");
        gm.missionCompletetxt = Enumerable.Range(1, 10).Select(i => "Mission " + i + " complete").ToArray();

        GameObject audio = Obj("Audio");
        audio.AddComponent<AudioSource>();
        // Three wind clips, "wind1" to "wind3".
        audio.AddComponent<RandomAudio>().Clips = Named<AudioClip>(3, i => "wind" + (i + 1));
    }
}

// Stands for the loading screen's animation clip: while its object is active it raises the
// counter from 0 to 100 over 3 s, then hides the object.
public class LoadingAnimation : MonoBehaviour
{
    float elapsed;

    /// <summary>
    /// Runs on every activation, so each showing of the loading screen restarts the counter from 0.
    /// </summary>
    void OnEnable()
    {
        elapsed = 0;
        GetComponent<LoadingTextCounter>().counter = 0;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // The counter is the elapsed share of 3 s, capped at 100; for example 1.5 s gives 50. At a
        // time scale of 1 that takes about 90 frames of 1/30 s.
        GetComponent<LoadingTextCounter>().counter = (int)Math.Min(100, elapsed / 3 * 100);
        // Hiding the object ends its updates; the next activation starts again through OnEnable.
        if (elapsed >= 3) gameObject.SetActive(false);
    }
}

using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes as their scene files would hold them: the objects that src/'s fields name, with the
/// fields set. Objects that hold a script are named after its class, the others after the field.
/// Art is blank: a sprite is only a name.
/// </summary>
public static class Scenes
{
    public static void Build(int index)
    {
        if (index == 1) Menu();
        else Level();
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Sprite[] Sprites(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
    }

    static Button Button(string name, GameObject parent, string sprite)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<Image>().sprite = new Sprite { name = sprite };
        return g.AddComponent<Button>();
    }

    /// <summary>An enemy: its body's collider holds the EYE at head height; Bullet holds the muzzle and the fire, hidden.</summary>
    static void Enemy(string name, GameObject level, Vector3 at)
    {
        EnemyAI e = Add<EnemyAI>(name, level);
        e.transform.position = at;
        e.gameObject.AddComponent<Animator>();
        SphereCollider body = e.gameObject.AddComponent<SphereCollider>();
        body.center = new Vector3(0, 1.2f, 0);
        body.radius = 0.8f;
        e.EYE = Obj("EYE", e.gameObject);
        e.EYE.transform.position = at + new Vector3(0, 1.6f, 0);
        e.Bullet = Obj("Bullet", e.gameObject);
        Obj("muzzle", e.Bullet, false);
        Obj("fire", e.Bullet, false);
    }

    static void Menu()
    {
        UIData data = Add<UIData>("UIData");
        data.DontDestroyObject = data.gameObject;
        GameObject audio = Obj("AudioSource");
        Add<AudioSource>("music", audio);
        Add<AudioSource>("click", audio);

        MainMenu m = Add<MainMenu>("MainMenu");
        m.newGamPanel = Obj("newGamPanel");
        m.MyToggle = Add<Toggle>("MyToggle", m.newGamPanel);
        m.MyToggle.gameObject.AddComponent<StarNT>();
        m.LevelPanel = Obj("LevelPanel", null, false);
        m.MapPanel = Obj("MapPanel", m.LevelPanel);
        m.MapPanel.AddComponent<MapPanelShow>();
        GameObject levels = Obj("Levels", m.MapPanel);
        for (int i = 1; i <= 21; i++) Button("Level" + i, levels, "level" + i).interactable = false;
        m.levelSelect = Sprites("levelSelect", 21);
        m.shopPanel = Obj("shopPanel", m.LevelPanel, false);
        m.shopPanel.AddComponent<ShoppanelShow>();
        m.SettingPanel = Obj("SettingPanel", m.LevelPanel, false);
        m.SettingPanel.AddComponent<SettingPanelShow>();
        m.music = new[] { Add<Image>("music0", m.SettingPanel).gameObject, Add<Image>("music1", m.SettingPanel).gameObject };
        m.musicoN = Sprites("musicoN", 2);
        m.musicoFF = Sprites("musicoFF", 2);
        m.AutomAim = Sprites("AutomAim", 2);
        m.AutoAimButton = Button("AutoAimButton", m.SettingPanel, "AutomAim0");
        m.sensitivity = Add<Slider>("sensitivity", m.SettingPanel);
        m.GoldText = Add<Text>("GoldText", m.LevelPanel);
        m.btn_lvl_unlock = Obj("btn_lvl_unlock", m.LevelPanel);
        m.btn_lvl_removeads = Obj("btn_lvl_removeads", m.LevelPanel);
        m.QuitPanel = Obj("QuitPanel", null, false);
        m.loadingPanel = Obj("loadingPanel", null, false);
        StrategyUI strategy = Add<StrategyUI>("StrategyUI");
        m.LoadRward = strategy.LoadAward = Obj("LoadRward", null, false);
        strategy.CallLoadAward500 = Obj("CallLoadAward500", null, false);
        strategy.FreeCoin = Obj("FreeCoin", null, false);
        strategy.CallFreeCoin500 = Obj("CallFreeCoin500", null, false);
        GameObject notEnough = Obj("NotEnoughCoins", m.shopPanel, false);
        notEnough.AddComponent<NotEnoughCoinsothersAddCoin>().AddCoin = strategy.FreeCoin;
        notEnough.AddComponent<Tishi>();
        m.LoadRward.AddComponent<DelayFo>().Fo = Obj("LoadRwardClose", m.LoadRward);
        strategy.FreeCoin.AddComponent<DelayFo>().Fo = Obj("FreeCoinClose", strategy.FreeCoin);
        Obj("Test").AddComponent<Test>();
    }

    static void Level()
    {
        GamePlayDesign d = Add<GamePlayDesign>("GamePlayDesign");
        d.LevelsToEnable = Obj("LevelsToEnable");
        d.PlayerTransformationPosition = Obj("PlayerTransformationPosition");
        for (int i = 1; i <= 21; i++)
        {
            Obj("Level" + i, d.LevelsToEnable, false);
            Obj("SpawnPoint" + i, d.PlayerTransformationPosition).transform.position = new Vector3(100 * (i - 1), 0, 0);
        }
        GameObject level1 = d.LevelsToEnable.transform.GetChild(0).gameObject;
        Enemy("EnemyAI", level1, new Vector3(0, 0, 15));
        Enemy("EnemyAI1", level1, new Vector3(0, 0, -35));
        Enemy("EnemyAI2", level1, new Vector3(30, 0, 0));
        GameObject crate = Obj("crate", level1);
        crate.tag = "crate";
        crate.transform.position = new Vector3(3, 0, 16);
        GameObject wall = Obj("wall", level1);
        wall.transform.position = new Vector3(15, 0, 0);
        wall.AddComponent<SphereCollider>().radius = 2;
        wall.GetComponent<SphereCollider>().center = new Vector3(0, 1.5f, 0);
        d.player = d.Player = Obj("player");
        d.player.tag = "Player";
        d.player.AddComponent<vp_FPInput>();
        d.player.AddComponent<vp_FPPlayerDamageHandler>();
        d.player.AddComponent<SphereCollider>().center = new Vector3(0, 1.5f, 0);
        d.MousePad = Add<vp_UITouchLook>("MousePad").gameObject;
        d.AutoAim = Add<vp_NGUICrosshair>("AutoAim").gameObject;
        d.HUD = Add<FightingAD>("HUD").gameObject;
        d.enemiesTargetText = Add<Text>("enemiesTargetText", d.HUD);
        d.AutomAim = Sprites("AutomAim", 2);
        d.AutoAimButton = Button("AutoAimButton", d.HUD, "AutomAim0");
        d.Knob = Obj("Knob", d.HUD, false);
        d.enemyPanal = Obj("enemyPanal", d.HUD);
        Add<Text>("MissionText", d.enemyPanal);
        vp_UIContextualControlsNGUI touch = d.HUD.AddComponent<vp_UIContextualControlsNGUI>();
        touch.FadeDuration = 0.5f;
        GameObject[] buttons = new[] { "AttackButton", "JumpButton", "ReloadButton", "ZoomButton", "RunButton" }
            .Select(n => { GameObject b = Obj(n, d.HUD); Add<UISprite>("Sprite", b); return b; }).ToArray();
        touch.AttackButton = buttons[0];
        touch.JumpButton = buttons[1];
        touch.ReloadButton = buttons[2];
        touch.ZoomButton = buttons[3];
        touch.RunButton = buttons[4];
        Obj("Effect").AddComponent<DeGameobj>();
        d.PausePanel = Add<PausePanelShow>("PausePanel", null, false).gameObject;
        d.slider = Add<Slider>("slider", d.PausePanel);
        d.LevelFailPanel = Add<LevelFailPanelShow>("LevelFailPanel", null, false).gameObject;
        d.LevelCompletePanel = Add<LevelCompletePanelShow>("LevelCompletePanel", null, false).gameObject;
        GameObject[] panels = { d.LevelFailPanel, d.LevelCompletePanel };
        d.enemyKilledRewardText = panels.Select((p, i) => Add<Text>("enemyKilledRewardText" + i, p)).ToArray();
        d.RewardText = panels.Select((p, i) => Add<Text>("RewardText" + i, p)).ToArray();
        d.AddCoinBtnUI = Obj("AddCoinBtnUI", d.LevelCompletePanel);
        d.Guns = Obj("Guns");
        d.Environments = Obj("Environments");
    }
}

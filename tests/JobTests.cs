using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IgaworksUnityPluginAOS;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, driven as the engine would: objects built with AddComponent,
/// frames through Engine.Frame, clicks, collisions and plugin callbacks through SendMessage.
/// </summary>
public class JobTests
{
    readonly AudioClip[] sounds = { new AudioClip { name = "click" }, new AudioClip { name = "reward" } };
    readonly AudioClip[] music = { new AudioClip { name = "lobby" }, new AudioClip { name = "game" } };

    public JobTests()
    {
        Engine.Reset();
        PlayGameServices.signedIn = false;
        PlayGameServices.shown = null;
        Tapjoy.shown = null;
        Adpopcorn.opened = 0;
        LiveOps.requested = false;
        LiveOps.shown = null;
        Advertisement.initialized = false;
        Advertisement.result = ShowResult.Finished;
    }

    // As a scene does: the fields are set before the object wakes.
    static T Add<T>(Action<T> set = null, string tag = "Untagged") where T : Component
    {
        var go = new GameObject(typeof(T).Name) { tag = tag };
        go.SetActive(false);
        T component = go.AddComponent<T>();
        set?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    static GameObject[] Prefabs(string name, int count) => Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();

    static string Stored(string key) => PlayerPrefs.GetString(Encoding.UTF8.GetString(MD5.HashData(Encoding.UTF8.GetBytes(key))));

    static DataManager Data => Singleton<DataManager>.Instance;

    /// <summary>The lobby's managers, started; returns the sound effects' source.</summary>
    AudioSource Managers()
    {
        EffectManager effects = Add<EffectManager>(e =>
        {
            e.gameObject.AddComponent<AudioSource>();
            e.AudioSound_ = sounds;
        });
        Add<RewardManager>();
        Add<DebugManager>();
        Engine.Frame(0.5f);
        return effects.GetComponent<AudioSource>();
    }

    BGM_MANAGER MusicManager() => Add<BGM_MANAGER>(m =>
    {
        m.gameObject.AddComponent<AudioSource>();
        m.BGM_Clip = music;
    });

    [Fact]
    public void SavedPlayerData_IsEncryptedAndReadBackByANewDataManager()
    {
        DataManager first = Data;
        first.gameData.gold = 120;
        first.gameData.gem = 7;
        first.SaveData();
        Assert.DoesNotContain("gold", Stored("gameData"));

        UnityEngine.Object.Destroy(first);
        Assert.NotSame(first, Data);
        Assert.Equal(120, Data.gameData.gold);
        Assert.Equal(7, Data.gameData.gem);
    }

    [Fact]
    public void EncryptedClassStore_RoundTripsAndDeletes()
    {
        PlayerPrefsPro2.Init("secret");
        PlayerPrefsPro2.SetClass("Session", new DataManager.GameData { gold = 3, gem = 4 });
        var back = PlayerPrefsPro2.GetClass<DataManager.GameData>("Session");
        Assert.Equal((3, 4), (back.gold, back.gem));
        Assert.NotEmpty(Stored("Session"));
        Assert.DoesNotContain("gem", Stored("Session"));

        PlayerPrefsPro2.Init("another secret");
        Assert.ThrowsAny<Exception>(() => PlayerPrefsPro2.GetClass<DataManager.GameData>("Session"));

        Assert.True(PlayerPrefsPro2.HasKey("Session"));
        PlayerPrefsPro2.DeleteKey("Session");
        Assert.False(PlayerPrefsPro2.HasKey("Session"));

        PlayerPrefsPro2.SetClass("Session", new DataManager.GameData());
        PlayerPrefs.SetInt("effectoff", 1);
        PlayerPrefsPro2.DeleteAll();
        Assert.False(PlayerPrefsPro2.HasKey("Session"));
        Assert.False(PlayerPrefs.HasKey("effectoff"));
    }

    [Fact]
    public void Singleton_FindsTheSceneOneElseMakesAKeptOne_AndQuitDropsIt()
    {
        DataManager placed = Add<DataManager>();
        Assert.Same(placed, Data);

        Engine.Reset();
        DataManager made = Data;
        Assert.Equal("_DataManager", made.gameObject.name);
        Application.LoadLevel("2_Game");
        Assert.Same(made, Data);
        Assert.True(made != null);

        made.gameObject.SetActive(false);
        Assert.Same(made, Data);
        made.SendMessage("OnApplicationQuit");
        Assert.NotSame(made, Data);
    }

    [Fact]
    public void TopForm_ShowsGoldAndGem()
    {
        UI_TOPFORM top = Add<UI_TOPFORM>(t =>
        {
            t.LABEL_GOLD = new GameObject().AddComponent<UILabel>();
            t.LABEL_GEM = new GameObject().AddComponent<UILabel>();
        });
        Data.gameData.gold = 5;
        Data.gameData.gem = 9;
        Engine.Frame(0.5f);
        Assert.Equal(("5", "9"), (top.LABEL_GOLD.text, top.LABEL_GEM.text));
    }

    [Fact]
    public void Offerwall_GivesSavedGems_AndItsButtonOpensIt()
    {
        AudioSource sound = Managers();
        Adpopcon_Script ad = Add<Adpopcon_Script>(a => a.TestMode = true);
        ad.SendMessage("GetGold", 30);
        Assert.Equal(30, Data.gameData.gem);
        Assert.True(PlayerPrefsPro2.HasKey("gameData"));
        Assert.EndsWith("FREE GEM : +30", RewardManager.instance.DebugText[0]);
        Assert.EndsWith("FREE GEM : +30", DebugManager.instance.DebugText[0]);
        Assert.Equal("reward", sound.played.Single().name);

        Engine.Click(50, 50);
        Engine.Frame(0.5f);
        Assert.Equal(1, Adpopcorn.opened);
    }

    [Fact]
    public void Tapjoy_GivesGemsAndShowsContentOnceRequested()
    {
        Managers();
        Tapjoy.balance = 10;
        Tapjoy_Script tapjoy = Add<Tapjoy_Script>(t =>
        {
            t.SdkName = "sdk";
            t.PlacementName = "offers";
        });
        Engine.Frame(0.5f);
        Assert.Equal("sdk", Tapjoy.sdkKey);
        Engine.Frame(1);
        tapjoy.SendMessage("ShowTapjoy");
        Assert.Null(Tapjoy.shown);
        Engine.Frame(0.5f);
        tapjoy.SendMessage("ShowTapjoy");
        Assert.Equal("offers", Tapjoy.shown);

        tapjoy.SendMessage("GetGold", 10);
        Assert.Equal(10, Data.gameData.gem);
        Assert.Equal(0, Tapjoy.balance);
        Assert.EndsWith("FREE GEM : +10", RewardManager.instance.DebugText[0]);
    }

    [Fact]
    public void VideoAd_FinishedGivesGoldAndHidesTheButton()
    {
        AudioSource sound = Managers();
        var button = new GameObject("FREEGOLD");
        UnityAds_InGame ads = Add<UnityAds_InGame>(u =>
        {
            u.FREEGOLDOB = button;
            u.PersentAD = 100;
            u.GiveGold = 50;
        });
        Engine.Frame(0.5f);
        Assert.True(button.activeSelf);

        ads.SendMessage("ViewViedeo");
        Assert.Equal(50, Data.gameData.gold);
        Assert.False(button.activeSelf);
        Assert.EndsWith("FREE GOLD(VIEW VIDEO) : +50", RewardManager.instance.DebugText[0]);
        Assert.EndsWith("FREE GOLD(VIEW VIDEO) : +50", DebugManager.instance.DebugText[0]);
        Assert.Equal("reward", sound.played.Single().name);
    }

    [Fact]
    public void VideoAd_RollBelowPercentHidesIt_AndASkippedVideoGivesNothing()
    {
        Managers();
        var button = new GameObject("FREEGOLD");
        Add<UnityAds_InGame>(u =>
        {
            u.FREEGOLDOB = button;
            u.PersentAD = -1;
        });
        Engine.Frame(0.5f);
        Assert.False(button.activeSelf);
        Assert.False(Advertisement.isReady());

        button.SetActive(true);
        Advertisement.result = ShowResult.Skipped;
        UnityAds_InGame ads = Add<UnityAds_InGame>(u =>
        {
            u.FREEGOLDOB = button;
            u.PersentAD = 100;
            u.GiveGold = 50;
        });
        Engine.Frame(0.5f);
        ads.SendMessage("ViewViedeo");
        Assert.Equal(0, Data.gameData.gold);
        Assert.True(button.activeSelf);
        Assert.Equal("", RewardManager.instance.DebugText[0]);
    }

    [Fact]
    public void RewardHistory_KeepsTenNewestSavedAndLoaded()
    {
        PlayerPrefs.SetString("RM_01", "old");
        RewardManager rewards = Add<RewardManager>(r => r.ShowText = true);
        Engine.Frame(0.5f);
        Assert.Equal("old", rewards.DebugText[0]);

        for (int i = 1; i <= 10; i++)
            rewards.GetData("reward " + i);
        Assert.EndsWith("reward 10", rewards.DebugText[0]);
        Assert.EndsWith("reward 1", rewards.DebugText[9]);
        Assert.Equal(rewards.DebugText[0], PlayerPrefs.GetString("RM_01"));
        Assert.Equal(rewards.DebugText[9], PlayerPrefs.GetString("RM_10"));

        Engine.Frame(0.5f);
        Assert.Equal(rewards.DebugText, GUI.drawn);
    }

    [Fact]
    public void DebugLines_KeepFiveNewestDrawnInTestMode()
    {
        DebugManager debug = Add<DebugManager>(d => d.TestMode = true);
        for (int i = 1; i <= 6; i++)
            debug.GetData("line " + i);
        Assert.EndsWith("line 6", debug.DebugText[0]);
        Assert.EndsWith("line 2", debug.DebugText[4]);
        Engine.Frame(0.5f);
        Assert.Equal(debug.DebugText, GUI.drawn);
    }

    [Fact]
    public void TestModeOff_DrawsNoDebugLinesOrADButton()
    {
        Managers();
        Add<Adpopcon_Script>();
        DebugManager.instance.GetData("line");
        Engine.Click(50, 50);
        Engine.Frame(0.5f);
        Assert.Empty(GUI.drawn);
        Assert.Equal(0, Adpopcorn.opened);
    }

    [Fact]
    public void SoundEffect_PlaysTheClip()
    {
        AudioSource sound = Managers();
        EffectManager.instance.AudioPlay(1);
        Assert.Equal("reward", sound.played.Single().name);
    }

    [Fact]
    public void Music_GameAndLobbyClipsPlay()
    {
        AudioSource source = MusicManager().GetComponent<AudioSource>();
        Add<BGM_SET>(b => b.STATE_BGM_ = BGM_SET.State_BGM.TOGAME);
        Engine.Frame(0.5f);
        Assert.Equal((1, "game"), (PlayerPrefs.GetInt("bgm"), source.clip.name));

        Add<BGM_SET>(b => b.STATE_BGM_ = BGM_SET.State_BGM.TOLOBBY);
        Engine.Frame(0.5f);
        Assert.Equal((0, "lobby"), (PlayerPrefs.GetInt("bgm"), source.clip.name));
        Assert.False(Add<BGM_GAME>(g => g.thisaudio = source).thisaudio.mute);
    }

    [Fact]
    public void SoundSettingsOff_MuteEffectsAndMusic()
    {
        AudioSource sound = Managers();
        PlayerPrefs.SetInt("effectoff", 1);
        PlayerPrefs.SetInt("bgmoff", 1);
        EffectManager.instance.AudioPlay(0);
        Assert.Empty(sound.played);
        Assert.True(Add<BGM_GAME>(g => g.thisaudio = sound).thisaudio.mute);
    }

    [Fact]
    public void SceneButtons_PlayTheClickAndLoadTheLevel()
    {
        AudioSource sound = Managers();
        Add<Button_ToScene>(b => b.NEXTSCENE = "2_Game").SendMessage("OnClick");
        Assert.Equal("2_Game", Application.loadedLevelName);
        Assert.Equal("click", sound.played.Single().name);

        foreach (Button_ToShop.State_Toshop tab in Enum.GetValues<Button_ToShop.State_Toshop>())
        {
            Application.LoadLevel("1_Lobby");
            Add<Button_ToShop>(b => b.STATE_IGAWDA = tab).SendMessage("OnClick");
            Assert.Equal(((int)tab, "4_Shop"), (PlayerPrefs.GetInt("SHOP"), Application.loadedLevelName));
        }

        Add<ToBackBtn>(b => b.BackScene = "1_Lobby");
        Engine.Frame(0.5f);
        Assert.Equal("4_Shop", Application.loadedLevelName);
        Engine.Press(KeyCode.Escape);
        Engine.Frame(0.5f);
        Assert.Equal("1_Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void Fades_StepAlphaThenLoadTheNextLevel()
    {
        NextScene_Alpha Fader(NextScene_Alpha.TYPE type) => Add<NextScene_Alpha>(n =>
        {
            n.gameObject.AddComponent<UISprite>();
            n.ThisType = type;
            n.TransTime = 1;
            n.WaitTime = 1;
            n.NextScne = type.ToString();
        });

        UISprite fadeIn = Fader(NextScene_Alpha.TYPE.FadeIn).GetComponent<UISprite>();
        Engine.Frame(0.5f);
        Assert.Equal(0.5f, fadeIn.color.a);
        Engine.Frame(0.5f);
        Assert.Equal("FadeIn", Application.loadedLevelName);

        UISprite fadeOut = Fader(NextScene_Alpha.TYPE.FadeOut).GetComponent<UISprite>();
        Engine.Frame(0.5f);
        Assert.Equal(0.5f, fadeOut.color.a);
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Equal(0f, fadeOut.color.a);
        Assert.Equal("FadeIn", Application.loadedLevelName);
        Engine.Frame(0.5f);
        Assert.Equal("FadeOut", Application.loadedLevelName);
    }

    Comic_Script Comic(int chapter)
    {
        MusicManager();
        PlayerPrefs.SetInt("Chapter", chapter);
        PlayerPrefs.SetString("NextSceneName", "2_Game");
        return Add<Comic_Script>(c =>
        {
            c.UI_COMIC = new GameObject("UI_COMIC");
            c.Sprite_ComicImg = new GameObject().AddComponent<UISprite>();
            c.Label_ComicNum = new GameObject().AddComponent<UILabel>();
            c.Comic_Class = new[] { new Comic_Script.COMICCLASS(), new Comic_Script.COMICCLASS { MaxNumber = 2 } };
        });
    }

    [Fact]
    public void Comic_ShowsEachPageThenLoadsTheNextScene()
    {
        Comic_Script comic = Comic(1);
        Engine.Frame(0.5f);
        Assert.Equal("game", BGM_MANAGER.instance.GetComponent<AudioSource>().clip.name);
        Assert.Equal(("comic_1_0", "(1/2)"), (comic.Sprite_ComicImg.spriteName, comic.Label_ComicNum.text));

        comic.SendMessage("tonext");
        Assert.Equal(("comic_1_1", "(2/2)"), (comic.Sprite_ComicImg.spriteName, comic.Label_ComicNum.text));
        Assert.Equal("", Application.loadedLevelName);

        comic.SendMessage("tonext");
        Assert.Equal("2_Game", Application.loadedLevelName);
    }

    [Fact]
    public void Comic_ChapterWithNoPagesGoesStraightOn()
    {
        Comic(0);
        Engine.Frame(0.5f);
        Assert.Equal("2_Game", Application.loadedLevelName);
    }

    [Fact]
    public void UnitStats_ComeFromTheTables()
    {
        DataBaseScript db = Add<DataBaseScript>();
        Assert.Equal(new[] { 255f, 1.5f, 8, 3 }, db.DataGet_W1(4, 3));
        Assert.Equal(new[] { 90f, 1, 6, 0 }, db.DataGet_W2(2, 5));
        Assert.Equal(new[] { 110f, 1, 0 }, db.DataGet_W3(3, 1));
        Assert.Equal(new[] { 240f, 1, 5 }, db.DataGet_W4(3, 2));
        Assert.Equal(new[] { 0f, 0, 0, 0 }, db.DataGet_W1(7, 1));
    }

    Enemy Battlefield()
    {
        Add<Game>(g =>
        {
            g.attack_damage = 40;
            g.ef_hit = Prefabs("hit", 1);
        });
        Add<InGameEffectManager>(m =>
        {
            m.EF_OB = Prefabs("ob", 5);
            m.EF_Bullet = Prefabs("bullet", 2);
            m.EF_DAMAGE = Prefabs("damage", 1);
        });
        return Add<Enemy>(e =>
        {
            e.gameObject.AddComponent<Collider>();
            e.HP = 50;
        }, "Enemy");
    }

    static Bim Bullet(Bim.BULLET_TYPE type) => Add<Bim>(b =>
    {
        b.BulletType = type;
        b.speed = 2;
        b.dam = 1;
        b.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
    });

    [Fact]
    public void Bullet_FliesForwardAndHitsWithTheGamesDamage()
    {
        Enemy enemy = Battlefield();
        Bim bullet = Bullet(Bim.BULLET_TYPE.NORMAL);
        Engine.Frame(0.5f);
        Assert.Equal(40, bullet.dam);
        Assert.Equal(2, bullet.transform.position.x, 4);
        Assert.Equal(0, bullet.transform.position.z, 4);

        bullet.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        Assert.Equal(10, enemy.HP);
        Assert.True(bullet == null);
        Assert.Equal(2, GameObject.Find("ob0(Clone)").transform.position.x, 4);

        Bim second = Bullet(Bim.BULLET_TYPE.NORMAL);
        Engine.Frame(0.5f);
        second.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        Assert.True(enemy == null);
    }

    [Fact]
    public void BulletTypes_RocketGivesNoHit_PassNormalFliesOn_AllStopOnTheGround()
    {
        Enemy enemy = Battlefield();
        Collider ground = Add<Collider>(tag: "Ground");
        Bim rocket = Bullet(Bim.BULLET_TYPE.ROCKET), pass = Bullet(Bim.BULLET_TYPE.PASS_NORMAL), normal = Bullet(Bim.BULLET_TYPE.NORMAL);
        Engine.Frame(0.5f);

        rocket.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        Assert.True(rocket == null);
        Assert.Equal(50, enemy.HP);
        Assert.NotNull(GameObject.Find("bullet1(Clone)"));

        pass.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        Assert.True(pass != null);
        Assert.Equal(10, enemy.HP);
        Assert.NotNull(GameObject.Find("bullet0(Clone)"));

        pass.SendMessage("OnTriggerEnter", ground);
        normal.SendMessage("OnTriggerEnter", ground);
        Assert.True(pass == null && normal == null);
        Assert.NotNull(GameObject.Find("ob4(Clone)"));
    }

    [Fact]
    public void Bomb_BurstsOnAnEnemyOnly()
    {
        Enemy enemy = Battlefield();
        Bomb bomb = Add<Bomb>();
        bomb.SendMessage("OnTriggerEnter", Add<Collider>(tag: "Ground"));
        Assert.True(bomb != null);
        bomb.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
        Assert.True(bomb == null);
        Assert.NotNull(GameObject.Find("damage0(Clone)"));
    }

    [Fact]
    public void SwordHit_ShowsTheEffectAtTheSword()
    {
        Enemy enemy = Battlefield();
        Collider sword = Add<Collider>(tag: "Sword");
        sword.transform.position = new Vector3(1, 2, 3);
        enemy.SendMessage("OnTriggerEnter", sword);
        Vector3 at = GameObject.Find("hit0(Clone)").transform.position;
        Assert.Equal((1f, 2f, 3f), (at.x, at.y, at.z));
    }

    [Fact]
    public void Billboard_FacesTheCameraUpright()
    {
        Add<Camera>(tag: "MainCamera").transform.rotation = Quaternion.LookRotation(new Vector3(1, -1, 1));
        Billboard board = Add<Billboard>();
        Engine.Frame(0.5f);
        Vector3 forward = board.transform.forward, up = board.transform.rotation * new Vector3(0, 1, 0);
        Assert.Equal(MathF.Sqrt(0.5f), forward.x, 4);
        Assert.Equal(0, forward.y, 4);
        Assert.Equal(MathF.Sqrt(0.5f), forward.z, 4);
        Assert.Equal(1, up.y, 4);
    }

    [Fact]
    public void PlayGames_SignsInThenShowsBoards()
    {
        Add<Google_Login>();
        Engine.Frame(0.5f);
        Assert.True(PlayGameServices.isSignedIn());

        PlayGameServices.signedIn = false;
        WORLDSCORE score = Add<WORLDSCORE>();
        score.SendMessage("showleaderboard");
        Assert.True(PlayGameServices.isSignedIn());
        Assert.Null(PlayGameServices.shown);
        score.SendMessage("showleaderboard");
        Assert.Equal("leaderboards", PlayGameServices.shown);
        score.SendMessage("ShowAchieve");
        Assert.Equal("achievements", PlayGameServices.shown);
    }

    [Fact]
    public void Popup_ShowsTwoSecondsAfterTheRequest()
    {
        Add<Main_Popup>(p => p.SpaceKey = "main");
        Engine.Frame(1);
        Assert.True(LiveOps.requested);
        Engine.Frame(1);
        Assert.Null(LiveOps.shown);
        Engine.Frame(1);
        Assert.Equal("main", LiveOps.shown);
    }

    [Fact]
    public void StartUp_SetsFrameRateLanguageAndKeptInstances()
    {
        Add<FPS60>(f => f.FrameRate = 60);
        Add<Language_Test>(l => l.Language_ = Language_Test.TestMode_Language.Chianese);
        Assert.False(PlayerPrefs.HasKey("Language"));
        Add<Language_Test>(l =>
        {
            l.TestMode = true;
            l.Language_ = Language_Test.TestMode_Language.Chianese;
        });
        Assert.Equal(3, PlayerPrefs.GetInt("Language"));

        FontManager fonts = Add<FontManager>();
        Assert.Same(fonts, FontManager.Instance);
        Main_DontDes kept = Add<Main_DontDes>();
        ItemManager items = Add<ItemManager>();
        DataBaseScript db = Add<DataBaseScript>();
        Engine.Frame(0.5f);
        Assert.Equal((60, 0), (Application.targetFrameRate, QualitySettings.vSyncCount));
        Assert.Same(items, ItemManager.instance);

        Application.LoadLevel("2_Game");
        Assert.True(kept != null && db != null && items == null);
        Assert.Same(db, DataBaseScript.instance);
    }

    [Fact]
    public void UIMove_PlaysItsClipOnEveryEnable()
    {
        var clip = new AnimationClip { name = "slide" };
        UI_MOVE move = Add<UI_MOVE>(u =>
        {
            u.gameObject.AddComponent<Animation>().AddClip(clip, "slide");
            u.Animation_Move = clip;
        });
        Animation animation = move.GetComponent<Animation>();
        Assert.Equal((1f, PlayMode.StopAll), (animation["slide"].speed, animation.mode));

        move.gameObject.SetActive(false);
        move.Animation_Speed = 2;
        move.gameObject.SetActive(true);
        Assert.Equal(new[] { "slide", "slide" }, animation.played);
        Assert.Equal(2f, animation["slide"].speed);
    }
}

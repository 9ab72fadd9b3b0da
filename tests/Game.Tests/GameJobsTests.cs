// The game's jobs (issue 3), each run from the player's scenes on a fresh data folder: routing, main menu, options,
// select stage and hearts, cut scene/loading, a stage played through Stages and ScoreManager, level complete,
// album data, shop, credits and tutorial.
using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameJobsTests
{
    static string Fresh()
    {
        return Path.Combine(Path.GetTempPath(), "knt-game-" + Guid.NewGuid().ToString("N"));
    }

    // What the game logs while the action runs (the engine stand-in logs to standard output).
    static string Log(Action action)
    {
        TextWriter before = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(before); }
        return log.ToString();
    }

    // The player's click, on an object whose name other objects of the scene share.
    static void Click(Component button)
    {
        button.gameObject.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        button.gameObject.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        button.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    [Fact]
    public void IntersectionGoesToMainMenuWhenNewsIsOffForToday()
    {
        string data = Fresh();
        Host.Start(data);
        Host.Run(0.5f);
        PopUpNewsGameData.Instance.isCheckedDontShowToday = true;
        EventsManager.DataSaveData();

        string log = Log(() => { Host.Start(data); Host.Run(0.5f); });
        Assert.Contains("same day", log);
        Assert.Equal("MAINMENU", Host.LoadedScene);
    }

    [Fact]
    public void MainMenuRoutesPlayShopAlbumAndEscape()
    {
        string data = Fresh();
        Host.Start(data, "MAINMENU");
        Host.Command("click btnPlay");
        Host.Run(0.2f);
        Assert.Equal("TUTORIAL", Host.LoadedScene);

        foreach (var (button, scene) in new[] { ("btnPlay", "SELECTSTAGE"), ("btnShop", "SHOP"), ("btnAlbum", "LOADING") })
        {
            Host.Start(data, "MAINMENU");
            Host.Command("click " + button);
            Host.Run(0.01f);
            Assert.Equal(scene, Host.LoadedScene);
        }
        Host.Run(0.5f);
        Assert.Equal("SELECTALBUM", Host.LoadedScene);
        Assert.Equal(1f, AudioController.GetCategoryVolume("Music")); // the loading screen keeps the music setting

        Host.Start(data, "MAINMENU");
        Assert.True(AudioManager.Instance.isMusicOn);
        Host.Command("key Escape");
        Assert.True(Object.FindObjectOfType<Manager>().exitConfirmation.activeSelf);
    }

    [Fact]
    public void OptionsKeepMusicAndSoundAcrossRunsAndRoute()
    {
        string data = Fresh();
        Host.Start(data, "MAINMENU");
        Host.Command("click btnOption");
        Host.Run(0.1f);
        Host.Command("click chkMusic");
        Host.Command("click chkSound");
        Assert.Equal(0f, AudioController.GetCategoryVolume("Music"));

        Host.Start(data, "MAINMENU");
        Assert.False(AudioManager.Instance.isMusicOn);
        Assert.False(AudioManager.Instance.isSoundOn);
        Assert.False(GameData.Instance.isMusicOn);
        Host.Command("click btnOption");
        Host.Run(0.1f);
        Host.Command("click chkMusic");
        Host.Command("click chkSound");

        Host.Start(data, "MAINMENU");
        Assert.True(AudioManager.Instance.isMusicOn);
        Assert.True(AudioManager.Instance.isSoundOn);

        foreach (var (button, scene) in new[] { ("btnCredit", "CREDIT"), ("btnNews", "POPUPNEWS"), ("btnTutorial", "TUTORIAL") })
        {
            Host.Start(data, "MAINMENU");
            Host.Command("click btnOption");
            Host.Command("click " + button);
            Host.Run(0.1f);
            Assert.Equal(scene, Host.LoadedScene);
        }

        // Home closes the options: Escape then asks to leave the game again
        Host.Start(data, "MAINMENU");
        Host.Command("click btnOption");
        Host.Command("click btnHome");
        Host.Run(0.5f);
        Host.Command("key Escape");
        Assert.True(Object.FindObjectOfType<Manager>().exitConfirmation.activeSelf);
    }

    [Fact]
    public void SelectStageTakesAHeartAndGoesThroughCutSceneAndLoading()
    {
        string data = Fresh();
        Host.Start(data, "SELECTSTAGE");
        Host.Run(0.2f);
        var select = Object.FindObjectOfType<SelectChapterManager>();
        Assert.True(AudioController.IsPlaying("main-menu"));

        Host.Command("tap KnT_Kokoro_Stage6");
        Assert.True(select.PaidItemNotificationBox.activeSelf);
        Assert.False(select.UseHeartConfirmationBox.activeSelf);

        Host.Command("tap KnT_Kokoro_Stage1");
        Assert.True(select.UseHeartConfirmationBox.activeSelf);
        Host.Command("click btnPlay");
        Host.Run(0.1f);
        Assert.Equal(4, (int)GameData.Instance.heart);
        Assert.True(TimeSystem.Instance.isrunning);
        Assert.Equal("CUTSCENE", Host.LoadedScene);

        Host.Run(1f);
        Host.Command("click btnPlayKokoro");
        Host.Run(0.01f);
        Assert.Equal("LOADING", Host.LoadedScene);
        Host.Run(0.5f);
        Assert.Equal("GAMEPLAY", Host.LoadedScene);
        var pause = Object.FindObjectOfType<PauseManager>();
        Host.Command("click btnPause");
        Click(pause.pauseBox.GetComponent<PausePopUp>().btnQuit);
        Click(pause.exitConfirmationBox.GetComponent<ExitConfirmationPopUp>().btnQuit);
        Host.Run(0.1f);
        Assert.Equal("SELECTSTAGE", Host.LoadedScene);

        // no heart left: the no-heart dialog; a heart comes back once the regen time has gone by since the last use
        GameData.Instance.heart = 0;
        select = Object.FindObjectOfType<SelectChapterManager>();
        string log = Log(() =>
        {
            Host.Command("tap KnT_Kokoro_Stage1");
            Click(select.NoHeartConfirmationBox.GetComponent<NoHeartConfirmation>().btnWatchVideo);
        });
        Assert.True(select.NoHeartConfirmationBox.activeSelf);
        Assert.Contains("Video is not available", log);

        ES2.Save(DateTime.Now.AddMinutes(-(int)GameData.Instance.heartRegenRate).ToString(), "KnT_Time_LastTime");
        Host.Start(data, "SELECTSTAGE");
        Host.Run(0.2f);
        Assert.Equal(5, (int)GameData.Instance.heart);

        // a regen time and a minute since the last time: one heart on start, not one more from the timer's first tick
        ES2.Save(3, "KnT_Data_Heart");
        ES2.Save(DateTime.Now.AddMinutes(-(int)GameData.Instance.heartRegenRate - 1).ToString(), "KnT_Time_LastTime");
        Host.Start(data, "SELECTSTAGE");
        Host.Run(0.2f);
        Assert.Equal(4, (int)GameData.Instance.heart);
    }

    [Fact]
    public void StagePlayedThroughScoresPausesHintsAndCompletes()
    {
        string data = Fresh();
        Host.Start(data, "SELECTSTAGE");
        Host.Run(0.2f);
        Host.Command("tap KnT_Kokoro_Stage1");
        Host.Command("click btnPlay");
        Host.Run(0.1f);
        UnityEngine.Random.seed = 1; // the items the stage hides: one of them special
        Host.Command("click btnPlayKokoro");
        Host.Run(0.5f);
        Assert.Equal("GAMEPLAY", Host.LoadedScene);

        // the player's stage prefab: Stages hides five of its items, one of them special
        var stage = Object.FindObjectOfType<Stages>();
        int[] hidden = stage.missingItemListMap.Keys.ToArray();
        int special = Assert.Single(hidden, i => stage.items[i].tag == "KnT_SpecialItem");

        ScoreManager score = ScoreManager.Instance;
        Host.Command("tap 20 20"); // empty ground
        Assert.Equal((int)Config.WrongItemScore, (int)score.lastActionScore);
        Assert.Contains("txtScore [tk2dTextMesh] \"-50\"", Host.Command("scene"));
        Assert.True(BonusBar.timeLeft < BonusBar.time - 2f);
        Host.Run(5.1f);

        // pause: taps do nothing until the game goes on
        var pause = Object.FindObjectOfType<PauseManager>();
        Host.Command("click btnPause");
        Assert.True(pause.pauseBox.activeSelf);
        Host.Command("tap " + hidden[0]);
        Assert.Equal(5, stage.missingItemListMap.Count);
        Host.Command("click PauseManager/pauseBox/btnQuit");
        Assert.True(pause.exitConfirmationBox.activeSelf);
        Host.Command("click PauseManager/exitConfirmationBox/btnBack");
        Host.Command("click PauseManager/pauseBox/btnBack");
        Host.Run(0.1f);
        Assert.False(_GameController.isPause);

        // hint: one hint used, its particle shown on a missing item
        Host.Command("click btnHint");
        Host.Command("click btnUseHint");
        Host.Run(0.5f);
        Assert.Equal((int)Config.DefaultHint - 1, (int)GameData.Instance.hint);
        Assert.True(GameObject.FindGameObjectWithTag("HintParticle").GetComponent<ParticleSystem>().isPlaying);

        int total = score.ScorePerSession;
        foreach (int item in hidden)
        {
            Host.Command("tap " + item);
            int least = item == special ? Config.SpecialItemScore : Config.CorrectItemScore;
            Assert.InRange((int)score.lastActionScore, least, least + (int)Config.FeverBonusScore);
            total += score.lastActionScore;
            Assert.Equal(total, (int)score.ScorePerSession);
            Host.Run(5.1f);
        }
        string key = "KnT_Kokoro_Stage1_Album_SpecialItem" + Array.IndexOf(stage.specialItemList, stage.items[special]);
        Assert.True(ES2.Load<bool>(key + "_ItemFound"));
        Assert.True(ES2.Load<bool>(key + "_ItemNew"));

        string log = Log(() => Host.Run(0.6f));
        Assert.Equal("LEVELCOMPLETE", Host.LoadedScene);
        Assert.Contains("showing previously downloaded popup ad", log);
        Assert.DoesNotContain("Exception", log);
        Assert.Equal(total, (int)GameData.Instance.score);
        Assert.Equal(0, (int)score.ScorePerSession);
        Assert.False(StageData.Instance.StageList["KnT_Kokoro_Stage2"].isLocked);
    }

    [Fact]
    public void AlbumLoadsEveryStageSpecialItem()
    {
        Host.Start(Fresh(), "SELECTALBUM");
        Host.Run(0.1f);
        int specialItems = StageData.Instance.StageList.Values.Sum(s => s.numOfSpecialItem);
        Assert.Equal(20, StageData.Instance.StageList.Count);
        Assert.Equal(specialItems, AlbumData.Instance.kokoroItem.Count + AlbumData.Instance.tomoItem.Count);
        Assert.False(AlbumData.Instance.kokoroItem["KnT_Kokoro_Stage10_Album_SpecialItem4"].isFound);
    }

    [Fact]
    public void ShopShowsCatalogPricesAndAppliesOnlyPaidPurchases()
    {
        string data = Fresh();
        Host.Start(data, "SHOP");
        Host.Run(0.2f);
        var shop = Object.FindObjectOfType<ShopManager>();
        Host.Command("tap KnT_Shop_DoublePoints");
        var confirm = shop.confirmationBox.GetComponent<ShopConfirmationManager>();
        Assert.True(shop.confirmationBox.activeSelf);
        Assert.Equal(UnibillController.items[6].localizedPriceString, confirm.txtPrice.text);
        Assert.Equal("KnT_Shop_DoublePoints", UnibillController.items[6].Id);

        Click(confirm.btnBuy);
        Assert.False(ShopData.Instance.shopItemData["KnT_Shop_DoublePoints"].isBought);
        Assert.Equal(1, (int)GameData.Instance.scoreMultiplier);

        Unibiller.CompleteNextPurchases = 1;
        Click(confirm.btnBuy);
        Assert.True(ShopData.Instance.shopItemData["KnT_Shop_DoublePoints"].isBought);
        Assert.Equal(2, (int)GameData.Instance.scoreMultiplier);
    }

    [Fact]
    public void CreditsGoHomeAndTutorialPagesLeadToSelectStage()
    {
        string data = Fresh();
        Host.Start(data, "CREDIT");
        Host.Command("key Escape");
        Host.Run(0.1f);
        Assert.Equal("MAINMENU", Host.LoadedScene);

        Host.Start(data, "TUTORIAL");
        var tutorial = Object.FindObjectOfType<HowToPlayManager>();
        int pages = tutorial.objList.Count;
        Assert.True(pages > 1);
        Assert.True(tutorial.objList[0].activeSelf);
        for (int i = 1; i < pages; i++) Host.Command("click btnNext");
        Assert.True(tutorial.objList[pages - 1].activeSelf);
        Assert.False(tutorial.objList[0].activeSelf);
        Host.Command("click btnNext");
        Host.Run(0.1f);
        Assert.Equal("SELECTSTAGE", Host.LoadedScene);
    }
}

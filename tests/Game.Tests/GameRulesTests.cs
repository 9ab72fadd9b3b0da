// The game's rules the jobs rest on: the shop's bundles and sets, the caps on hearts and hints, a find's score,
// and level complete banking the score (10k milestones, the ticket only with the Special Pack), a tap ending its
// animations, and Next staying in the chapter. Each runs from the player's scenes on a fresh data folder.
using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameRulesTests
{
    static string Fresh()
    {
        return Path.Combine(Path.GetTempPath(), "knt-rules-" + Guid.NewGuid().ToString("N"));
    }

    // A paid purchase from the shop's confirmation box; the box closes once it's done.
    static void Buy(string key)
    {
        Host.Command("tap " + key);
        Unibiller.CompleteNextPurchases = 1;
        Host.Command("click btnBuy");
        Host.Run(0.5f);
    }

    static bool Bought(string key) { return ShopData.Instance.shopItemData[key].isBought; }

    [Fact]
    public void ShopBundlesGrantTheirPartsAndCompletedSetsGrantTheBundle()
    {
        Host.Start(Fresh(), "SHOP");
        Host.Run(0.2f);
        var shop = Object.FindObjectOfType<ShopManager>();
        Buy("KnT_Shop_BestDeal");
        Assert.True(GameData.Instance.specialLevelPurchased);
        Assert.Equal((2, 5, 60), ((int)GameData.Instance.scoreMultiplier, (int)GameData.Instance.heartRegenRate, (int)GameData.Instance.feverDuration));
        Assert.True(Bought("KnT_Shop_PowerUpPackage") && Bought("KnT_Shop_LongerFeverTime"));
        Host.Command("tap KnT_Shop_DoublePoints");
        Assert.False(shop.confirmationBox.activeSelf);

        // hearts are capped at the most; a consumable is offered again
        GameData.Instance.heart = 2;
        Buy("KnT_Shop_InstantHeart");
        Assert.Equal(5, (int)GameData.Instance.heart);
        Host.Command("tap KnT_Shop_InstantHeart");
        Assert.True(shop.confirmationBox.activeSelf);

        Host.Start(Fresh(), "SHOP");
        Host.Run(0.2f);
        Buy("KnT_Shop_FasterHeartRegen");
        Buy("KnT_Shop_LongerFeverTime");
        Assert.False(Bought("KnT_Shop_PowerUpPackage"));
        Buy("KnT_Shop_DoublePoints");
        Assert.True(Bought("KnT_Shop_PowerUpPackage"));
        Assert.False(Bought("KnT_Shop_BestDeal"));
        Buy("KnT_Shop_SpecialLevel");
        Assert.True(Bought("KnT_Shop_BestDeal"));
    }

    [Fact]
    public void DailyHintBonusStopsAtFiveAndAFindScoresItsFeverBonusTimesTheMultiplier()
    {
        Host.Start(Fresh(), "SELECTSTAGE");
        Host.Run(0.2f);
        GameData.Instance.hint = 4;
        EventsManager.OnDailyHint();
        Assert.Equal(5, (int)GameData.Instance.hint);
        GameData.Instance.hint = 7;
        EventsManager.OnDailyHint();
        Assert.Equal(7, (int)GameData.Instance.hint);

        StageData.Instance.currentStage = StageData.Instance.StageList["KnT_Kokoro_Stage1"];
        SceneManager.Instance.TransferScene(SceneManager.SceneName.GAMEPLAY);
        Host.Run(0.1f);
        GameData.Instance.scoreMultiplier = 2;
        EventsManager.OnCorrectItem();
        Assert.InRange((int)ScoreManager.Instance.lastActionScore, 2 * 195, 2 * 200);
        Host.Run((int)GameData.Instance.feverDuration + 0.1f);
        EventsManager.OnSpecialItem();
        Assert.Equal(2 * 300, (int)ScoreManager.Instance.lastActionScore);
        EventsManager.OnWrongItem();
        Assert.Equal(-50, (int)ScoreManager.Instance.lastActionScore);
    }

    // What Stages does when the last item is found: finish the game and go to LEVELCOMPLETE.
    static void Complete(string stage, int sessionScore)
    {
        StageData.Instance.currentStage = StageData.Instance.StageList[stage];
        ScoreManager.Instance.ScorePerSession = sessionScore;
        EventsManager.OnFinishGame();
        SceneManager.Instance.TransferScene(SceneManager.SceneName.LEVELCOMPLETE);
        Host.Run(0.2f);
    }

    [Fact]
    public void LevelCompleteBanksMilestonesAndNextStaysInTheChapter()
    {
        Host.Start(Fresh(), "SELECTSTAGE");
        Host.Run(0.2f);
        Complete("KnT_Kokoro_Stage5", 12000);
        GameData data = GameData.Instance;
        Assert.Equal((12000, 1, 0), ((int)data.score, (int)data.TTPointCounter, (int)data.KNT_TicketCounter));
        Host.Run(1.5f); // the score has counted up and the buttons are moving in: a tap on the background ends that
        Host.Command("click LevelCompleteManager/background");
        Host.Run(0.1f);
        Assert.Equal(-2.6f, Object.FindObjectOfType<ButtonAnimation>().btnNext.transform.localPosition.y);
        Host.Command("click btnNext");
        Assert.True(Object.FindObjectOfType<LevelCompleteManager>().paidItemNotificationBox.activeSelf);

        data.specialLevelPurchased = true;
        Complete("KnT_Kokoro_Stage10", 10000);
        Assert.Equal((22000, 2, 1), ((int)data.score, (int)data.TTPointCounter, (int)data.KNT_TicketCounter));
        Assert.True(Object.FindObjectOfType<LevelCompleteManager>().getRewardNotif.activeSelf);
        Host.Command("click btnNext");
        Host.Run(0.1f);
        Assert.Equal("SELECTSTAGE", Host.LoadedScene);

        // a tap while the score counts up shows the final score and brings the buttons in
        Host.Start(Fresh(), "SELECTSTAGE");
        Host.Run(0.2f);
        Complete("KnT_Kokoro_Stage1", 300);
        Host.Command("click LevelCompleteManager/background");
        Host.Run(0.1f);
        Assert.Equal("300", Object.FindObjectOfType<ScoreUpdateAnimation>().txtAccumulatedScore.text);
        Assert.Equal(-2.6f, Object.FindObjectOfType<ButtonAnimation>().btnNext.transform.localPosition.y);
    }
}

// The popup news: POPUPNEWS connects to the Player.IO stand-in, loads the news object's image URLs, pages through the
// four images to the daily hint, whose OK adds the hints; with the stand-in stopped it shows the offline notification.
using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

public class PopUpNewsTests
{
    static string FreshData() { return Path.Combine(Path.GetTempPath(), "knt-news-" + Guid.NewGuid().ToString("N")); }

    [Fact]
    public void NewsPagesToTheDailyHintOrShowsOffline()
    {
        PlayerIOServices.Offline = true;
        try
        {
            Host.Start(FreshData(), "POPUPNEWS");
            Host.Run(2f);
            Assert.NotNull(GameObject.Find("offlineNotification"));
            Host.Command("click buttonClose"); // no second image: the daily hint
            Assert.True(GameObject.Find("PopUpNewsController").GetComponent<PopUpNewsController>().objDailyHintBox.activeSelf);
        }
        finally { PlayerIOServices.Offline = false; }

        Application.persistentDataPath = FreshData();
        ES2.Save(1, "KnT_Data_Hint");
        Host.Start(Application.persistentDataPath, "POPUPNEWS");
        Host.Run(2f);
        var news = GameObject.Find("PopUpNewsController").GetComponent<PopUpNewsController>();
        Assert.True(news.isConnected);
        Assert.EndsWith("/images/news4.png", news.imageURL4);
        Assert.Null(GameObject.Find("offlineNotification"));

        for (int page = 2; page <= 4; page++) { Host.Command("click buttonClose"); Host.Run(1f); }
        Assert.Equal(5, news.targetPage);
        Assert.False(news.objLoadingBar.activeSelf);
        Host.Command("click buttonClose");
        Assert.True(news.objDailyHintBox.activeSelf);
        Host.Command("click buttonOK");
        Host.Run(1f);
        Assert.Equal("MAINMENU", Host.LoadedScene);
        Assert.Equal(3, ES2.Load<int>("KnT_Data_Hint"));
    }
}

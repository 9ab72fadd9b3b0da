// The popup news: POPUPNEWS connects to the Player.IO stand-in and loads the news object's image URLs;
// with the stand-in stopped it shows the offline notification.
using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

public class PopUpNewsTests
{
    static string FreshData() { return Path.Combine(Path.GetTempPath(), "knt-news-" + Guid.NewGuid().ToString("N")); }

    [Fact]
    public void NewsConnectsAndLoadsTheImageUrlsOrShowsOffline()
    {
        PlayerIOServices.Offline = true;
        try
        {
            Host.Start(FreshData(), "POPUPNEWS");
            Host.Run(2f);
            Assert.NotNull(GameObject.Find("offlineNotification"));
        }
        finally { PlayerIOServices.Offline = false; }

        Host.Start(FreshData(), "POPUPNEWS");
        Host.Run(2f);
        var news = GameObject.Find("PopUpNewsController").GetComponent<PopUpNewsController>();
        Assert.True(news.isConnected);
        Assert.EndsWith("/images/news4.png", news.imageURL4);
        Assert.Null(GameObject.Find("offlineNotification"));
    }
}

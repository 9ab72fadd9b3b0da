// The start: the player builds INTERSECTION on a fresh data folder; the game saves today's date and goes on to POPUPNEWS.
using System;
using System.IO;
using Player;
using Xunit;

// The engine stand-in is one world per process: the game's tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void IntersectionSavesTodayAndGoesToPopUpNews()
    {
        string data = Path.Combine(Path.GetTempPath(), "knt-start-" + Guid.NewGuid().ToString("N"));
        Host.Start(data);
        Host.Run(1f);
        Assert.Equal("POPUPNEWS", Host.LoadedScene);
        Assert.Equal(DateTime.Now.Day, ES2.Load<int>("lastCheckedDay"));
        Assert.Equal(DateTime.Now.Month, ES2.Load<int>("lastCheckedMonth"));
    }
}

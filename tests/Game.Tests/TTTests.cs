// The TT social layer: TestUI's buttons through TTManager, the Facebook stand-in and the Kinvey stand-in.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

public class TTTests
{
    const string Kokoro = "100000000000002";

    static string NewData()
    {
        FB.NextLoginUserId = null;
        string data = Path.Combine(Path.GetTempPath(), "knt-tt-" + Guid.NewGuid().ToString("N"));
        Host.Start(data, "TESTUI");
        Host.Run(0.5f);
        return data;
    }

    // Runs frames until the condition holds (the web calls take real time).
    static void RunUntil(Func<bool> condition)
    {
        var watch = Stopwatch.StartNew();
        while (!condition() && watch.Elapsed.TotalSeconds < 20) Engine.Frame();
        Assert.True(condition());
    }

    static void Click(string name)
    {
        RunUntil(() => GameObject.Find(name) != null || GUI.ButtonsShown.Contains(name));
        Host.Command("click " + name);
    }

    static bool Shown(string name) { return GameObject.Find(name) != null; }

    static void Login(string facebookId = null)
    {
        FB.NextLoginUserId = facebookId;
        Click("Login with Facebook");
        Click("BtnLogin");
        RunUntil(() => TTLoginManager.User != null && Shown("TestUI"));
    }

    static void Logout()
    {
        Click("Login with Facebook");
        Click("BtnLogin");
        RunUntil(() => TTLoginManager.User == null && Shown("TestUI"));
    }

    [Fact]
    public void LoginCreatesUserIsLoadedNextRunAndLogoutClearsIt()
    {
        string data = NewData();
        Login();
        Assert.Equal("Tomo Pratama", TTLoginManager.User.Name);
        Assert.Equal("53c0a7f2e4b0c1d2e3f40001", TTLoginManager.User.ObjectID);
        Assert.True(PlayerPrefs.HasKey("TTUserData") && PlayerPrefs.HasKey("TTSessionToken"));

        Host.Start(data, "TESTUI");
        RunUntil(() => TTManager.IsFacebookLoggedIn);
        Assert.Equal("53c0a7f2e4b0c1d2e3f40001", TTLoginManager.User.ObjectID);

        Logout();
        Assert.False(PlayerPrefs.HasKey("TTUserData") || PlayerPrefs.HasKey("TTSessionToken"));
    }

    [Fact]
    public void LeaderboardListsSeededChallengeAndSubmittedScoresAndMatchScoreEndsTheMatch()
    {
        string data = NewData();
        Login();
        Click("Show Leaderboard");
        RunUntil(() => Shown("MatchAsk(Clone)") && Shown("Score(Clone)"));
        Assert.Equal("35,000", GameObject.Find("MatchAsk(Clone)").transform.Find("LblScore").GetComponent<UILabel>().text);
        Click("BtnClose");

        Click("Submit Score");
        RunUntil(() => Shown("TestUI"));
        Click("Show Leaderboard");
        RunUntil(() => Shown("Score(Clone)"));
        Assert.Equal("40,000", GameObject.Find("Score(Clone)").transform.Find("LblScore").GetComponent<UILabel>().text);
        Click("BtnClose");

        TTMatch match = null;
        Click("Submit Match Score");
        RunUntil(() => Shown("TestUI"));
        TTLeaderboardManager.RetrieveMatch("52f1fe934971b80c3901bc34", (m) => match = m);
        RunUntil(() => match != null);
        Assert.Equal(TTMatchStatus.ENDED, match.Status);
        Assert.Equal(40000, match.DefenderScore);
        Assert.Equal(TTLoginManager.User.ObjectID, match.Winner);

        // a new challenge to the same friend is kept (the ended match is the one cleaned) and shows as Continue
        Click("Show Leaderboard");
        Click("BtnChallenge");
        Click("BtnOk");
        RunUntil(() => Shown("TestUI"));
        Click("Show Leaderboard");
        RunUntil(() => Shown("MatchContinue(Clone)"));
        var stored = System.Text.Json.Nodes.JsonNode.Parse(File.ReadAllText(Path.Combine(data, "kinvey-state.json")));
        Assert.Contains(stored["collections"]["matchmaking"].AsArray(), m => (string)m["status"] == "created");
    }

    [Fact]
    public void HeartAskedFromTheNoHeartBoxAndGivenByTheFriendAddsAHeart()
    {
        string data = NewData();
        Login();
        Click("Check Notifications");
        RunUntil(() => Shown("NotificationAsk(Clone)") && Shown("RequestAsk(Clone)"));
        // out of hearts in select stage, the no-heart box's Facebook button hides it and lists the heart's requests
        Action noHeartBox = () =>
        {
            Host.Start(data, "SELECTSTAGE");
            GameData.Instance.heart = 0;
            Host.Command("tap KnT_Kokoro_Stage1");
            Click("btnFb");
            RunUntil(() => !Shown("NoHeartConfirmationBox"));
        };
        noHeartBox();
        Click("BtnRequest");
        RunUntil(() => !Shown("Loading"));
        Host.Start(data, "TESTUI");
        Logout();

        Login(Kokoro);
        Click("Check Notifications");
        Click("BtnAccept");
        RunUntil(() => !Shown("RequestAsk(Clone)"));
        Click("BtnClose");
        Logout();

        Login();
        noHeartBox();
        Click("BtnRedeem");
        RunUntil(() => GameData.Instance.heart == 1);
    }

    [Fact]
    public void RequestWithoutLoginAsksForLoginFirst()
    {
        NewData();
        Click("Show Request");
        RunUntil(() => Shown("BtnLogin"));
        Assert.Equal("Login to Facebook", GameObject.Find("BtnLogin").transform.Find("Label").GetComponent<UILabel>().text);
        Click("BtnCancel");
        RunUntil(() => Shown("TestUI"));
        Assert.False(Shown("Request"));
    }
}

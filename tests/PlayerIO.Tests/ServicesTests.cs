using System;
using System.Collections.Generic;
using PlayerIOClient;
using PlayerIOServiceStandIn;
using Xunit;

namespace PlayerIO.Tests
{
    // The services a connected Client hands on (achievements, game requests, notifications, PlayerInsight,
    // error log, PartnerPay, Yahoo) against the game service stand-in.
    public class ServicesTests : IDisposable
    {
        const string GameId = "YOUR_PLAYERIO_GAME_ID";
        readonly GameService service = GameService.Start();

        public ServicesTests()
        {
            service.Redirect();
            PlayerIOClient.PlayerIO.UseSecureApiRequests = false;
        }

        public void Dispose() { service.Stop(); }

        // runs engine frames until the call answers; the library calls back on the main thread from its coroutine
        static T Run<T>(Action<Callback<T>, Callback<PlayerIOError>> call)
        {
            bool done = false; T result = default(T); PlayerIOError error = null;
            call(v => { result = v; done = true; }, e => { error = e; done = true; });
            for (int i = 0; i < 300 && !done; i++) UnityEngine.Engine.Frame();
            if (error != null) throw error;
            Assert.True(done, "no answer");
            return result;
        }

        static void Run(Action<Callback, Callback<PlayerIOError>> call)
        {
            Run<bool>((ok, err) => call(() => ok(true), err));
        }

        static void Frames(int n)
        {
            for (int i = 0; i < n; i++) UnityEngine.Engine.Frame();
        }

        Client Connect(string userId)
        {
            return Run<Client>((ok, err) => PlayerIOClient.PlayerIO.Connect(GameId, "public", userId, null, null, null, ok, err));
        }

        static void AssertNotLoaded(ErrorCode code, Func<object> getter)
        {
            Assert.Equal(code, Assert.Throws<PlayerIOError>(() => getter()).ErrorCode);
        }

        [Fact]
        public void AchievementProgressPastTheGoalCompletesItOnce()
        {
            Achievements achievements = Connect("achiever").Achievements;
            AssertNotLoaded(ErrorCode.AchievementsNotLoaded, () => achievements.MyAchievements);
            var completed = new List<string>();
            achievements.OnComplete += (sender, a) => completed.Add(a.Id);
            Run(achievements.Refresh);
            Assert.Equal(0, achievements.Get("collector").Progress);

            Assert.False(Run<Achievement>((ok, err) => achievements.ProgressAdd("collector", 6, ok, err)).Completed);
            Achievement done = Run<Achievement>((ok, err) => achievements.ProgressAdd("collector", 6, ok, err));
            Run<Achievement>((ok, err) => achievements.ProgressMax("collector", 3, ok, err));
            Frames(5);
            Assert.True(done.Completed);
            Assert.Equal(10, achievements.Get("collector").Progress);
            Assert.Equal(new[] { "collector" }, completed);

            var others = Run<Dictionary<string, Achievement[]>>((ok, err) => Connect("watcher").Achievements.Load(new[] { "achiever" }, ok, err));
            Assert.True(Array.Find(others["achiever"], a => a.Id == "collector").Completed);
            var e = Assert.Throws<PlayerIOError>(() => Run<Achievement>((ok, err) => achievements.ProgressComplete("nosuch", ok, err)));
            Assert.Equal((ErrorCode)GameService.AchievementNotFound, e.ErrorCode);
        }

        [Fact]
        public void GameRequestSentIsWaitingForTheRecipientUntilDeleted()
        {
            Run((ok, err) => Connect("sender").GameRequests.Send("invite", new Dictionary<string, string> { { "level", "3" } }, new[] { "recipient" }, ok, err));
            GameRequests requests = Connect("recipient").GameRequests;
            AssertNotLoaded(ErrorCode.GameRequestsNotLoaded, () => requests.WaitingRequests);
            Run(requests.Refresh);
            GameRequest request = Assert.Single(requests.WaitingRequests);
            Assert.Equal("sender", request.SenderUserId);
            Assert.Equal("invite", request.Type);
            Assert.Equal("3", request.Data["level"]);
            Run((ok, err) => requests.Delete(requests.WaitingRequests, ok, err));
            Assert.Empty(requests.WaitingRequests);
            // the send dialog goes through the dialog bridge, which has no dialogs on this platform
            Assert.Equal(ErrorCode.GeneralError, Assert.Throws<PlayerIOError>(() => requests.ShowSendDialog("invite", null, r => { })).ErrorCode);
        }

        [Fact]
        public void NotificationEndpointIsRegisteredToggledAndDeleted()
        {
            Notifications notifications = Connect("notified").Notifications;
            AssertNotLoaded(ErrorCode.NotificationsNotLoaded, () => notifications.MyEndpoints);
            Run(notifications.Refresh);
            Assert.Empty(notifications.MyEndpoints);
            Run((ok, err) => notifications.RegisterEndpoint("c2dm", "device-1", new Dictionary<string, string> { { "sound", "on" } }, true, ok, err));
            NotificationEndpoint endpoint = Assert.Single(notifications.MyEndpoints);
            Assert.True(endpoint.Enabled);
            Assert.Equal("on", endpoint.Configuration["sound"]);
            Run((ok, err) => notifications.ToggleEndpoints(notifications.MyEndpoints, false, ok, err));
            Assert.False(Assert.Single(notifications.MyEndpoints).Enabled);
            Run((ok, err) => notifications.Send(new[] { new Notification("friend", "c2dm").Set("text", "hi") }, ok, err));
            Assert.Equal("hi", ConvertData(Assert.Single(service.ServiceUserOf(GameId, "friend").ReceivedNotifications).Data)["text"]);
            Run((ok, err) => notifications.DeleteEndpoints(notifications.MyEndpoints, ok, err));
            Assert.Empty(notifications.MyEndpoints);
        }

        static Dictionary<string, string> ConvertData(List<PlayerIOClient.Internal.Channel.KeyValuePair> data)
        {
            var d = new Dictionary<string, string>();
            foreach (var kv in data) d[kv.Key] = kv.Value;
            return d;
        }

        [Fact]
        public void PlayerInsightReadsBackTheSegmentsSetAndTracksEvents()
        {
            PlayerInsight insight = Connect("insightful").PlayerInsight;
            Run((ok, err) => insight.SetSegments(new[] { "level:5", "gender:female" }, ok, err));
            Run((ok, err) => insight.SetSegments(new[] { "level:6" }, ok, err));
            Run(insight.Refresh);
            Assert.Equal("6", insight.GetSegment("level"));
            Assert.Equal("female", insight.GetSegment("gender"));
            Assert.True(insight.PlayersOnline >= 1);
            Run((ok, err) => insight.TrackInvitedBy("friend", "sms", ok, err));
            Run((ok, err) => insight.TrackEvent("SPEND", 20, ok, err));
            Run((ok, err) => insight.TrackExternalPayment("EUR", 299, ok, err));
            Assert.Equal(new[] { "invitedby:friend:sms", "SPEND:20", "payment:EUR:299" }, service.ServiceUserOf(GameId, "insightful").TrackedEvents);
        }

        [Fact]
        public void ErrorLogWritesEachOverload()
        {
            ErrorLog log = Connect("clumsy").ErrorLog;
            log.WriteError("Crash");
            log.WriteError("Thrown", new InvalidOperationException("bad state"));
            log.WriteError("Full", "details", "stack", new Dictionary<string, string> { { "k", "v" } });
            for (int i = 0; i < 300 && service.ErrorLogEntries().Count < 3; i++) Frames(1);
            List<string> entries = service.ErrorLogEntries();
            entries.Sort(StringComparer.Ordinal);
            Assert.Equal(new[] { "Unity3D Client: Crash", "Unity3D Client: Full (details)", "Unity3D Client: Thrown (bad state)" }, entries);
        }

        [Fact]
        public void ClientWithoutYahooGetsYahooNotAvailable()
        {
            Assert.Equal(ErrorCode.YahooNotAvailable, Assert.Throws<PlayerIOError>(() => Connect("plain").Yahoo).ErrorCode);
        }
    }
}

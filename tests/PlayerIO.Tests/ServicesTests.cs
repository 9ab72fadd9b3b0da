using System;
using System.Collections.Generic;
using PlayerIOClient;
using PlayerIOServiceStandIn;
using Xunit;

namespace PlayerIO.Tests
{
    // The services a connected Client hands on (achievements, game requests, notifications, PlayerInsight,
    // error log, PartnerPay, Yahoo) against the game service stand-in.
    public class ServicesTests : ServiceTest
    {
        static void Frames(int n)
        {
            for (int i = 0; i < n; i++) UnityEngine.Engine.Frame();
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
            PlayerInsight insight = Run<Client>((ok, err) => PlayerIOClient.PlayerIO.Connect(GameId, "public", "insightful", null, null, new[] { "gender:female" }, ok, err)).PlayerInsight;
            Assert.Equal("female", insight.GetSegment("gender"));
            Run((ok, err) => insight.SetSegments(new[] { "level:5" }, ok, err));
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
            Until(() => service.ErrorLogEntries().Count == 3);
            List<string> entries = service.ErrorLogEntries();
            entries.Sort(StringComparer.Ordinal);
            Assert.Equal(new[] { "Unity3D Client: Crash", "Unity3D Client: Full (details)", "Unity3D Client: Thrown (bad state)" }, entries);
        }

        [Fact]
        public void PartnerPayTriggersAndTagsReachTheService()
        {
            PartnerPay partnerPay = Run<Client>((ok, err) => PlayerIOClient.PlayerIO.Connect(GameId, "public", "partnered", null, "partner1", null, ok, err)).PartnerPay;
            Assert.Equal("partner1", partnerPay.CurrentPartner);
            Run((ok, err) => partnerPay.Trigger("coins", 3, ok, err));
            Run((ok, err) => partnerPay.SetTag("partner2", ok, err));
            Assert.Equal("partner2", partnerPay.CurrentPartner);
            ServiceUser user = service.ServiceUserOf(GameId, "partnered");
            Assert.Equal(3u, user.PartnerTriggers["coins"]);
            Assert.Equal("partner2", user.PartnerTag);
        }

        [Fact]
        public void YahooIsOnlyForAYahooUserWhoseRefreshLoadsProfileAndRelations()
        {
            Assert.Equal(ErrorCode.YahooNotAvailable, Assert.Throws<PlayerIOError>(() => Connect("plain").Yahoo).ErrorCode);
            var args = new Dictionary<string, string> { { "userToken", "yahoo1" } };
            Yahoo yahoo = Run<Client>((ok, err) => PlayerIOClient.PlayerIO.Authenticate(GameId, "public", args, null, ok, err)).Yahoo;
            AssertNotLoaded(ErrorCode.YahooNotLoaded, () => yahoo.Profiles.MyProfile);
            Run(yahoo.Refresh);
            Assert.Equal("Yahoo One", yahoo.Profiles.MyProfile.DisplayName);
            Assert.Equal("yahoo2", Assert.Single(yahoo.Relations.Friends).UserId);
            Assert.True(yahoo.Relations.IsBlocked("yahoo3"));
            YahooProfile[] profiles = Run<YahooProfile[]>((ok, err) => yahoo.Profiles.LoadProfiles(new[] { "yahoo3", "nosuch" }, ok, err));
            Assert.Equal("DE", profiles[0].CountryCode);
            Assert.Null(profiles[1]);
        }
    }
}

// Stand-in for the Player.IO game service's other services: 50 error log, 200-203 PartnerPay, 213-225 notifications,
// 241-247 game requests, 271-286 achievements, 301-314 PlayerInsight, 601-604 Yahoo (social) profiles.
// What the calls set is kept per user in memory; achievement definitions and Yahoo profiles come from ServicesSeed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using PlayerIOClient.Internal;
using KeyValuePair = PlayerIOClient.Internal.Channel.KeyValuePair;
using WriteErrorArgs = PlayerIOClient.Internal.Channel.WriteErrorArgs;
using WriteErrorOutput = PlayerIOClient.Internal.Channel.WriteErrorOutput;
using PartnerPayTriggerArgs = PlayerIOClient.Internal.Channel.DataLoadRequest;
using PartnerPayTriggerOutput = PlayerIOClient.Internal.Channel.DataLoadResult;
using PartnerPaySetTagArgs = PlayerIOClient.Internal.Channel.ObjectsLoadRequest;
using PartnerPaySetTagOutput = PlayerIOClient.Internal.Channel.ObjectsLoadResult;
using NotificationsRefreshArgs = PlayerIOClient.Internal.Channel.PrivacyGetRequest;
using NotificationsRefreshOutput = PlayerIOClient.Internal.Channel.PrivacyGetResult;
using NotificationEndpoint = PlayerIOClient.Internal.Channel.ListRequest;
using NotificationsRegisterEndpointsArgs = PlayerIOClient.Internal.Channel.PrivacySetRequest;
using NotificationsRegisterEndpointsOutput = PlayerIOClient.Internal.Channel.PrivacySetResult;
using NotificationsSendArgs = PlayerIOClient.Internal.Channel.BrokerListResult;
using NotificationsSendOutput = PlayerIOClient.Internal.Channel.Handshake;
using OutgoingNotification = PlayerIOClient.Internal.Channel.NotificationRequest;
using NotificationEndpointId = PlayerIOClient.Internal.Channel.Endpoint;
using NotificationsToggleEndpointsArgs = PlayerIOClient.Internal.Channel.Status;
using NotificationsToggleEndpointsOutput = PlayerIOClient.Internal.Channel.StatusResult;
using NotificationsDeleteEndpointsArgs = PlayerIOClient.Internal.Channel.Push;
using NotificationsDeleteEndpointsOutput = PlayerIOClient.Internal.Channel.PushResult;
using GameRequestsSendArgs = PlayerIOClient.Internal.Channel.SendMessage;
using GameRequestsSendOutput = PlayerIOClient.Internal.Channel.SendMessageResult;
using GameRequestsRefreshArgs = PlayerIOClient.Internal.Channel.GameRequestsRefreshArgs;
using GameRequestsRefreshOutput = PlayerIOClient.Internal.Channel.GameRequestsRefreshOutput;
using WaitingGameRequest = PlayerIOClient.Internal.Channel.WaitingGameRequest;
using GameRequestsDeleteArgs = PlayerIOClient.Internal.Channel.GameRequestsDeleteArgs;
using GameRequestsDeleteOutput = PlayerIOClient.Internal.Channel.GameRequestsDeleteOutput;
using AchievementsRefreshArgs = PlayerIOClient.Internal.Channel.AchievementsRefreshArgs;
using AchievementsRefreshOutput = PlayerIOClient.Internal.Channel.AchievementsRefreshOutput;
using AchievementData = PlayerIOClient.Internal.Channel.UserAchievement;
using AchievementsLoadArgs = PlayerIOClient.Internal.Channel.Users;
using AchievementsLoadOutput = PlayerIOClient.Internal.Channel.UserAchievements;
using UserAchievements = PlayerIOClient.Internal.Channel.UserAchievementsByUser;
using AchievementsProgressSetArgs = PlayerIOClient.Internal.Channel.AchievementProgress;
using AchievementsProgressSetOutput = PlayerIOClient.Internal.Channel.NewAchievementProgress;
using AchievementsProgressAddArgs = PlayerIOClient.Internal.Channel.AchievementProgressDelta;
using AchievementsProgressAddOutput = PlayerIOClient.Internal.Channel.NewAchievementProgressDelta;
using AchievementsProgressMaxArgs = PlayerIOClient.Internal.Channel.AchievementProgressMax;
using AchievementsProgressMaxOutput = PlayerIOClient.Internal.Channel.AchievementsProgressMaxOutput;
using AchievementsProgressCompleteArgs = PlayerIOClient.Internal.Channel.AchievementsProgressCompleteArgs;
using AchievementsProgressCompleteOutput = PlayerIOClient.Internal.Channel.AchievementsProgressCompleteOutput;
using PlayerInsightState = PlayerIOClient.Internal.Channel.PlayerInsightState;
using PlayerInsightRefreshArgs = PlayerIOClient.Internal.Channel.PlayerInsightRefreshArgs;
using PlayerInsightRefreshOutput = PlayerIOClient.Internal.Channel.PlayerInsightRefreshOutput;
using PlayerInsightSetSegmentsArgs = PlayerIOClient.Internal.Channel.PlayerInsightSetSegmentsArgs;
using PlayerInsightSetSegmentsOutput = PlayerIOClient.Internal.Channel.PlayerInsightSetSegmentsOutput;
using PlayerInsightTrackInvitedByArgs = PlayerIOClient.Internal.Channel.PlayerInsightTrackInvitedByArgs;
using PlayerInsightTrackInvitedByOutput = PlayerIOClient.Internal.Channel.PlayerInsightTrackInvitedByOutput;
using PlayerInsightTrackEventsArgs = PlayerIOClient.Internal.Channel.PlayerInsightTrackEventsArgs;
using PlayerInsightTrackEventsOutput = PlayerIOClient.Internal.Channel.ECommerce_CurrencyDumpResponse;
using PlayerInsightTrackExternalPaymentArgs = PlayerIOClient.Internal.Channel.ECommerce_CurrencyPaymentInitiated;
using PlayerInsightTrackExternalPaymentOutput = PlayerIOClient.Internal.Channel.ECommerce_CurrencyPaymentInitiatedResponse;
using SocialRefreshArgs = PlayerIOClient.Internal.Channel.SocialRefreshArgs;
using SocialRefreshOutput = PlayerIOClient.Internal.Channel.SocialRefreshOutput;
using SocialProfile = PlayerIOClient.Internal.Channel.SocialProfile;
using SocialLoadProfilesArgs = PlayerIOClient.Internal.Channel.SocialLoadProfilesArgs;
using SocialLoadProfilesOutput = PlayerIOClient.Internal.Channel.SocialLoadProfilesOutput;

namespace PlayerIOServiceStandIn
{
    public class AchievementDefinition
    {
        public string Id, Title, Description, ImageUrl;
        public uint ProgressGoal;
    }

    public class YahooUser
    {
        public string UserId, DisplayName, AvatarUrl, CountryCode;
        public long LastOnline;
        public List<string> Friends = new List<string>(), Blocked = new List<string>();
    }

    /// <summary>What one user of a game has set through the services.</summary>
    public class ServiceUser
    {
        public Dictionary<string, uint> Progress = new Dictionary<string, uint>();
        public Dictionary<string, long> ProgressUpdated = new Dictionary<string, long>();
        public int AchievementsVersion;
        public List<NotificationEndpoint> Endpoints = new List<NotificationEndpoint>();
        public int EndpointsVersion;
        public List<OutgoingNotification> ReceivedNotifications = new List<OutgoingNotification>();
        public List<WaitingGameRequest> WaitingRequests = new List<WaitingGameRequest>();
        public SortedDictionary<string, string> Segments = new SortedDictionary<string, string>(StringComparer.Ordinal);
        public List<string> TrackedEvents = new List<string>();
        public string PartnerTag;
        public Dictionary<string, uint> PartnerTriggers = new Dictionary<string, uint>();
    }

    public partial class GameService
    {
        // Player.IO's error codes for the services' answers
        public const int AchievementNotFound = 111, YahooNotAvailable = 200;

        private Dictionary<string, List<AchievementDefinition>> achievementDefinitions;
        private Dictionary<string, Dictionary<string, YahooUser>> yahooUsers;
        private readonly Dictionary<string, ServiceUser> serviceUsers = new Dictionary<string, ServiceUser>();
        private readonly List<string> errorLog = new List<string>();

        private void loadServicesSeed()
        {
            if (achievementDefinitions != null) return;
            achievementDefinitions = new Dictionary<string, List<AchievementDefinition>>();
            yahooUsers = new Dictionary<string, Dictionary<string, YahooUser>>();
            string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServicesSeed.json")).Replace("$BASE$", BaseUrl);
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                foreach (JsonProperty g in doc.RootElement.GetProperty("games").EnumerateObject())
                {
                    var definitions = new List<AchievementDefinition>();
                    foreach (JsonElement a in g.Value.GetProperty("achievements").EnumerateArray())
                        definitions.Add(new AchievementDefinition { Id = a.GetProperty("id").GetString(), Title = a.GetProperty("title").GetString(), Description = a.GetProperty("description").GetString(), ImageUrl = a.GetProperty("imageUrl").GetString(), ProgressGoal = a.GetProperty("progressGoal").GetUInt32() });
                    achievementDefinitions[g.Name] = definitions;
                    var users = new Dictionary<string, YahooUser>();
                    foreach (JsonProperty u in g.Value.GetProperty("yahooUsers").EnumerateObject())
                    {
                        var user = new YahooUser { UserId = u.Name, DisplayName = u.Value.GetProperty("displayName").GetString(), AvatarUrl = u.Value.GetProperty("avatarUrl").GetString(), CountryCode = u.Value.GetProperty("countryCode").GetString(), LastOnline = u.Value.GetProperty("lastOnline").GetInt64() };
                        foreach (JsonElement f in u.Value.GetProperty("friends").EnumerateArray()) user.Friends.Add(f.GetString());
                        foreach (JsonElement b in u.Value.GetProperty("blocked").EnumerateArray()) user.Blocked.Add(b.GetString());
                        users[u.Name] = user;
                    }
                    yahooUsers[g.Name] = users;
                }
            }
        }

        private ServiceUser serviceUser(string gameId, string userId)
        {
            ServiceUser user;
            if (!serviceUsers.TryGetValue(gameId + "/" + userId, out user)) serviceUsers[gameId + "/" + userId] = user = new ServiceUser();
            return user;
        }

        private static long unixMilliseconds()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>The user of a game that Yahoo knows under the given user token (a seeded Yahoo user id), or null.</summary>
        public string YahooUserForToken(string gameId, string userToken)
        {
            lock (sync)
            {
                loadServicesSeed();
                Dictionary<string, YahooUser> users;
                return userToken != null && yahooUsers.TryGetValue(gameId, out users) && users.ContainsKey(userToken) ? userToken : null;
            }
        }

        /// <summary>The errors written to the game's error log, one line each: source, error, details.</summary>
        public List<string> ErrorLogEntries()
        {
            lock (sync) return new List<string>(errorLog);
        }

        /// <summary>What a user has set through the services.</summary>
        public ServiceUser ServiceUserOf(string gameId, string userId)
        {
            lock (sync) return serviceUser(gameId, userId);
        }

        // ---- 50: error log

        [ApiMethod(50)]
        private WriteErrorOutput WriteError(WriteErrorArgs args, Session session)
        {
            errorLog.Add(args.identifier178 + ": " + args.identifier179 + (args.identifier180 != null ? " (" + args.identifier180 + ")" : ""));
            return new WriteErrorOutput();
        }

        // ---- 200, 203: PartnerPay

        [ApiMethod(200)]
        private PartnerPayTriggerOutput PartnerPayTrigger(PartnerPayTriggerArgs args, Session session)
        {
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            uint count;
            user.PartnerTriggers.TryGetValue(args.Key, out count);
            user.PartnerTriggers[args.Key] = count + args.Count;
            return new PartnerPayTriggerOutput();
        }

        [ApiMethod(203)]
        private PartnerPaySetTagOutput PartnerPaySetTag(PartnerPaySetTagArgs args, Session session)
        {
            serviceUser(session.GameId, session.UserId).PartnerTag = args.PartnerId;
            return new PartnerPaySetTagOutput();
        }

        // ---- 213-225: notification endpoints

        private List<NotificationEndpoint> endpointsOf(ServiceUser user)
        {
            var list = new List<NotificationEndpoint>();
            foreach (NotificationEndpoint e in user.Endpoints)
                list.Add(new NotificationEndpoint { Type = e.Type, Identifier = e.Identifier, Configuration = e.Configuration, Enabled = e.Enabled });
            return list;
        }

        private static bool sameEndpoint(NotificationEndpoint e, string type, string identifier)
        {
            return e.Type == type && e.Identifier == identifier;
        }

        [ApiMethod(213)]
        private NotificationsRefreshOutput NotificationsRefresh(NotificationsRefreshArgs args, Session session)
        {
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            return new NotificationsRefreshOutput { Version = user.EndpointsVersion.ToString(), Endpoints = endpointsOf(user) };
        }

        [ApiMethod(216)]
        private NotificationsRegisterEndpointsOutput NotificationsRegisterEndpoints(NotificationsRegisterEndpointsArgs args, Session session)
        {
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            foreach (NotificationEndpoint e in args.Endpoints)
            {
                user.Endpoints.RemoveAll(old => sameEndpoint(old, e.Type, e.Identifier));
                user.Endpoints.Add(e);
            }
            user.EndpointsVersion++;
            return new NotificationsRegisterEndpointsOutput { Version = user.EndpointsVersion.ToString(), Endpoints = endpointsOf(user) };
        }

        [ApiMethod(219)]
        private NotificationsSendOutput NotificationsSend(NotificationsSendArgs args, Session session)
        {
            foreach (OutgoingNotification n in args.Notifications)
                serviceUser(session.GameId, n.Recipient).ReceivedNotifications.Add(n);
            return new NotificationsSendOutput();
        }

        [ApiMethod(222)]
        private NotificationsToggleEndpointsOutput NotificationsToggleEndpoints(NotificationsToggleEndpointsArgs args, Session session)
        {
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            foreach (NotificationEndpointId id in args.Endpoints)
                foreach (NotificationEndpoint e in user.Endpoints)
                    if (sameEndpoint(e, id.Type, id.Identifier)) e.Enabled = args.Enabled;
            user.EndpointsVersion++;
            return new NotificationsToggleEndpointsOutput { Version = user.EndpointsVersion.ToString(), Endpoints = endpointsOf(user) };
        }

        [ApiMethod(225)]
        private NotificationsDeleteEndpointsOutput NotificationsDeleteEndpoints(NotificationsDeleteEndpointsArgs args, Session session)
        {
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            foreach (NotificationEndpointId id in args.Endpoints)
                user.Endpoints.RemoveAll(e => sameEndpoint(e, id.Type, id.Identifier));
            user.EndpointsVersion++;
            return new NotificationsDeleteEndpointsOutput { Version = user.EndpointsVersion.ToString(), Endpoints = endpointsOf(user) };
        }

        // ---- 241-247: game requests

        [ApiMethod(241)]
        private GameRequestsSendOutput GameRequestsSend(GameRequestsSendArgs args, Session session)
        {
            if (args.RequestRecipients != null)
                foreach (string recipient in args.RequestRecipients)
                    serviceUser(session.GameId, recipient).WaitingRequests.Add(new WaitingGameRequest { Id = Guid.NewGuid().ToString("N"), Type = args.RequestType, SenderUserId = session.UserId, Created = unixMilliseconds(), Data = args.RequestData });
            return new GameRequestsSendOutput();
        }

        [ApiMethod(244)]
        private GameRequestsRefreshOutput GameRequestsRefresh(GameRequestsRefreshArgs args, Session session)
        {
            // the stand-in knows no play codes: each one sent is used up
            return new GameRequestsRefreshOutput { Requests = new List<WaitingGameRequest>(serviceUser(session.GameId, session.UserId).WaitingRequests), MoreRequestsWaiting = false, NewPlayCodes = new List<string>() };
        }

        [ApiMethod(247)]
        private GameRequestsDeleteOutput GameRequestsDelete(GameRequestsDeleteArgs args, Session session)
        {
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            if (args.identifier426 != null) user.WaitingRequests.RemoveAll(r => args.identifier426.Contains(r.Id));
            return new GameRequestsDeleteOutput { Requests = new List<WaitingGameRequest>(user.WaitingRequests), MoreRequestsWaiting = false };
        }

        // ---- 271-286: achievements

        private AchievementDefinition achievementDefinition(string gameId, string achievementId)
        {
            loadServicesSeed();
            List<AchievementDefinition> definitions;
            AchievementDefinition definition = achievementDefinitions.TryGetValue(gameId, out definitions) ? definitions.Find(d => d.Id == achievementId) : null;
            if (definition == null) throw new ApiError(AchievementNotFound, "Unknown achievement: " + achievementId);
            return definition;
        }

        private AchievementData achievement(AchievementDefinition definition, ServiceUser user)
        {
            uint progress;
            long updated;
            user.Progress.TryGetValue(definition.Id, out progress);
            user.ProgressUpdated.TryGetValue(definition.Id, out updated);
            return new AchievementData { Identifier = definition.Id, Title = definition.Title, Description = definition.Description, ImageUrl = definition.ImageUrl, ProgressGoal = definition.ProgressGoal, Progress = progress, LastUpdated = updated };
        }

        private List<AchievementData> achievementsOf(string gameId, ServiceUser user)
        {
            loadServicesSeed();
            var list = new List<AchievementData>();
            List<AchievementDefinition> definitions;
            if (achievementDefinitions.TryGetValue(gameId, out definitions))
                foreach (AchievementDefinition d in definitions) list.Add(achievement(d, user));
            return list;
        }

        // Sets the user's progress (kept between 0 and the goal); completedNow tells whether this reached the goal.
        private AchievementData setProgress(Session session, string achievementId, Func<long, long> newProgress, out bool completedNow)
        {
            AchievementDefinition definition = achievementDefinition(session.GameId, achievementId);
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            uint old;
            user.Progress.TryGetValue(achievementId, out old);
            uint progress = (uint)Math.Max(0, Math.Min(definition.ProgressGoal, newProgress(old)));
            completedNow = old < definition.ProgressGoal && progress == definition.ProgressGoal;
            if (progress != old)
            {
                user.Progress[achievementId] = progress;
                user.ProgressUpdated[achievementId] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                user.AchievementsVersion++;
            }
            return achievement(definition, user);
        }

        [ApiMethod(271)]
        private AchievementsRefreshOutput AchievementsRefresh(AchievementsRefreshArgs args, Session session)
        {
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            return new AchievementsRefreshOutput { Version = user.AchievementsVersion.ToString(), Achievements = achievementsOf(session.GameId, user) };
        }

        [ApiMethod(274)]
        private AchievementsLoadOutput AchievementsLoad(AchievementsLoadArgs args, Session session)
        {
            var output = new AchievementsLoadOutput { Users = new List<UserAchievements>() };
            if (args.UserIds != null)
                foreach (string userId in args.UserIds)
                    output.Users.Add(new UserAchievements { UserId = userId, Achievements = achievementsOf(session.GameId, serviceUser(session.GameId, userId)) });
            return output;
        }

        [ApiMethod(277)]
        private AchievementsProgressSetOutput AchievementsProgressSet(AchievementsProgressSetArgs args, Session session)
        {
            bool completedNow;
            AchievementData a = setProgress(session, args.AchievementId, old => args.Progress, out completedNow);
            return new AchievementsProgressSetOutput { Achievement = a, CompletedNow = completedNow };
        }

        [ApiMethod(280)]
        private AchievementsProgressAddOutput AchievementsProgressAdd(AchievementsProgressAddArgs args, Session session)
        {
            bool completedNow;
            AchievementData a = setProgress(session, args.AchievementId, old => old + args.ProgressDelta, out completedNow);
            return new AchievementsProgressAddOutput { Achievement = a, CompletedNow = completedNow };
        }

        [ApiMethod(283)]
        private AchievementsProgressMaxOutput AchievementsProgressMax(AchievementsProgressMaxArgs args, Session session)
        {
            bool completedNow;
            AchievementData a = setProgress(session, args.identifier468, old => Math.Max(old, args.identifier469), out completedNow);
            return new AchievementsProgressMaxOutput { Achievement = a, CompletedNow = completedNow };
        }

        [ApiMethod(286)]
        private AchievementsProgressCompleteOutput AchievementsProgressComplete(AchievementsProgressCompleteArgs args, Session session)
        {
            bool completedNow;
            AchievementData a = setProgress(session, args.identifier475, old => long.MaxValue, out completedNow);
            return new AchievementsProgressCompleteOutput { Achievement = a, CompletedNow = completedNow };
        }

        // ---- 301-314: PlayerInsight

        private PlayerInsightState insightState(Session session)
        {
            var segments = new List<KeyValuePair>();
            foreach (var s in serviceUser(session.GameId, session.UserId).Segments) segments.Add(new KeyValuePair { Key = s.Key, Value = s.Value });
            return new PlayerInsightState { PlayersOnline = SessionCount(session.GameId), Segments = segments };
        }

        [ApiMethod(301)]
        private PlayerInsightRefreshOutput PlayerInsightRefresh(PlayerInsightRefreshArgs args, Session session)
        {
            return new PlayerInsightRefreshOutput { identifier482 = insightState(session) };
        }

        // a segment is "group:segment"; setting one replaces the user's segment of that group
        private void setSegments(Session session, List<string> segments)
        {
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            if (segments != null)
                foreach (string segment in segments)
                {
                    int colon = segment.IndexOf(':');
                    if (colon < 0) user.Segments[segment] = "";
                    else user.Segments[segment.Substring(0, colon)] = segment.Substring(colon + 1);
                }
        }

        [ApiMethod(304)]
        private PlayerInsightSetSegmentsOutput PlayerInsightSetSegments(PlayerInsightSetSegmentsArgs args, Session session)
        {
            setSegments(session, args.identifier485);
            return new PlayerInsightSetSegmentsOutput { identifier487 = insightState(session) };
        }

        [ApiMethod(307)]
        private PlayerInsightTrackInvitedByOutput PlayerInsightTrackInvitedBy(PlayerInsightTrackInvitedByArgs args, Session session)
        {
            serviceUser(session.GameId, session.UserId).TrackedEvents.Add("invitedby:" + args.identifier490 + ":" + args.identifier491);
            return new PlayerInsightTrackInvitedByOutput();
        }

        [ApiMethod(311)]
        private PlayerInsightTrackEventsOutput PlayerInsightTrackEvents(PlayerInsightTrackEventsArgs args, Session session)
        {
            ServiceUser user = serviceUser(session.GameId, session.UserId);
            if (args.identifier495 != null)
                foreach (var e in args.identifier495) user.TrackedEvents.Add(e.identifier497 + ":" + e.identifier498);
            return new PlayerInsightTrackEventsOutput();
        }

        [ApiMethod(314)]
        private PlayerInsightTrackExternalPaymentOutput PlayerInsightTrackExternalPayment(PlayerInsightTrackExternalPaymentArgs args, Session session)
        {
            serviceUser(session.GameId, session.UserId).TrackedEvents.Add("payment:" + args.Currency + ":" + args.Amount);
            return new PlayerInsightTrackExternalPaymentOutput();
        }

        // ---- 601, 604: Yahoo profiles and relations

        private SocialProfile socialProfile(YahooUser user)
        {
            return new SocialProfile { UserId = user.UserId, DisplayName = user.DisplayName, AvatarUrl = user.AvatarUrl, LastOnline = user.LastOnline, CountryCode = user.CountryCode };
        }

        private Dictionary<string, YahooUser> yahooUsersOf(string gameId)
        {
            loadServicesSeed();
            Dictionary<string, YahooUser> users;
            return yahooUsers.TryGetValue(gameId, out users) ? users : new Dictionary<string, YahooUser>();
        }

        [ApiMethod(601)]
        private SocialRefreshOutput SocialRefresh(SocialRefreshArgs args, Session session)
        {
            Dictionary<string, YahooUser> users = yahooUsersOf(session.GameId);
            YahooUser me;
            if (!users.TryGetValue(session.UserId, out me)) throw new ApiError(YahooNotAvailable, "The user " + session.UserId + " is not authenticated through Yahoo");
            var friends = new List<SocialProfile>();
            foreach (string id in me.Friends)
                if (users.ContainsKey(id)) friends.Add(socialProfile(users[id]));
            return new SocialRefreshOutput { identifier710 = socialProfile(me), identifier711 = friends, identifier712 = new List<string>(me.Blocked) };
        }

        [ApiMethod(604)]
        private SocialLoadProfilesOutput SocialLoadProfiles(SocialLoadProfilesArgs args, Session session)
        {
            Dictionary<string, YahooUser> users = yahooUsersOf(session.GameId);
            var profiles = new List<SocialProfile>();
            if (args.identifier721 != null)
                foreach (string id in args.identifier721)
                    if (users.ContainsKey(id)) profiles.Add(socialProfile(users[id]));
            return new SocialLoadProfilesOutput { identifier723 = profiles };
        }
    }
}

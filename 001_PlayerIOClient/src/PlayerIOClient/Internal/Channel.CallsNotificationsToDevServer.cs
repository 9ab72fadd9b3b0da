using identifier0 = PlayerIOClient.Internal.ConvertUtil;
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {
        #region NotificationsRegisterEndpoints
        public identifier376 NotificationsRegisterEndpoints(string lastVersion, List<identifier367> endpoints)
        {
            identifier376 identifier = Call<identifier373, identifier376, PlayerIOError>(216, new identifier373()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
            });

            return identifier;
        }

        public void NotificationsRegisterEndpoints(string lastVersion, List<identifier367> endpoints,
            Callback<identifier376> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier373, identifier376, PlayerIOError>(216, new identifier373()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
            }, (onSuccess == null ? null : new Callback<identifier376>(onSuccess)), onError);
        }
        #endregion

        #region NotificationsSend
        public void NotificationsSend(List<identifier382> notifications)
        {
            Call<identifier380, identifier386, PlayerIOError>(219, new identifier380()
            {
                Notifications = notifications,
            });

        }

        public void NotificationsSend(List<identifier382> notifications,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier380, identifier386, PlayerIOError>(219, new identifier380()
            {
                Notifications = notifications,
            }, (onSuccess == null ? null : new Callback<identifier386>(result => onSuccess())), onError);
        }
        #endregion

        #region NotificationsToggleEndpoints
        public identifier395 NotificationsToggleEndpoints(string lastVersion, List<identifier392> endpoints, bool enabled)
        {
            identifier395 identifier = Call<identifier388, identifier395, PlayerIOError>(222, new identifier388()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
                Enabled = enabled,
            });

            return identifier;
        }

        public void NotificationsToggleEndpoints(string lastVersion, List<identifier392> endpoints, bool enabled,
            Callback<identifier395> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier388, identifier395, PlayerIOError>(222, new identifier388()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
                Enabled = enabled,
            }, (onSuccess == null ? null : new Callback<identifier395>(onSuccess)), onError);
        }
        #endregion

        #region NotificationsDeleteEndpoints
        public identifier402 NotificationsDeleteEndpoints(string lastVersion, List<identifier392> endpoints)
        {
            identifier402 identifier = Call<identifier399, identifier402, PlayerIOError>(225, new identifier399()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
            });

            return identifier;
        }

        public void NotificationsDeleteEndpoints(string lastVersion, List<identifier392> endpoints,
            Callback<identifier402> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier399, identifier402, PlayerIOError>(225, new identifier399()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
            }, (onSuccess == null ? null : new Callback<identifier402>(onSuccess)), onError);
        }
        #endregion

        #region GameRequestsSend
        public void GameRequestsSend(string requestType, Dictionary<string, string> requestData, List<string> requestRecipients)
        {
            Call<identifier406, identifier410, PlayerIOError>(241, new identifier406()
            {
                RequestType = requestType,
                RequestData = identifier0.Convert(requestData),
                RequestRecipients = requestRecipients,
            });

        }

        public void GameRequestsSend(string requestType, Dictionary<string, string> requestData, List<string> requestRecipients,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier406, identifier410, PlayerIOError>(241, new identifier406()
            {
                RequestType = requestType,
                RequestData = identifier0.Convert(requestData),
                RequestRecipients = requestRecipients,
            }, (onSuccess == null ? null : new Callback<identifier410>(result => onSuccess())), onError);
        }
        #endregion

        #region GameRequestsRefresh
        public identifier414 GameRequestsRefresh(List<string> playCodes)
        {
            identifier414 identifier = Call<identifier412, identifier414, PlayerIOError>(244, new identifier412()
            {
                identifier413 = playCodes,
            });

            return identifier;
        }

        public void GameRequestsRefresh(List<string> playCodes,
            Callback<identifier414> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier412, identifier414, PlayerIOError>(244, new identifier412()
            {
                identifier413 = playCodes,
            }, (onSuccess == null ? null : new Callback<identifier414>(onSuccess)), onError);
        }
        #endregion

        #region GameRequestsDelete
        public identifier427 GameRequestsDelete(List<string> requestIds)
        {
            identifier427 identifier = Call<identifier425, identifier427, PlayerIOError>(247, new identifier425()
            {
                identifier426 = requestIds,
            });

            return identifier;
        }

        public void GameRequestsDelete(List<string> requestIds,
            Callback<identifier427> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier425, identifier427, PlayerIOError>(247, new identifier425()
            {
                identifier426 = requestIds,
            }, (onSuccess == null ? null : new Callback<identifier427>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsRefresh
        public identifier433 AchievementsRefresh(string lastVersion)
        {
            identifier433 identifier = Call<identifier431, identifier433, PlayerIOError>(271, new identifier431()
            {
                identifier432 = lastVersion,
            });

            return identifier;
        }

        public void AchievementsRefresh(string lastVersion,
            Callback<identifier433> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier431, identifier433, PlayerIOError>(271, new identifier431()
            {
                identifier432 = lastVersion,
            }, (onSuccess == null ? null : new Callback<identifier433>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsLoad
        public List<identifier449> AchievementsLoad(List<string> userIds)
        {
            identifier447 identifier = Call<identifier445, identifier447, PlayerIOError>(274, new identifier445()
            {
                UserIds = userIds,
            });

            return identifier.Users;
        }

        public void AchievementsLoad(List<string> userIds,
            Callback<List<identifier449>> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier445, identifier447, PlayerIOError>(274, new identifier445()
            {
                UserIds = userIds,
            }, (onSuccess == null ? null : new Callback<identifier447>(result => onSuccess(result.Users))), onError);
        }
        #endregion

        #region AchievementsProgressSet
        public identifier456 AchievementsProgressSet(string achievementId, int progress)
        {
            identifier456 identifier = Call<identifier453, identifier456, PlayerIOError>(277, new identifier453()
            {
                AchievementId = achievementId,
                Progress = progress,
            });

            return identifier;
        }

        public void AchievementsProgressSet(string achievementId, int progress,
            Callback<identifier456> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier453, identifier456, PlayerIOError>(277, new identifier453()
            {
                AchievementId = achievementId,
                Progress = progress,
            }, (onSuccess == null ? null : new Callback<identifier456>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsProgressAdd
        public identifier463 AchievementsProgressAdd(string achievementId, int progressDelta)
        {
            identifier463 identifier = Call<identifier460, identifier463, PlayerIOError>(280, new identifier460()
            {
                AchievementId = achievementId,
                ProgressDelta = progressDelta,
            });

            return identifier;
        }

        public void AchievementsProgressAdd(string achievementId, int progressDelta,
            Callback<identifier463> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier460, identifier463, PlayerIOError>(280, new identifier460()
            {
                AchievementId = achievementId,
                ProgressDelta = progressDelta,
            }, (onSuccess == null ? null : new Callback<identifier463>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsProgressMax
        public identifier470 AchievementsProgressMax(string achievementId, int progress)
        {
            identifier470 identifier = Call<identifier467, identifier470, PlayerIOError>(283, new identifier467()
            {
                identifier468 = achievementId,
                identifier469 = progress,
            });

            return identifier;
        }

        public void AchievementsProgressMax(string achievementId, int progress,
            Callback<identifier470> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier467, identifier470, PlayerIOError>(283, new identifier467()
            {
                identifier468 = achievementId,
                identifier469 = progress,
            }, (onSuccess == null ? null : new Callback<identifier470>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsProgressComplete
        public identifier476 AchievementsProgressComplete(string achievementId)
        {
            identifier476 identifier = Call<identifier474, identifier476, PlayerIOError>(286, new identifier474()
            {
                identifier475 = achievementId,
            });

            return identifier;
        }

        public void AchievementsProgressComplete(string achievementId,
            Callback<identifier476> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier474, identifier476, PlayerIOError>(286, new identifier474()
            {
                identifier475 = achievementId,
            }, (onSuccess == null ? null : new Callback<identifier476>(onSuccess)), onError);
        }
        #endregion

        #region PlayerInsightRefresh
        public identifier97 PlayerInsightRefresh()
        {
            identifier481 identifier = Call<identifier480, identifier481, PlayerIOError>(301, new identifier480());

            return identifier.identifier482;
        }

        public void PlayerInsightRefresh(
            Callback<identifier97> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier480, identifier481, PlayerIOError>(301, new identifier480(),
                (onSuccess == null ? null : new Callback<identifier481>(result => onSuccess(result.identifier482))), onError);
        }
        #endregion

        #region PlayerInsightSetSegments
        public identifier97 PlayerInsightSetSegments(List<string> segments)
        {
            identifier486 identifier = Call<identifier484, identifier486, PlayerIOError>(304, new identifier484()
            {
                identifier485 = segments,
            });

            return identifier.identifier487;
        }

        public void PlayerInsightSetSegments(List<string> segments,
            Callback<identifier97> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier484, identifier486, PlayerIOError>(304, new identifier484()
            {
                identifier485 = segments,
            }, (onSuccess == null ? null : new Callback<identifier486>(result => onSuccess(result.identifier487))), onError);
        }
        #endregion

        #region PlayerInsightTrackInvitedBy
        public void PlayerInsightTrackInvitedBy(string invitingUserId, string invitationChannel)
        {
            Call<identifier489, identifier492, PlayerIOError>(307, new identifier489()
            {
                identifier490 = invitingUserId,
                identifier491 = invitationChannel,
            });
        }

        public void PlayerInsightTrackInvitedBy(string invitingUserId, string invitationChannel,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier489, identifier492, PlayerIOError>(307, new identifier489()
            {
                identifier490 = invitingUserId,
                identifier491 = invitationChannel,
            }, (onSuccess == null ? null : new Callback<identifier492>(result => onSuccess())), onError);
        }
        #endregion

        #region PlayerInsightTrackEvents
        public void PlayerInsightTrackEvents(List<identifier496> events)
        {
            Call<identifier494, identifier499, PlayerIOError>(311, new identifier494()
            {
                identifier495 = events,
            });
        }

        public void PlayerInsightTrackEvents(List<identifier496> events,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier494, identifier499, PlayerIOError>(311, new identifier494()
            {
                identifier495 = events,
            }, (onSuccess == null ? null : new Callback<identifier499>(result => onSuccess())), onError);
        }
        #endregion

        #region PlayerInsightTrackExternalPayment
        public void PlayerInsightTrackExternalPayment(string currency, int amount)
        {
            Call<identifier501, identifier504, PlayerIOError>(314, new identifier501()
            {
                Currency = currency,
                Amount = amount,
            });
        }

        public void PlayerInsightTrackExternalPayment(string currency, int amount,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier501, identifier504, PlayerIOError>(314, new identifier501()
            {
                Currency = currency,
                Amount = amount,
            }, (onSuccess == null ? null : new Callback<identifier504>(result => onSuccess())), onError);
        }
        #endregion

        #region SimpleConnect
        public identifier513 SimpleConnect(string gameId, string usernameOrEmail, string password, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            identifier513 identifier = Call<identifier506, identifier513, PlayerIOError>(400, new identifier506()
            {
                GameId = gameId,
                UsernameOrEmail = usernameOrEmail,
                Password = password,
                PlayerInsightSegments = playerInsightSegments,
                ClientAPI = clientAPI,
                ClientInfo = identifier0.Convert(clientInfo),
            });

            return identifier;
        }

        public void SimpleConnect(string gameId, string usernameOrEmail, string password, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<identifier513> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier506, identifier513, PlayerIOError>(400, new identifier506()
            {
                GameId = gameId,
                UsernameOrEmail = usernameOrEmail,
                Password = password,
                PlayerInsightSegments = playerInsightSegments,
                ClientAPI = clientAPI,
                ClientInfo = identifier0.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<identifier513>(onSuccess)), onError);
        }
        #endregion

        #region SimpleRegister
        public identifier533 SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, Dictionary<string, string> extraData, string partnerId, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            identifier533 identifier = Call<identifier521, identifier533, PlayerIORegistrationError>(403, new identifier521()
            {
                identifier522 = gameId,
                identifier523 = username,
                identifier524 = password,
                identifier525 = email,
                identifier526 = captchaKey,
                identifier527 = captchaValue,
                identifier528 = identifier0.Convert(extraData),
                identifier529 = partnerId,
                identifier530 = playerInsightSegments,
                identifier531 = clientAPI,
                identifier532 = identifier0.Convert(clientInfo),
            });

            return identifier;
        }

        public void SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, Dictionary<string, string> extraData, string partnerId, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<identifier533> onSuccess, Callback<PlayerIORegistrationError> onError)
        {
            Call<identifier521, identifier533, PlayerIORegistrationError>(403, new identifier521()
            {
                identifier522 = gameId,
                identifier523 = username,
                identifier524 = password,
                identifier525 = email,
                identifier526 = captchaKey,
                identifier527 = captchaValue,
                identifier528 = identifier0.Convert(extraData),
                identifier529 = partnerId,
                identifier530 = playerInsightSegments,
                identifier531 = clientAPI,
                identifier532 = identifier0.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<identifier533>(onSuccess)), onError);
        }
        #endregion

        #region SimpleRecoverPassword
        public void SimpleRecoverPassword(string gameId, string usernameOrEmail)
        {
            Call<identifier548, identifier551, PlayerIOError>(406, new identifier548()
            {
                identifier549 = gameId,
                identifier550 = usernameOrEmail,
            });

        }

        public void SimpleRecoverPassword(string gameId, string usernameOrEmail,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier548, identifier551, PlayerIOError>(406, new identifier548()
            {
                identifier549 = gameId,
                identifier550 = usernameOrEmail,
            }, (onSuccess == null ? null : new Callback<identifier551>(result => onSuccess())), onError);
        }
        #endregion

        #region KongregateConnect
        public identifier560 KongregateConnect(string gameId, string userId, string gameAuthToken, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            identifier560 identifier = Call<identifier553, identifier560, PlayerIOError>(412, new identifier553()
            {
                identifier554 = gameId,
                identifier555 = userId,
                identifier556 = gameAuthToken,
                identifier557 = playerInsightSegments,
                identifier558 = clientAPI,
                identifier559 = identifier0.Convert(clientInfo),
            });

            return identifier;
        }

        public void KongregateConnect(string gameId, string userId, string gameAuthToken, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<identifier560> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier553, identifier560, PlayerIOError>(412, new identifier553()
            {
                identifier554 = gameId,
                identifier555 = userId,
                identifier556 = gameAuthToken,
                identifier557 = playerInsightSegments,
                identifier558 = clientAPI,
                identifier559 = identifier0.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<identifier560>(onSuccess)), onError);
        }
        #endregion

        #region SimpleGetCaptcha
        public identifier571 SimpleGetCaptcha(string gameId, int width, int height)
        {
            identifier571 identifier = Call<identifier567, identifier571, PlayerIOError>(415, new identifier567()
            {
                identifier568 = gameId,
                identifier569 = width,
                identifier570 = height,
            });

            return identifier;
        }

        public void SimpleGetCaptcha(string gameId, int width, int height,
            Callback<identifier571> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier567, identifier571, PlayerIOError>(415, new identifier567()
            {
                identifier568 = gameId,
                identifier569 = width,
                identifier570 = height,
            }, (onSuccess == null ? null : new Callback<identifier571>(onSuccess)), onError);
        }
        #endregion

        #region FacebookOAuthConnect
        public identifier582 FacebookOAuthConnect(string gameId, string accessToken, string partnerId, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            identifier582 identifier = Call<identifier575, identifier582, PlayerIOError>(418, new identifier575()
            {
                identifier576 = gameId,
                identifier577 = accessToken,
                identifier578 = partnerId,
                identifier579 = playerInsightSegments,
                identifier580 = clientAPI,
                identifier581 = identifier0.Convert(clientInfo),
            });

            return identifier;
        }

        public void FacebookOAuthConnect(string gameId, string accessToken, string partnerId, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<identifier582> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier575, identifier582, PlayerIOError>(418, new identifier575()
            {
                identifier576 = gameId,
                identifier577 = accessToken,
                identifier578 = partnerId,
                identifier579 = playerInsightSegments,
                identifier580 = clientAPI,
                identifier581 = identifier0.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<identifier582>(onSuccess)), onError);
        }
        #endregion

        #region SteamConnect
        public identifier598 SteamConnect(string gameId, string steamAppId, string steamSessionTicket, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            identifier598 identifier = Call<identifier591, identifier598, PlayerIOError>(421, new identifier591()
            {
                GameId = gameId,
                SteamAppId = steamAppId,
                SteamSessionTicket = steamSessionTicket,
                PlayerInsightSegments = playerInsightSegments,
                ClientAPI = clientAPI,
                ClientInfo = identifier0.Convert(clientInfo),
            });

            return identifier;
        }

        public void SteamConnect(string gameId, string steamAppId, string steamSessionTicket, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<identifier598> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier591, identifier598, PlayerIOError>(421, new identifier591()
            {
                GameId = gameId,
                SteamAppId = steamAppId,
                SteamSessionTicket = steamSessionTicket,
                PlayerInsightSegments = playerInsightSegments,
                ClientAPI = clientAPI,
                ClientInfo = identifier0.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<identifier598>(onSuccess)), onError);
        }
        #endregion

        #region JoinCluster
        public identifier621 JoinCluster(string clusterAccessKey, bool isDevelopmentServer, List<int> ports, string machineName, string version, string machineId, string os, string cpu, uint cpuCores, uint cpuLogicalCores, uint cpuAddressWidth, uint cpuMaxClockSpeed, uint ramMegabytes, uint ramSpeed)
        {
            identifier621 identifier = Call<identifier606, identifier621, PlayerIOError>(504, new identifier606()
            {
                ClusterAccessKey = clusterAccessKey,
                IsDevelopmentServer = isDevelopmentServer,
                Ports = ports,
                MachineName = machineName,
                Version = version,
                MachineId = machineId,
                os = os,
                cpu = cpu,
                cpuCores = cpuCores,
                cpuLogicalCores = cpuLogicalCores,
                cpuAddressWidth = cpuAddressWidth,
                cpuMaxClockSpeed = cpuMaxClockSpeed,
                ramMegabytes = ramMegabytes,
                ramSpeed = ramSpeed,
            });

            return identifier;
        }

        public void JoinCluster(string clusterAccessKey, bool isDevelopmentServer, List<int> ports, string machineName, string version, string machineId, string os, string cpu, uint cpuCores, uint cpuLogicalCores, uint cpuAddressWidth, uint cpuMaxClockSpeed, uint ramMegabytes, uint ramSpeed,
            Callback<identifier621> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier606, identifier621, PlayerIOError>(504, new identifier606()
            {
                ClusterAccessKey = clusterAccessKey,
                IsDevelopmentServer = isDevelopmentServer,
                Ports = ports,
                MachineName = machineName,
                Version = version,
                MachineId = machineId,
                os = os,
                cpu = cpu,
                cpuCores = cpuCores,
                cpuLogicalCores = cpuLogicalCores,
                cpuAddressWidth = cpuAddressWidth,
                cpuMaxClockSpeed = cpuMaxClockSpeed,
                ramMegabytes = ramMegabytes,
                ramSpeed = ramSpeed,
            }, (onSuccess == null ? null : new Callback<identifier621>(onSuccess)), onError);
        }
        #endregion

        #region ServerHeartbeat
        public identifier681 ServerHeartbeat(string serverId, int appDomains, int serverTypes, int machineCPU, int processCPU, int memoryUsage, int avaliableMemory, int freeMemory, List<identifier658> runningRooms, List<identifier664> usedResources, uint aPIRequests, uint aPIRequestsError, uint aPIRequestsFailed, uint aPIRequestsExecuting, uint aPIRequestsQueued, uint aPIRequestsTime, long serverUnixTimeUtc)
        {
            identifier681 identifier = Call<identifier640, identifier681, PlayerIOError>(510, new identifier640()
            {
                ServerId = serverId,
                AppDomains = appDomains,
                ServerTypes = serverTypes,
                MachineCPU = machineCPU,
                ProcessCPU = processCPU,
                MemoryUsage = memoryUsage,
                AvaliableMemory = avaliableMemory,
                FreeMemory = freeMemory,
                RunningRooms = runningRooms,
                UsedResources = usedResources,
                APIRequests = aPIRequests,
                APIRequestsError = aPIRequestsError,
                APIRequestsFailed = aPIRequestsFailed,
                APIRequestsExecuting = aPIRequestsExecuting,
                APIRequestsQueued = aPIRequestsQueued,
                APIRequestsTime = aPIRequestsTime,
                ServerUnixTimeUtc = serverUnixTimeUtc,
            });

            return identifier;
        }

        public void ServerHeartbeat(string serverId, int appDomains, int serverTypes, int machineCPU, int processCPU, int memoryUsage, int avaliableMemory, int freeMemory, List<identifier658> runningRooms, List<identifier664> usedResources, uint aPIRequests, uint aPIRequestsError, uint aPIRequestsFailed, uint aPIRequestsExecuting, uint aPIRequestsQueued, uint aPIRequestsTime, long serverUnixTimeUtc,
            Callback<identifier681> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<identifier640, identifier681, PlayerIOError>(510, new identifier640()
            {
                ServerId = serverId,
                AppDomains = appDomains,
                ServerTypes = serverTypes,
                MachineCPU = machineCPU,
                ProcessCPU = processCPU,
                MemoryUsage = memoryUsage,
                AvaliableMemory = avaliableMemory,
                FreeMemory = freeMemory,
                RunningRooms = runningRooms,
                UsedResources = usedResources,
                APIRequests = aPIRequests,
                APIRequestsError = aPIRequestsError,
                APIRequestsFailed = aPIRequestsFailed,
                APIRequestsExecuting = aPIRequestsExecuting,
                APIRequestsQueued = aPIRequestsQueued,
                APIRequestsTime = aPIRequestsTime,
                ServerUnixTimeUtc = serverUnixTimeUtc,
            }, (onSuccess == null ? null : new Callback<identifier681>(onSuccess)), onError);
        }
        #endregion

        #region GetGameAssemblyUrl
        public List<string> GetGameAssemblyUrl(string clusterAccessKey, string gameCodeId, string machineId)
        {
            identifier689 identifier = Call<identifier685, identifier689, PlayerIOError>(513, new identifier685()
            {
                identifier686 = clusterAccessKey,
                identifier687 = gameCodeId,
                identifier688 = machineId,
            });

            return identifier.identifier690;
        }
        #endregion
    }
}

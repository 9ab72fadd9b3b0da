/*
 * Wraps a set of remote operations on Channel, each as a pair of overloads that build the same
 * request object and hand it to the generic Call together with an integer code and the request,
 * response and error types. The overload without callbacks gives back one of three things: the
 * whole response, a single field of it, or nothing. The callback overload takes success and error
 * handlers instead, and adapts onSuccess so that it receives the same value its sibling would
 * return. Dictionary arguments go through ConvertUtil.Convert before they are placed on a request.
 * These methods keep no state of their own, so any required order of calls is left to Call and the
 * server.
 */
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {
        #region NotificationsRegisterEndpoints
        /// <summary>
        /// Returns the PrivacySetResult from Call unchanged. The request carries lastVersion and
        /// the endpoints list by reference, and this method does not check for null or empty lists.
        /// </summary>
        public PrivacySetResult NotificationsRegisterEndpoints(string lastVersion, List<ListRequest> endpoints)
        {
            // Both overloads of this pair pass 216 as Call's first argument. Changing the number
            // in one overload but not the other would make the two send different codes.
            PrivacySetResult identifier = Call<PrivacySetRequest, PrivacySetResult, PlayerIOError>(216, new PrivacySetRequest()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above. The code and the request fields match it, so the
        /// two must be edited together.
        /// </summary>
        public void NotificationsRegisterEndpoints(string lastVersion, List<ListRequest> endpoints,
            Callback<PrivacySetResult> onSuccess, Callback<PlayerIOError> onError)
        {
            // The null test is needed because constructing a delegate from a null delegate throws
            // in C#. With the test, a null onSuccess reaches Call as null. onError is passed
            // through unchanged, including when it is null.
            Call<PrivacySetRequest, PrivacySetResult, PlayerIOError>(216, new PrivacySetRequest()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
            }, (onSuccess == null ? null : new Callback<PrivacySetResult>(onSuccess)), onError);
        }
        #endregion

        #region NotificationsSend
        /// <summary>
        /// Sends the notifications list under code 219 and discards the Handshake that Call
        /// returns, so the caller gets no value back.
        /// </summary>
        public void NotificationsSend(List<NotificationRequest> notifications)
        {
            Call<BrokerListResult, Handshake, PlayerIOError>(219, new BrokerListResult()
            {
                Notifications = notifications,
            });

        }

        /// <summary>
        /// onSuccess takes no arguments, so a lambda that ignores the Handshake result adapts it. A
        /// null onSuccess stays null rather than becoming a lambda that would later invoke a null
        /// delegate.
        /// </summary>
        public void NotificationsSend(List<NotificationRequest> notifications,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<BrokerListResult, Handshake, PlayerIOError>(219, new BrokerListResult()
            {
                Notifications = notifications,
            }, (onSuccess == null ? null : new Callback<Handshake>(result => onSuccess())), onError);
        }
        #endregion

        #region NotificationsToggleEndpoints
        /// <summary>
        /// One enabled flag travels with the whole endpoint list. For example, enabled = false with
        /// three endpoints builds one request that names all three alongside a single false.
        /// </summary>
        public StatusResult NotificationsToggleEndpoints(string lastVersion, List<Endpoint> endpoints, bool enabled)
        {
            StatusResult identifier = Call<Status, StatusResult, PlayerIOError>(222, new Status()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
                Enabled = enabled,
            });

            return identifier;
        }

        /// <summary>
        /// Mirror of the overload above under code 222. Here onSuccess receives the StatusResult
        /// itself, not a field of it.
        /// </summary>
        public void NotificationsToggleEndpoints(string lastVersion, List<Endpoint> endpoints, bool enabled,
            Callback<StatusResult> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<Status, StatusResult, PlayerIOError>(222, new Status()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
                Enabled = enabled,
            }, (onSuccess == null ? null : new Callback<StatusResult>(onSuccess)), onError);
        }
        #endregion

        #region NotificationsDeleteEndpoints
        /// <summary>
        /// Returns the PushResult for code 225. This takes the same List&lt;Endpoint&gt; type as
        /// NotificationsToggleEndpoints, while NotificationsRegisterEndpoints takes
        /// List&lt;ListRequest&gt;.
        /// </summary>
        public PushResult NotificationsDeleteEndpoints(string lastVersion, List<Endpoint> endpoints)
        {
            PushResult identifier = Call<Push, PushResult, PlayerIOError>(225, new Push()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above. It shares code 225 and the same two request fields.
        /// </summary>
        public void NotificationsDeleteEndpoints(string lastVersion, List<Endpoint> endpoints,
            Callback<PushResult> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<Push, PushResult, PlayerIOError>(225, new Push()
            {
                LastVersion = lastVersion,
                Endpoints = endpoints,
            }, (onSuccess == null ? null : new Callback<PushResult>(onSuccess)), onError);
        }
        #endregion

        #region GameRequestsSend
        /// <summary>
        /// requestData is converted with ConvertUtil.Convert before it is assigned, while
        /// requestRecipients goes onto the request as the same list object. The SendMessageResult
        /// from Call is discarded.
        /// </summary>
        public void GameRequestsSend(string requestType, Dictionary<string, string> requestData, List<string> requestRecipients)
        {
            Call<SendMessage, SendMessageResult, PlayerIOError>(241, new SendMessage()
            {
                RequestType = requestType,
                RequestData = ConvertUtil.Convert(requestData),
                RequestRecipients = requestRecipients,
            });

        }

        /// <summary>
        /// Applies the same conversion as the overload above, so any change to how requestData is
        /// converted must be made in both. The parameterless onSuccess is adapted by a lambda that
        /// drops the SendMessageResult.
        /// </summary>
        public void GameRequestsSend(string requestType, Dictionary<string, string> requestData, List<string> requestRecipients,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<SendMessage, SendMessageResult, PlayerIOError>(241, new SendMessage()
            {
                RequestType = requestType,
                RequestData = ConvertUtil.Convert(requestData),
                RequestRecipients = requestRecipients,
            }, (onSuccess == null ? null : new Callback<SendMessageResult>(result => onSuccess())), onError);
        }
        #endregion

        #region GameRequestsRefresh
        /// <summary>
        /// Puts playCodes into the request field identifier413 under code 244 and returns the whole
        /// GameRequestsRefreshOutput. The field name comes from the request type, so renaming this
        /// parameter does not touch it.
        /// </summary>
        public GameRequestsRefreshOutput GameRequestsRefresh(List<string> playCodes)
        {
            GameRequestsRefreshOutput identifier = Call<GameRequestsRefreshArgs, GameRequestsRefreshOutput, PlayerIOError>(244, new GameRequestsRefreshArgs()
            {
                identifier413 = playCodes,
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above. onSuccess receives the full
        /// GameRequestsRefreshOutput.
        /// </summary>
        public void GameRequestsRefresh(List<string> playCodes,
            Callback<GameRequestsRefreshOutput> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<GameRequestsRefreshArgs, GameRequestsRefreshOutput, PlayerIOError>(244, new GameRequestsRefreshArgs()
            {
                identifier413 = playCodes,
            }, (onSuccess == null ? null : new Callback<GameRequestsRefreshOutput>(onSuccess)), onError);
        }
        #endregion

        #region GameRequestsDelete
        /// <summary>
        /// Sends requestIds in identifier426 under code 247 and returns the output object without
        /// inspecting it.
        /// </summary>
        public GameRequestsDeleteOutput GameRequestsDelete(List<string> requestIds)
        {
            GameRequestsDeleteOutput identifier = Call<GameRequestsDeleteArgs, GameRequestsDeleteOutput, PlayerIOError>(247, new GameRequestsDeleteArgs()
            {
                identifier426 = requestIds,
            });

            return identifier;
        }

        /// <summary>
        /// Same request as the overload above. The result is handed to onSuccess, or nowhere if
        /// onSuccess is null.
        /// </summary>
        public void GameRequestsDelete(List<string> requestIds,
            Callback<GameRequestsDeleteOutput> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<GameRequestsDeleteArgs, GameRequestsDeleteOutput, PlayerIOError>(247, new GameRequestsDeleteArgs()
            {
                identifier426 = requestIds,
            }, (onSuccess == null ? null : new Callback<GameRequestsDeleteOutput>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsRefresh
        /// <summary>
        /// Sends lastVersion alone, in identifier432, under code 271 and returns the
        /// AchievementsRefreshOutput as is.
        /// </summary>
        public AchievementsRefreshOutput AchievementsRefresh(string lastVersion)
        {
            AchievementsRefreshOutput identifier = Call<AchievementsRefreshArgs, AchievementsRefreshOutput, PlayerIOError>(271, new AchievementsRefreshArgs()
            {
                identifier432 = lastVersion,
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above, using the same single-field request.
        /// </summary>
        public void AchievementsRefresh(string lastVersion,
            Callback<AchievementsRefreshOutput> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<AchievementsRefreshArgs, AchievementsRefreshOutput, PlayerIOError>(271, new AchievementsRefreshArgs()
            {
                identifier432 = lastVersion,
            }, (onSuccess == null ? null : new Callback<AchievementsRefreshOutput>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsLoad
        /// <summary>
        /// Unwraps the response. Call yields a UserAchievements, and only its Users list is
        /// returned, so the caller never receives the wrapper object.
        /// </summary>
        public List<UserAchievementsByUser> AchievementsLoad(List<string> userIds)
        {
            UserAchievements identifier = Call<Users, UserAchievements, PlayerIOError>(274, new Users()
            {
                UserIds = userIds,
            });

            return identifier.Users;
        }

        /// <summary>
        /// The success callback is typed on the list rather than on the wrapper. The lambda
        /// therefore reads result.Users before calling onSuccess, which matches what the overload
        /// above returns.
        /// </summary>
        public void AchievementsLoad(List<string> userIds,
            Callback<List<UserAchievementsByUser>> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<Users, UserAchievements, PlayerIOError>(274, new Users()
            {
                UserIds = userIds,
            }, (onSuccess == null ? null : new Callback<UserAchievements>(result => onSuccess(result.Users))), onError);
        }
        #endregion

        #region AchievementsProgressSet
        /// <summary>
        /// Sends an absolute progress value under code 277. By contrast, AchievementsProgressAdd
        /// sends a delta, and AchievementsProgressMax uses its own request type with fields
        /// identifier468 and identifier469.
        /// </summary>
        public NewAchievementProgress AchievementsProgressSet(string achievementId, int progress)
        {
            NewAchievementProgress identifier = Call<AchievementProgress, NewAchievementProgress, PlayerIOError>(277, new AchievementProgress()
            {
                AchievementId = achievementId,
                Progress = progress,
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above. onSuccess receives the NewAchievementProgress
        /// unchanged.
        /// </summary>
        public void AchievementsProgressSet(string achievementId, int progress,
            Callback<NewAchievementProgress> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<AchievementProgress, NewAchievementProgress, PlayerIOError>(277, new AchievementProgress()
            {
                AchievementId = achievementId,
                Progress = progress,
            }, (onSuccess == null ? null : new Callback<NewAchievementProgress>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsProgressAdd
        /// <summary>
        /// progressDelta goes into ProgressDelta exactly as given. A value such as 5 or -2 is sent
        /// unchanged, because this method does no clamping or sign check.
        /// </summary>
        public NewAchievementProgressDelta AchievementsProgressAdd(string achievementId, int progressDelta)
        {
            NewAchievementProgressDelta identifier = Call<AchievementProgressDelta, NewAchievementProgressDelta, PlayerIOError>(280, new AchievementProgressDelta()
            {
                AchievementId = achievementId,
                ProgressDelta = progressDelta,
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above under code 280, with the same two request fields.
        /// </summary>
        public void AchievementsProgressAdd(string achievementId, int progressDelta,
            Callback<NewAchievementProgressDelta> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<AchievementProgressDelta, NewAchievementProgressDelta, PlayerIOError>(280, new AchievementProgressDelta()
            {
                AchievementId = achievementId,
                ProgressDelta = progressDelta,
            }, (onSuccess == null ? null : new Callback<NewAchievementProgressDelta>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsProgressMax
        /// <summary>
        /// Takes the same argument shape as AchievementsProgressSet, but places the values in
        /// identifier468 and identifier469 of AchievementProgressMax under code 283, and returns
        /// the whole output object.
        /// </summary>
        public AchievementsProgressMaxOutput AchievementsProgressMax(string achievementId, int progress)
        {
            AchievementsProgressMaxOutput identifier = Call<AchievementProgressMax, AchievementsProgressMaxOutput, PlayerIOError>(283, new AchievementProgressMax()
            {
                identifier468 = achievementId,
                identifier469 = progress,
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above. The field mapping must stay the same in both.
        /// </summary>
        public void AchievementsProgressMax(string achievementId, int progress,
            Callback<AchievementsProgressMaxOutput> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<AchievementProgressMax, AchievementsProgressMaxOutput, PlayerIOError>(283, new AchievementProgressMax()
            {
                identifier468 = achievementId,
                identifier469 = progress,
            }, (onSuccess == null ? null : new Callback<AchievementsProgressMaxOutput>(onSuccess)), onError);
        }
        #endregion

        #region AchievementsProgressComplete
        /// <summary>
        /// Takes only the achievement id, placed in identifier475, and returns the output object
        /// for code 286.
        /// </summary>
        public AchievementsProgressCompleteOutput AchievementsProgressComplete(string achievementId)
        {
            AchievementsProgressCompleteOutput identifier = Call<AchievementsProgressCompleteArgs, AchievementsProgressCompleteOutput, PlayerIOError>(286, new AchievementsProgressCompleteArgs()
            {
                identifier475 = achievementId,
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above. onSuccess receives the full
        /// AchievementsProgressCompleteOutput.
        /// </summary>
        public void AchievementsProgressComplete(string achievementId,
            Callback<AchievementsProgressCompleteOutput> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<AchievementsProgressCompleteArgs, AchievementsProgressCompleteOutput, PlayerIOError>(286, new AchievementsProgressCompleteArgs()
            {
                identifier475 = achievementId,
            }, (onSuccess == null ? null : new Callback<AchievementsProgressCompleteOutput>(onSuccess)), onError);
        }
        #endregion

        #region PlayerInsightRefresh
        /// <summary>
        /// The request is created with no fields set. The method returns identifier482 of the
        /// response rather than the response itself.
        /// </summary>
        public PlayerInsightState PlayerInsightRefresh()
        {
            PlayerInsightRefreshOutput identifier = Call<PlayerInsightRefreshArgs, PlayerInsightRefreshOutput, PlayerIOError>(301, new PlayerInsightRefreshArgs());

            return identifier.identifier482;
        }

        /// <summary>
        /// onSuccess is given result.identifier482, so it receives the same PlayerInsightState that
        /// the overload above returns.
        /// </summary>
        public void PlayerInsightRefresh(
            Callback<PlayerInsightState> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<PlayerInsightRefreshArgs, PlayerInsightRefreshOutput, PlayerIOError>(301, new PlayerInsightRefreshArgs(),
                (onSuccess == null ? null : new Callback<PlayerInsightRefreshOutput>(result => onSuccess(result.identifier482))), onError);
        }
        #endregion

        #region PlayerInsightSetSegments
        /// <summary>
        /// Sends the segments list in identifier485 under code 304. Like PlayerInsightRefresh it
        /// returns a PlayerInsightState, read here from identifier487 of its own output type.
        /// </summary>
        public PlayerInsightState PlayerInsightSetSegments(List<string> segments)
        {
            PlayerInsightSetSegmentsOutput identifier = Call<PlayerInsightSetSegmentsArgs, PlayerInsightSetSegmentsOutput, PlayerIOError>(304, new PlayerInsightSetSegmentsArgs()
            {
                identifier485 = segments,
            });

            return identifier.identifier487;
        }

        /// <summary>
        /// The lambda projects identifier487, matching the overload above, so both forms deliver a
        /// PlayerInsightState.
        /// </summary>
        public void PlayerInsightSetSegments(List<string> segments,
            Callback<PlayerInsightState> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<PlayerInsightSetSegmentsArgs, PlayerInsightSetSegmentsOutput, PlayerIOError>(304, new PlayerInsightSetSegmentsArgs()
            {
                identifier485 = segments,
            }, (onSuccess == null ? null : new Callback<PlayerInsightSetSegmentsOutput>(result => onSuccess(result.identifier487))), onError);
        }
        #endregion

        #region PlayerInsightTrackInvitedBy
        /// <summary>
        /// Sends the inviting user id and the channel in identifier490 and identifier491 under code
        /// 307, and discards the output object.
        /// </summary>
        public void PlayerInsightTrackInvitedBy(string invitingUserId, string invitationChannel)
        {
            Call<PlayerInsightTrackInvitedByArgs, PlayerInsightTrackInvitedByOutput, PlayerIOError>(307, new PlayerInsightTrackInvitedByArgs()
            {
                identifier490 = invitingUserId,
                identifier491 = invitationChannel,
            });
        }

        /// <summary>
        /// The parameterless onSuccess is adapted by a lambda that ignores the
        /// PlayerInsightTrackInvitedByOutput.
        /// </summary>
        public void PlayerInsightTrackInvitedBy(string invitingUserId, string invitationChannel,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<PlayerInsightTrackInvitedByArgs, PlayerInsightTrackInvitedByOutput, PlayerIOError>(307, new PlayerInsightTrackInvitedByArgs()
            {
                identifier490 = invitingUserId,
                identifier491 = invitationChannel,
            }, (onSuccess == null ? null : new Callback<PlayerInsightTrackInvitedByOutput>(result => onSuccess())), onError);
        }
        #endregion

        #region PlayerInsightTrackEvents
        /// <summary>
        /// Sends the event list in identifier495 under code 311 and discards the
        /// ECommerce_CurrencyDumpResponse that Call returns.
        /// </summary>
        public void PlayerInsightTrackEvents(List<ECommerce_EarnCurrencyEvent> events)
        {
            Call<PlayerInsightTrackEventsArgs, ECommerce_CurrencyDumpResponse, PlayerIOError>(311, new PlayerInsightTrackEventsArgs()
            {
                identifier495 = events,
            });
        }

        /// <summary>
        /// Callback form of the overload above. onSuccess is told only that the call succeeded and
        /// gets no result.
        /// </summary>
        public void PlayerInsightTrackEvents(List<ECommerce_EarnCurrencyEvent> events,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<PlayerInsightTrackEventsArgs, ECommerce_CurrencyDumpResponse, PlayerIOError>(311, new PlayerInsightTrackEventsArgs()
            {
                identifier495 = events,
            }, (onSuccess == null ? null : new Callback<ECommerce_CurrencyDumpResponse>(result => onSuccess())), onError);
        }
        #endregion

        #region PlayerInsightTrackExternalPayment
        /// <summary>
        /// currency and amount are assigned to the request as given. Because amount is an int, a
        /// fractional amount cannot be expressed through this method.
        /// </summary>
        public void PlayerInsightTrackExternalPayment(string currency, int amount)
        {
            Call<ECommerce_CurrencyPaymentInitiated, ECommerce_CurrencyPaymentInitiatedResponse, PlayerIOError>(314, new ECommerce_CurrencyPaymentInitiated()
            {
                Currency = currency,
                Amount = amount,
            });
        }

        /// <summary>
        /// Callback form of the overload above under code 314. The response object is dropped
        /// before onSuccess runs.
        /// </summary>
        public void PlayerInsightTrackExternalPayment(string currency, int amount,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<ECommerce_CurrencyPaymentInitiated, ECommerce_CurrencyPaymentInitiatedResponse, PlayerIOError>(314, new ECommerce_CurrencyPaymentInitiated()
            {
                Currency = currency,
                Amount = amount,
            }, (onSuccess == null ? null : new Callback<ECommerce_CurrencyPaymentInitiatedResponse>(result => onSuccess())), onError);
        }
        #endregion

        #region SimpleConnect
        /// <summary>
        /// Sends the game id, login name, password, insight segments and client API string as
        /// given, with clientInfo converted by ConvertUtil.Convert. Returns the
        /// Client_ConnectResponse for code 400 without looking inside it.
        /// </summary>
        public Client_ConnectResponse SimpleConnect(string gameId, string usernameOrEmail, string password, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            Client_ConnectResponse identifier = Call<Client_Connect, Client_ConnectResponse, PlayerIOError>(400, new Client_Connect()
            {
                GameId = gameId,
                UsernameOrEmail = usernameOrEmail,
                Password = password,
                PlayerInsightSegments = playerInsightSegments,
                ClientAPI = clientAPI,
                ClientInfo = ConvertUtil.Convert(clientInfo),
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above, with an identical request. onSuccess receives the
        /// Client_ConnectResponse.
        /// </summary>
        public void SimpleConnect(string gameId, string usernameOrEmail, string password, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<Client_ConnectResponse> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<Client_Connect, Client_ConnectResponse, PlayerIOError>(400, new Client_Connect()
            {
                GameId = gameId,
                UsernameOrEmail = usernameOrEmail,
                Password = password,
                PlayerInsightSegments = playerInsightSegments,
                ClientAPI = clientAPI,
                ClientInfo = ConvertUtil.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<Client_ConnectResponse>(onSuccess)), onError);
        }
        #endregion

        #region SimpleRegister
        /// <summary>
        /// This is the only pair here whose error type is PlayerIORegistrationError rather than
        /// PlayerIOError. Both dictionaries, extraData and clientInfo, pass through
        /// ConvertUtil.Convert.
        /// </summary>
        public SimpleRegisterOutput SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, Dictionary<string, string> extraData, string partnerId, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            // The eleven arguments map in declaration order onto identifier522 through
            // identifier532. Adding or moving a parameter means rechecking this mapping in both
            // overloads.
            SimpleRegisterOutput identifier = Call<SimpleRegisterArgs, SimpleRegisterOutput, PlayerIORegistrationError>(403, new SimpleRegisterArgs()
            {
                identifier522 = gameId,
                identifier523 = username,
                identifier524 = password,
                identifier525 = email,
                identifier526 = captchaKey,
                identifier527 = captchaValue,
                identifier528 = ConvertUtil.Convert(extraData),
                identifier529 = partnerId,
                identifier530 = playerInsightSegments,
                identifier531 = clientAPI,
                identifier532 = ConvertUtil.Convert(clientInfo),
            });

            return identifier;
        }

        /// <summary>
        /// onError is typed Callback&lt;PlayerIORegistrationError&gt; to match the error type this
        /// pair passes to Call.
        /// </summary>
        public void SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, Dictionary<string, string> extraData, string partnerId, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<SimpleRegisterOutput> onSuccess, Callback<PlayerIORegistrationError> onError)
        {
            // Same mapping as the overload above, from gameId in identifier522 to converted
            // clientInfo in identifier532.
            Call<SimpleRegisterArgs, SimpleRegisterOutput, PlayerIORegistrationError>(403, new SimpleRegisterArgs()
            {
                identifier522 = gameId,
                identifier523 = username,
                identifier524 = password,
                identifier525 = email,
                identifier526 = captchaKey,
                identifier527 = captchaValue,
                identifier528 = ConvertUtil.Convert(extraData),
                identifier529 = partnerId,
                identifier530 = playerInsightSegments,
                identifier531 = clientAPI,
                identifier532 = ConvertUtil.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<SimpleRegisterOutput>(onSuccess)), onError);
        }
        #endregion

        #region SimpleRecoverPassword
        /// <summary>
        /// Sends the game id and the username or email under code 406 and returns nothing,
        /// discarding the SimpleRecoverPasswordOutput.
        /// </summary>
        public void SimpleRecoverPassword(string gameId, string usernameOrEmail)
        {
            Call<SimpleRecoverPasswordArgs, SimpleRecoverPasswordOutput, PlayerIOError>(406, new SimpleRecoverPasswordArgs()
            {
                identifier549 = gameId,
                identifier550 = usernameOrEmail,
            });

        }

        /// <summary>
        /// The parameterless onSuccess is wrapped in a lambda that ignores the output object.
        /// </summary>
        public void SimpleRecoverPassword(string gameId, string usernameOrEmail,
            Callback onSuccess, Callback<PlayerIOError> onError)
        {
            Call<SimpleRecoverPasswordArgs, SimpleRecoverPasswordOutput, PlayerIOError>(406, new SimpleRecoverPasswordArgs()
            {
                identifier549 = gameId,
                identifier550 = usernameOrEmail,
            }, (onSuccess == null ? null : new Callback<SimpleRecoverPasswordOutput>(result => onSuccess())), onError);
        }
        #endregion

        #region KongregateConnect
        /// <summary>
        /// The arguments map in parameter order onto identifier554 through identifier559, with
        /// clientInfo converted. The output object for code 412 is returned whole.
        /// </summary>
        public KongregateConnectOutput KongregateConnect(string gameId, string userId, string gameAuthToken, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            KongregateConnectOutput identifier = Call<KongregateConnectArgs, KongregateConnectOutput, PlayerIOError>(412, new KongregateConnectArgs()
            {
                identifier554 = gameId,
                identifier555 = userId,
                identifier556 = gameAuthToken,
                identifier557 = playerInsightSegments,
                identifier558 = clientAPI,
                identifier559 = ConvertUtil.Convert(clientInfo),
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above with the same six-field mapping.
        /// </summary>
        public void KongregateConnect(string gameId, string userId, string gameAuthToken, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<KongregateConnectOutput> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<KongregateConnectArgs, KongregateConnectOutput, PlayerIOError>(412, new KongregateConnectArgs()
            {
                identifier554 = gameId,
                identifier555 = userId,
                identifier556 = gameAuthToken,
                identifier557 = playerInsightSegments,
                identifier558 = clientAPI,
                identifier559 = ConvertUtil.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<KongregateConnectOutput>(onSuccess)), onError);
        }
        #endregion

        #region SimpleGetCaptcha
        /// <summary>
        /// width and height are sent as given in identifier569 and identifier570. No range check is
        /// done here, so zero or negative values reach the request unchanged.
        /// </summary>
        public SimpleGetCaptchaOutput SimpleGetCaptcha(string gameId, int width, int height)
        {
            SimpleGetCaptchaOutput identifier = Call<SimpleGetCaptchaArgs, SimpleGetCaptchaOutput, PlayerIOError>(415, new SimpleGetCaptchaArgs()
            {
                identifier568 = gameId,
                identifier569 = width,
                identifier570 = height,
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above under code 415. onSuccess receives the
        /// SimpleGetCaptchaOutput.
        /// </summary>
        public void SimpleGetCaptcha(string gameId, int width, int height,
            Callback<SimpleGetCaptchaOutput> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<SimpleGetCaptchaArgs, SimpleGetCaptchaOutput, PlayerIOError>(415, new SimpleGetCaptchaArgs()
            {
                identifier568 = gameId,
                identifier569 = width,
                identifier570 = height,
            }, (onSuccess == null ? null : new Callback<SimpleGetCaptchaOutput>(onSuccess)), onError);
        }
        #endregion

        #region FacebookOAuthConnect
        /// <summary>
        /// The arguments map in order onto identifier576 through identifier581, with clientInfo
        /// converted. The Auth_newLoginCompleteMessage for code 418 is returned as is.
        /// </summary>
        public Auth_newLoginCompleteMessage FacebookOAuthConnect(string gameId, string accessToken, string partnerId, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            Auth_newLoginCompleteMessage identifier = Call<FacebookOAuthConnectArgs, Auth_newLoginCompleteMessage, PlayerIOError>(418, new FacebookOAuthConnectArgs()
            {
                identifier576 = gameId,
                identifier577 = accessToken,
                identifier578 = partnerId,
                identifier579 = playerInsightSegments,
                identifier580 = clientAPI,
                identifier581 = ConvertUtil.Convert(clientInfo),
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above. Its field mapping must match it exactly.
        /// </summary>
        public void FacebookOAuthConnect(string gameId, string accessToken, string partnerId, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<Auth_newLoginCompleteMessage> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<FacebookOAuthConnectArgs, Auth_newLoginCompleteMessage, PlayerIOError>(418, new FacebookOAuthConnectArgs()
            {
                identifier576 = gameId,
                identifier577 = accessToken,
                identifier578 = partnerId,
                identifier579 = playerInsightSegments,
                identifier580 = clientAPI,
                identifier581 = ConvertUtil.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<Auth_newLoginCompleteMessage>(onSuccess)), onError);
        }
        #endregion

        #region SteamConnect
        /// <summary>
        /// Builds an Auth_loginPlayerSteamRequest from named properties rather than numbered
        /// fields, converts clientInfo, and returns the response for code 421.
        /// </summary>
        public Auth_newLoginSteamCompleteMessage SteamConnect(string gameId, string steamAppId, string steamSessionTicket, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo)
        {
            Auth_newLoginSteamCompleteMessage identifier = Call<Auth_loginPlayerSteamRequest, Auth_newLoginSteamCompleteMessage, PlayerIOError>(421, new Auth_loginPlayerSteamRequest()
            {
                GameId = gameId,
                SteamAppId = steamAppId,
                SteamSessionTicket = steamSessionTicket,
                PlayerInsightSegments = playerInsightSegments,
                ClientAPI = clientAPI,
                ClientInfo = ConvertUtil.Convert(clientInfo),
            });

            return identifier;
        }

        /// <summary>
        /// Callback form of the overload above, with an identical request.
        /// </summary>
        public void SteamConnect(string gameId, string steamAppId, string steamSessionTicket, List<string> playerInsightSegments, string clientAPI, Dictionary<string, string> clientInfo,
            Callback<Auth_newLoginSteamCompleteMessage> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<Auth_loginPlayerSteamRequest, Auth_newLoginSteamCompleteMessage, PlayerIOError>(421, new Auth_loginPlayerSteamRequest()
            {
                GameId = gameId,
                SteamAppId = steamAppId,
                SteamSessionTicket = steamSessionTicket,
                PlayerInsightSegments = playerInsightSegments,
                ClientAPI = clientAPI,
                ClientInfo = ConvertUtil.Convert(clientInfo),
            }, (onSuccess == null ? null : new Callback<Auth_newLoginSteamCompleteMessage>(onSuccess)), onError);
        }
        #endregion

        #region JoinCluster
        /// <summary>
        /// Sends fourteen values about the machine under code 504. The hardware figures are uint,
        /// so a negative value cannot be passed, while ports goes onto the request as the same
        /// List&lt;int&gt;.
        /// </summary>
        public RegisterMatchMakeGameServerOutput JoinCluster(string clusterAccessKey, bool isDevelopmentServer, List<int> ports, string machineName, string version, string machineId, string os, string cpu, uint cpuCores, uint cpuLogicalCores, uint cpuAddressWidth, uint cpuMaxClockSpeed, uint ramMegabytes, uint ramSpeed)
        {
            // Several property names are lower case, such as os, cpu, cpuCores and ramSpeed, and
            // match their parameters, so each of these assignments reads name = name.
            RegisterMatchMakeGameServerOutput identifier = Call<RegisterMatchMakeGameServerInput, RegisterMatchMakeGameServerOutput, PlayerIOError>(504, new RegisterMatchMakeGameServerInput()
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

        /// <summary>
        /// Callback form of the overload above. All fourteen assignments must stay in step with it.
        /// </summary>
        public void JoinCluster(string clusterAccessKey, bool isDevelopmentServer, List<int> ports, string machineName, string version, string machineId, string os, string cpu, uint cpuCores, uint cpuLogicalCores, uint cpuAddressWidth, uint cpuMaxClockSpeed, uint ramMegabytes, uint ramSpeed,
            Callback<RegisterMatchMakeGameServerOutput> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<RegisterMatchMakeGameServerInput, RegisterMatchMakeGameServerOutput, PlayerIOError>(504, new RegisterMatchMakeGameServerInput()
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
            }, (onSuccess == null ? null : new Callback<RegisterMatchMakeGameServerOutput>(onSuccess)), onError);
        }
        #endregion

        #region ServerHeartbeat
        /// <summary>
        /// Sends seventeen values under code 510, using GetServerStatsOutput as the request type
        /// and ServerHeartbeatOutput as the response. CPU and memory figures are int, request
        /// counters are uint, and serverUnixTimeUtc is a long.
        /// </summary>
        public ServerHeartbeatOutput ServerHeartbeat(string serverId, int appDomains, int serverTypes, int machineCPU, int processCPU, int memoryUsage, int avaliableMemory, int freeMemory, List<GetServerStatsProxyRunningRoom> runningRooms, List<GetServerStatsProxyUsedResources> usedResources, uint aPIRequests, uint aPIRequestsError, uint aPIRequestsFailed, uint aPIRequestsExecuting, uint aPIRequestsQueued, uint aPIRequestsTime, long serverUnixTimeUtc)
        {
            // No clock is read here, so the timestamp sent is exactly the serverUnixTimeUtc the
            // caller passed. runningRooms and usedResources go onto the request as the same list
            // objects.
            ServerHeartbeatOutput identifier = Call<GetServerStatsOutput, ServerHeartbeatOutput, PlayerIOError>(510, new GetServerStatsOutput()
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

        /// <summary>
        /// Callback form of the overload above. onSuccess receives the ServerHeartbeatOutput
        /// unchanged.
        /// </summary>
        public void ServerHeartbeat(string serverId, int appDomains, int serverTypes, int machineCPU, int processCPU, int memoryUsage, int avaliableMemory, int freeMemory, List<GetServerStatsProxyRunningRoom> runningRooms, List<GetServerStatsProxyUsedResources> usedResources, uint aPIRequests, uint aPIRequestsError, uint aPIRequestsFailed, uint aPIRequestsExecuting, uint aPIRequestsQueued, uint aPIRequestsTime, long serverUnixTimeUtc,
            Callback<ServerHeartbeatOutput> onSuccess, Callback<PlayerIOError> onError)
        {
            Call<GetServerStatsOutput, ServerHeartbeatOutput, PlayerIOError>(510, new GetServerStatsOutput()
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
            }, (onSuccess == null ? null : new Callback<ServerHeartbeatOutput>(onSuccess)), onError);
        }
        #endregion

        #region GetGameAssemblyUrl
        /// <summary>
        /// Sends the access key, game code id and machine id in identifier686 to identifier688
        /// under code 513. It returns the identifier690 string list from the response rather than
        /// the output object.
        /// </summary>
        public List<string> GetGameAssemblyUrl(string clusterAccessKey, string gameCodeId, string machineId)
        {
            GetGameAssemblyUrlOutput identifier = Call<GetGameAssemblyUrlArgs, GetGameAssemblyUrlOutput, PlayerIOError>(513, new GetGameAssemblyUrlArgs()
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

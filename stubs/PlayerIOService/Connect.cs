// Stand-in for the Player.IO game service's connect methods: 10 Connect, 13 Authenticate and the
// QuickConnect methods 400-418 (simple users, captcha, Kongregate, Facebook OAuth), plus the error answers.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using PlayerIOClient.Internal;
using PlayerIOClient.Internal.MPB;
using ConnectArgs = PlayerIOClient.Internal.Channel.ConnectArgs;
using ConnectOutput = PlayerIOClient.Internal.Channel.ConnectOutput;
using AuthenticateArgs = PlayerIOClient.Internal.Channel.AuthenticateArgs;
using AuthenticateOutput = PlayerIOClient.Internal.Channel.AuthenticateOutput;
using PlayerInsightState = PlayerIOClient.Internal.Channel.PlayerInsightState;
using ErrorOutput = PlayerIOClient.Internal.Channel.ErrorOutput;
using RegisterOutput = PlayerIOClient.Internal.Channel.RegisterOutput;
using SimpleConnectArgs = PlayerIOClient.Internal.Channel.Client_Connect;
using SimpleConnectOutput = PlayerIOClient.Internal.Channel.Client_ConnectResponse;
using SimpleRegisterArgs = PlayerIOClient.Internal.Channel.SimpleRegisterArgs;
using SimpleRegisterOutput = PlayerIOClient.Internal.Channel.SimpleRegisterOutput;
using SimpleRecoverPasswordArgs = PlayerIOClient.Internal.Channel.SimpleRecoverPasswordArgs;
using SimpleRecoverPasswordOutput = PlayerIOClient.Internal.Channel.SimpleRecoverPasswordOutput;
using KongregateConnectArgs = PlayerIOClient.Internal.Channel.KongregateConnectArgs;
using KongregateConnectOutput = PlayerIOClient.Internal.Channel.KongregateConnectOutput;
using SimpleGetCaptchaArgs = PlayerIOClient.Internal.Channel.SimpleGetCaptchaArgs;
using SimpleGetCaptchaOutput = PlayerIOClient.Internal.Channel.SimpleGetCaptchaOutput;
using FacebookOAuthConnectArgs = PlayerIOClient.Internal.Channel.FacebookOAuthConnectArgs;
using FacebookOAuthConnectOutput = PlayerIOClient.Internal.Channel.Auth_newLoginCompleteMessage;

namespace PlayerIOServiceStandIn
{
    public partial class GameService
    {
        private IMessage ErrorMessage(ApiError e)
        {
            if (e.Registration)
                return new RegisterOutput { identifier541 = e.Code, identifier542 = e.Message, identifier543 = e.UsernameError, identifier544 = e.PasswordError, identifier545 = e.EmailError, identifier546 = e.CaptchaError };
            return new ErrorOutput { ErrorCode = e.Code, Message = e.Message };
        }

        [ApiMethod(10)]
        private ConnectOutput Connect(ConnectArgs args)
        {
            Game game = GetGame(args.GameId);
            checkAuth(game, args.ConnectionId, args.UserId, args.Auth);
            Session s = NewSession(game.Id, args.UserId);
            setSegments(s, args.PlayerInsightSegments);
            return new ConnectOutput { Token = s.Token, UserId = s.UserId, ShowBranding = false, GameFSRedirectMap = "", PartnerId = args.PartnerId, PlayerInsightState = insightState(s) };
        }

        [ApiMethod(13)]
        private AuthenticateOutput Authenticate(AuthenticateArgs args)
        {
            Game game = GetGame(args.GameId);
            string userId = null, auth = null, userToken = null;
            if (args.AuthenticationArguments != null)
                foreach (var kv in args.AuthenticationArguments)
                {
                    if (kv.Key == "userId") userId = kv.Value;
                    else if (kv.Key == "auth") auth = kv.Value;
                    else if (kv.Key == "userToken") userToken = kv.Value;
                }
            // a Yahoo login sends the user token Yahoo handed out; any other login names the user and proves it with auth
            string yahooUserId = YahooUserForToken(game.Id, userToken);
            if (yahooUserId != null) userId = yahooUserId;
            else
            {
                if (string.IsNullOrEmpty(userId)) throw new ApiError(InvalidAuth, "The connection " + args.ConnectionId + " needs a userId argument");
                checkAuth(game, args.ConnectionId, userId, auth);
            }
            Session s = NewSession(game.Id, userId);
            setSegments(s, args.PlayerInsightSegments);
            return new AuthenticateOutput { Token = s.Token, UserId = s.UserId, ShowBranding = false, GameFSRedirectMap = "", PlayerInsightState = insightState(s), IsSocialNetworkUser = yahooUserId != null, NewPlayCodes = args.PlayCodes };
        }

        // a connection with a shared secret wants auth = "<unix time>:<hex HMAC-SHA1(secret, "<unix time>:<userId>")>" (PlayerIO.CalcAuth)
        private static void checkAuth(Game game, string connectionId, string userId, string auth)
        {
            string secret;
            if (connectionId == null || !game.Connections.TryGetValue(connectionId, out secret))
                throw new ApiError(UnknownConnection, "Unknown connection: " + connectionId);
            if (secret == "") return;
            int colon = auth == null ? -1 : auth.IndexOf(':');
            if (colon < 0) throw new ApiError(InvalidAuth, "The connection " + connectionId + " needs an auth value");
            string time = auth.Substring(0, colon);
            string expected = BitConverter.ToString(new HMACSHA1(Encoding.UTF8.GetBytes(secret)).ComputeHash(Encoding.UTF8.GetBytes(time + ":" + userId))).Replace("-", "").ToLowerInvariant();
            if (auth.Substring(colon + 1) != expected) throw new ApiError(InvalidAuth, "The auth value is not valid for the user " + userId);
        }

        private SimpleUser findSimpleUser(Game game, string usernameOrEmail)
        {
            return game.SimpleUsers.Find(u => u.Username == usernameOrEmail || (u.Email != null && u.Email == usernameOrEmail));
        }

        [ApiMethod(400)]
        private SimpleConnectOutput SimpleConnect(SimpleConnectArgs args)
        {
            Game game = GetGame(args.GameId);
            SimpleUser user = findSimpleUser(game, args.UsernameOrEmail);
            if (user == null) throw new ApiError(UnknownUser, "Unknown user: " + args.UsernameOrEmail);
            if (user.Password != args.Password) throw new ApiError(InvalidPassword, "Invalid password for the user " + args.UsernameOrEmail);
            Session s = NewSession(game.Id, user.UserId);
            return new SimpleConnectOutput { Token = s.Token, UserId = s.UserId, ShowBranding = false, GameFSRedirectMap = "", PlayerInsightState = insightState(s) };
        }

        [ApiMethod(403)]
        private SimpleRegisterOutput SimpleRegister(SimpleRegisterArgs args)
        {
            Game game = GetGame(args.identifier522);
            string usernameError = string.IsNullOrEmpty(args.identifier523) ? "A username is required" : findSimpleUser(game, args.identifier523) != null ? "The username is already taken" : null;
            string passwordError = string.IsNullOrEmpty(args.identifier524) ? "A password is required" : null;
            string emailError = !string.IsNullOrEmpty(args.identifier525) && findSimpleUser(game, args.identifier525) != null ? "The email is already used" : null;
            string captchaError = null;
            if (!string.IsNullOrEmpty(args.identifier526))
            {
                string answer;
                if (!game.Captchas.TryGetValue(args.identifier526, out answer) || answer != args.identifier527) captchaError = "The captcha value is wrong";
                game.Captchas.Remove(args.identifier526);
            }
            if (usernameError != null || passwordError != null || emailError != null || captchaError != null)
                throw new ApiError(InvalidRegistrationData, "The registration data is not valid", usernameError, passwordError, emailError, captchaError);
            var user = new SimpleUser { UserId = "simple" + (game.SimpleUsers.Count + 1), Username = args.identifier523, Password = args.identifier524, Email = args.identifier525 };
            game.SimpleUsers.Add(user);
            Session s = NewSession(game.Id, user.UserId);
            return new SimpleRegisterOutput { identifier534 = s.Token, identifier535 = s.UserId, identifier536 = false, identifier537 = "", identifier538 = args.identifier529, identifier539 = insightState(s) };
        }

        [ApiMethod(406)]
        private SimpleRecoverPasswordOutput SimpleRecoverPassword(SimpleRecoverPasswordArgs args)
        {
            Game game = GetGame(args.identifier549);
            SimpleUser user = findSimpleUser(game, args.identifier550);
            if (user == null || string.IsNullOrEmpty(user.Email)) throw new ApiError(UnknownUser, "No user with an email address is known as " + args.identifier550);
            return new SimpleRecoverPasswordOutput();
        }

        [ApiMethod(412)]
        private KongregateConnectOutput KongregateConnect(KongregateConnectArgs args)
        {
            Game game = GetGame(args.identifier554);
            string token;
            if (args.identifier555 == null || !game.Kongregate.TryGetValue(args.identifier555, out token) || token != args.identifier556)
                throw new ApiError(InvalidAuth, "The Kongregate user could not be authenticated");
            Session s = NewSession(game.Id, "kong" + args.identifier555);
            return new KongregateConnectOutput { identifier561 = s.Token, identifier562 = s.UserId, identifier563 = false, identifier564 = "", identifier565 = insightState(s) };
        }

        [ApiMethod(415)]
        private SimpleGetCaptchaOutput SimpleGetCaptcha(SimpleGetCaptchaArgs args)
        {
            Game game = GetGame(args.identifier568);
            string key = Guid.NewGuid().ToString("N");
            game.Captchas[key] = new Random().Next(1000, 10000).ToString();
            return new SimpleGetCaptchaOutput { identifier572 = key, identifier573 = BaseUrl + "/images/captcha-" + key + ".png" };
        }

        /// <summary>The answer of a captcha (what its image would show).</summary>
        public string CaptchaAnswer(string gameId, string captchaKey)
        {
            lock (sync) return GetGame(gameId).Captchas[captchaKey];
        }

        [ApiMethod(418)]
        private FacebookOAuthConnectOutput FacebookOAuthConnect(FacebookOAuthConnectArgs args)
        {
            Game game = GetGame(args.identifier576);
            string fbUserId;
            if (args.identifier577 == null || !game.Facebook.TryGetValue(args.identifier577, out fbUserId))
                throw new ApiError(InvalidAuth, "The Facebook access token is not valid");
            Session s = NewSession(game.Id, "fb" + fbUserId);
            return new FacebookOAuthConnectOutput { Token = s.Token, UserId = s.UserId, ShowBranding = false, GameFSRedirectMap = "", FacebookUserId = fbUserId, PartnerId = args.identifier578, PlayerInsightState = insightState(s) };
        }
    }
}

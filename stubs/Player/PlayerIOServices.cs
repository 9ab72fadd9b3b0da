// The player's part in the Player.IO game service stand-in (stubs/PlayerIOService): starts it once and points the
// client library at it (plain http, the API host's URL prefix redirected to the stand-in's loopback port).
// PLAYERIO_SERVICE=off leaves the stand-in stopped, so the game sees the service as unreachable.
using System;
using PlayerIOServiceStandIn;

namespace Player
{
    public static class PlayerIOServices
    {
        public static GameService Service { get; private set; }

        public static void Start()
        {
            PlayerIOClient.PlayerIO.UseSecureApiRequests = false;
            if (Service != null) return;
            Service = GameService.Start();
            Service.Redirect();
            if (Environment.GetEnvironmentVariable("PLAYERIO_SERVICE") == "off") Stop();
        }

        public static void Stop()
        {
            if (Service != null) Service.Stop();
        }
    }
}

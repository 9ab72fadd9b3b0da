// The player's part in the Player.IO game service stand-in (stubs/PlayerIOService): starts it and points the client
// library at it (plain http, the API host's URL prefix redirected to the stand-in's loopback port).
// With Offline set (PLAYERIO_SERVICE=off) the stand-in is left stopped, so the game finds the service unreachable.
using System;
using PlayerIOServiceStandIn;

namespace Player
{
    public static class PlayerIOServices
    {
        public static bool Offline = Environment.GetEnvironmentVariable("PLAYERIO_SERVICE") == "off";

        public static GameService Service { get; private set; }

        public static void Start()
        {
            PlayerIOClient.PlayerIO.UseSecureApiRequests = false;
            if (Service == null) Service = GameService.Start();
            Service.Redirect();
            if (Offline)
            {
                Service.Stop();
                Service = null;
            }
        }
    }
}

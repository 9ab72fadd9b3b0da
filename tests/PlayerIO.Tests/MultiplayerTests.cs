using System;
using System.Collections.Generic;
using PlayerIOClient;
using PlayerIOServiceStandIn;
using Xunit;

namespace PlayerIO.Tests
{
    // Rooms (client.Multiplayer) and the live room connection, against the service and room server stand-ins.
    public class MultiplayerTests : ServiceTest
    {
        [Fact]
        public void RoomIsListedJoinedAndPassesMessages()
        {
            Client alice = Connect("alice"), bob = Connect("bob");
            Run<string>((ok, err) => alice.Multiplayer.CreateRoom("room1", "duel", true, new Dictionary<string, string> { { "map", "forest" } }, ok, err));
            RoomInfo room = Assert.Single(Run<RoomInfo[]>((ok, err) => bob.Multiplayer.ListRooms("duel", null, 10, 0, ok, err)));
            Assert.Equal("room1", room.Id);
            Assert.Equal("forest", room.RoomData["map"]);

            Connection a = Run<Connection>((ok, err) => alice.Multiplayer.JoinRoom("room1", null, ok, err));
            Connection b = Run<Connection>((ok, err) => bob.Multiplayer.JoinRoom(room.Id, null, ok, err));
            Message got = null;
            b.OnMessage += (sender, m) => got = m;
            byte[] bytes = { 0, 7, 255 };
            a.Send("move", "héllo", 42, -7, 1L << 40, -2.5, true, bytes);
            Until(() => got != null);
            Assert.Equal("move", got.Type);
            Assert.Equal(7u, got.Count);
            Assert.Equal("héllo", got.GetString(0));
            Assert.Equal(42, got.GetInt(1));
            Assert.Equal(-7, got.GetInt(2));
            Assert.Equal(1L << 40, got.GetLong(3));
            Assert.Equal(-2.5, got.GetDouble(4));
            Assert.True(got.GetBoolean(5));
            Assert.Equal(bytes, got.GetByteArray(6));
        }

        [Fact]
        public void DisconnectAndAStoppedServerRaiseOnDisconnect()
        {
            Client client = Connect("carol");
            Connection first = Run<Connection>((ok, err) => client.Multiplayer.CreateJoinRoom("room2", "duel", false, null, null, ok, err));
            Connection second = Run<Connection>((ok, err) => client.Multiplayer.JoinRoom("room2", null, ok, err));
            string firstReason = null, secondReason = null;
            first.OnDisconnect += (sender, reason) => firstReason = reason;
            second.OnDisconnect += (sender, reason) => secondReason = reason;

            first.Disconnect();
            Until(() => firstReason != null);
            Assert.False(first.Connected);
            Assert.True(second.Connected);

            service.RoomServer.Stop();
            Until(() => secondReason != null);
            Assert.False(second.Connected);
        }

        [Fact]
        public void JoinWithAKeyTheServerDoesNotKnowFailsWithItsErrorCode()
        {
            var stranger = new RoomServer(key => null);
            stranger.Start();
            Client client = Connect("dave");
            Run<string>((ok, err) => client.Multiplayer.CreateRoom("room3", "duel", true, null, ok, err));
            client.Multiplayer.DevelopmentServer = stranger.Endpoint;
            var e = Assert.Throws<PlayerIOError>(() => Run<Connection>((ok, err) => client.Multiplayer.JoinRoom("room3", null, ok, err)));
            Assert.Equal((ErrorCode)GameService.InvalidAuth, e.ErrorCode);
            stranger.Stop();
        }
    }
}

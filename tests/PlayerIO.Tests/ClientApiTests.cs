using System;
using System.Collections.Generic;
using PlayerIOClient;
using PlayerIOServiceStandIn;
using Xunit;

// the engine's frames and the client's service address are process-wide: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlayerIO.Tests
{
    // The client's public API (connect, authenticate, QuickConnect, BigDB) against the game service stand-in.
    public class ClientApiTests : ServiceTest
    {
        [Fact]
        public void ConnectLoadsTheNewsObject()
        {
            Client client = Connect("Guest1");
            Assert.Equal("Guest1", client.ConnectUserId);
            DatabaseObject news = Run<DatabaseObject>((ok, err) => client.BigDB.Load("KnTDB", "PopUpNews", ok, err));
            Assert.EndsWith("/images/news1.png", news.GetString("imageURL1"));
            Assert.Null(Run<DatabaseObject>((ok, err) => client.BigDB.Load("KnTDB", "NoSuchKey", ok, err)));
            var e = Assert.Throws<PlayerIOError>(() => Run<DatabaseObject>((ok, err) => client.BigDB.Load("NoSuchTable", "x", ok, err)));
            Assert.Equal((ErrorCode)GameService.UnknownTable, e.ErrorCode);
        }

        [Fact]
        public void ConnectToAnUnknownGameFails()
        {
            var e = Assert.Throws<PlayerIOError>(() => Run<Client>((ok, err) => PlayerIOClient.PlayerIO.Connect("nogame", "public", "u", null, null, null, ok, err)));
            Assert.Equal((ErrorCode)GameService.UnknownGame, e.ErrorCode);
        }

        [Fact]
        public void AuthenticateChecksTheSharedSecret()
        {
            var args = new Dictionary<string, string> { { "userId", "alice" }, { "auth", PlayerIOClient.PlayerIO.CalcAuth("alice", "s3cret") } };
            Client client = Run<Client>((ok, err) => PlayerIOClient.PlayerIO.Authenticate(GameId, "secure", args, null, ok, err));
            Assert.Equal("alice", client.ConnectUserId);
            args["auth"] = PlayerIOClient.PlayerIO.CalcAuth("alice", "wrong");
            Assert.Throws<PlayerIOError>(() => Run<Client>((ok, err) => PlayerIOClient.PlayerIO.Authenticate(GameId, "secure", args, null, ok, err)));
        }

        [Fact]
        public void QuickConnectRegistersThenLogsIn()
        {
            QuickConnect qc = PlayerIOClient.PlayerIO.QuickConnect;
            Client registered = Run<Client>((ok, err) => qc.SimpleRegister(GameId, "bob", "pw1", "bob@example.com", null, null, null, null, null, ok, e => err(e)));
            Client loggedIn = Run<Client>((ok, err) => qc.SimpleConnect(GameId, "bob", "pw1", null, ok, err));
            Assert.Equal(registered.ConnectUserId, loggedIn.ConnectUserId);

            PlayerIORegistrationError dup = null;
            Run<bool>((ok, err) => qc.SimpleRegister(GameId, "bob", "pw2", null, null, null, null, null, null, c => ok(false), e => { dup = e; ok(true); }));
            Assert.NotNull(dup.UsernameError);
            Assert.Throws<PlayerIOError>(() => Run<Client>((ok, err) => qc.SimpleConnect(GameId, "bob", "bad", null, ok, err)));
        }

        [Fact]
        public void BigDBCreatesSavesLoadsAndDeletes()
        {
            BigDB db = Connect("Guest2").BigDB;
            DatabaseObject created = Run<DatabaseObject>((ok, err) => db.CreateObject("Scores", "carl", new DatabaseObject().Set("level", 1).Set("score", 300).Set("stats.wins", 2), ok, err));
            created.Set("score", 500).Set("stats.losses", 1).Remove("stats.wins");
            created.Set("stats", created.GetObject("stats")); // the same object again on its key
            DatabaseObject replaced = new DatabaseObject();
            new DatabaseObject().Set("a", replaced).Set("a", 1).Set("b", replaced); // a replaced object can be set elsewhere
            Run((ok, err) => created.Save(ok, err));
            DatabaseObject[] pair = Run<DatabaseObject[]>((ok, err) => db.LoadKeys("Scores", new[] { "carl", "ann" }, ok, err));
            Assert.Equal(500, pair[0].GetInt("score"));
            Assert.Equal(1, pair[0].GetInt("stats.losses"));
            Assert.False(pair[0].Contains("stats.wins"));
            Assert.Equal(100, pair[1].GetInt("score"));
            Assert.Equal(0, Run<DatabaseObject>((ok, err) => db.LoadOrCreate("Scores", "new", ok, err)).Count);

            Assert.Equal("carl", Run<DatabaseObject>((ok, err) => db.LoadSingle("Scores", "byScore", new object[] { 500 }, ok, err)).Key);
            DatabaseObject[] range = Run<DatabaseObject[]>((ok, err) => db.LoadRange("Scores", "byLevelScore", new object[] { 1 }, 100, 500, 10, ok, err));
            Assert.Equal(new[] { "ann", "carl" }, Array.ConvertAll(range, o => o.Key));

            Run((ok, err) => db.DeleteKeys("Scores", new[] { "ann" }, ok, err));
            Run((ok, err) => db.DeleteRange("Scores", "byScore", null, 400, 600, ok, err));
            Assert.Equal(new DatabaseObject[] { null, null }, Run<DatabaseObject[]>((ok, err) => db.LoadKeys("Scores", new[] { "ann", "carl" }, ok, err)));
        }
    }
}

// Stand-in for the Player.IO game service's stored data: games, their connections, users and BigDB tables,
// kept in memory and read at start from the seed file (JSON).
using System;
using System.Collections.Generic;
using System.Text.Json;
using DbProperty = PlayerIOClient.Internal.Channel.ObjectProperty;

namespace PlayerIOServiceStandIn
{
    public class Game
    {
        public string Id;
        public Dictionary<string, string> Connections = new Dictionary<string, string>();   // connection id -> shared secret ("" = none)
        public List<SimpleUser> SimpleUsers = new List<SimpleUser>();
        public Dictionary<string, string> Kongregate = new Dictionary<string, string>();    // kongregate user id -> game auth token
        public Dictionary<string, string> Facebook = new Dictionary<string, string>();      // access token -> facebook user id
        public Dictionary<string, Table> Tables = new Dictionary<string, Table>();
        public Dictionary<string, string> Captchas = new Dictionary<string, string>();      // captcha key -> answer
    }

    public class SimpleUser
    {
        public string UserId, Username, Password, Email;
    }

    public class Table
    {
        public string Name;
        public Dictionary<string, List<string>> Indexes = new Dictionary<string, List<string>>();   // index name -> property paths
        public SortedDictionary<string, StoredObject> Objects = new SortedDictionary<string, StoredObject>(StringComparer.Ordinal);
    }

    public class StoredObject
    {
        public string Key;
        public int Version = 1;
        public uint Creator;
        public List<DbProperty> Properties = new List<DbProperty>();
    }

    public partial class GameService
    {
        protected readonly Dictionary<string, Game> Games = new Dictionary<string, Game>();

        private void LoadSeed(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                foreach (JsonProperty g in doc.RootElement.GetProperty("games").EnumerateObject())
                {
                    var game = new Game { Id = g.Name };
                    foreach (JsonProperty c in g.Value.GetProperty("connections").EnumerateObject())
                        game.Connections[c.Name] = c.Value.TryGetProperty("sharedSecret", out JsonElement s) ? s.GetString() : "";
                    if (g.Value.TryGetProperty("simpleUsers", out JsonElement users))
                        foreach (JsonElement u in users.EnumerateArray())
                            game.SimpleUsers.Add(new SimpleUser { UserId = u.GetProperty("userId").GetString(), Username = u.GetProperty("username").GetString(), Password = u.GetProperty("password").GetString(), Email = u.GetProperty("email").GetString() });
                    if (g.Value.TryGetProperty("kongregate", out JsonElement kong))
                        foreach (JsonProperty k in kong.EnumerateObject()) game.Kongregate[k.Name] = k.Value.GetString();
                    if (g.Value.TryGetProperty("facebook", out JsonElement fb))
                        foreach (JsonProperty f in fb.EnumerateObject()) game.Facebook[f.Name] = f.Value.GetString();
                    foreach (JsonProperty t in g.Value.GetProperty("tables").EnumerateObject())
                    {
                        var table = new Table { Name = t.Name };
                        if (t.Value.TryGetProperty("indexes", out JsonElement idx))
                            foreach (JsonProperty i in idx.EnumerateObject())
                            {
                                var paths = new List<string>();
                                foreach (JsonElement p in i.Value.EnumerateArray()) paths.Add(p.GetString());
                                table.Indexes[i.Name] = paths;
                            }
                        if (t.Value.TryGetProperty("objects", out JsonElement objs))
                            foreach (JsonProperty o in objs.EnumerateObject())
                                table.Objects[o.Name] = new StoredObject { Key = o.Name, Properties = PropertiesFromJson(o.Value) };
                        game.Tables[t.Name] = table;
                    }
                    Games[game.Id] = game;
                }
            }
        }

        protected Game GetGame(string gameId)
        {
            Game game;
            if (gameId == null || !Games.TryGetValue(gameId, out game))
                throw new ApiError(UnknownGame, "Unknown game: " + gameId);
            return game;
        }
    }
}

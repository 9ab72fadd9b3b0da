// Stand-in for the Kinvey back end (https://baas.kinvey.com) of the TT social layer: a plain HTTP server on
// 127.0.0.1 answering the calls the game makes (user sign-up/login/update, appdata collections, the two
// custom score endpoints). Starting data comes from kinvey-seed.json, whose "newUserIds" are the ids given to
// the next users who sign up (so seeded matches and requests can name them); the data is kept in memory and, when a
// state file is given, written there after each change so that a later run finds the same users and tokens.
// The app segment of the paths is not checked: the scripts carry a different placeholder app key per file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace KinveyStandIn
{
	public sealed class KinveyServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly object gate = new object();
		readonly string stateFile;
		JsonObject state;
		long lastStamp;

		public string Url { get; private set; }

		public static string SeedFile {
			get { return Path.Combine(AppContext.BaseDirectory, "kinvey-seed.json"); }
		}

		// Starts a server from the state file if it exists, else from the seed file.
		public static KinveyServer Start(string stateFile = null, string seedFile = null)
		{
			string file = stateFile != null && File.Exists(stateFile) ? stateFile : (seedFile ?? SeedFile);
			return new KinveyServer(JsonNode.Parse(File.ReadAllText(file)).AsObject(), stateFile);
		}

		KinveyServer(JsonObject data, string stateFile)
		{
			state = data;
			this.stateFile = stateFile;
			foreach (var collection in Collections.ToList())
				foreach (JsonObject entity in (JsonArray)collection.Value)
					if (entity["_kmd"] == null) entity["_kmd"] = Kmd();
			for (int attempt = 0; ; attempt++) {
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				Url = "http://127.0.0.1:" + port + "/";
				listener.Prefixes.Clear();
				listener.Prefixes.Add(Url);
				try { listener.Start(); break; }
				catch (HttpListenerException) { if (attempt > 5) throw; }
			}
			new Thread(Serve) { IsBackground = true, Name = "Kinvey stand-in" }.Start();
		}

		public void Dispose()
		{
			listener.Close();
		}

		JsonObject Collections { get { return state["collections"].AsObject(); } }

		JsonArray Collection(string name)
		{
			if (Collections[name] == null) Collections[name] = new JsonArray();
			return Collections[name].AsArray();
		}

		void Serve()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try { context = listener.GetContext(); } catch (Exception) { return; }
				// a caller or a stopped stand-in may leave an answer half written: that request is dropped
				ThreadPool.QueueUserWorkItem(_ => { try { Handle(context); } catch (Exception) { } });
			}
		}

		void Handle(HttpListenerContext context)
		{
			int status;
			JsonNode body;
			try {
				string text = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				lock (gate) {
					status = Route(context.Request, text == string.Empty ? null : JsonNode.Parse(text), out body);
					if (status < 300 && context.Request.HttpMethod != "GET") Save();
				}
			} catch (Exception e) {
				status = 400;
				body = Error("BadRequest", e.Message);
			}
			var response = context.Response;
			response.StatusCode = status;
			if (status == 401) response.AddHeader("WWW-Authenticate", "Basic realm=\"Kinvey\"");
			if (body != null) {
				byte[] bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
				response.ContentType = "application/json";
				response.ContentLength64 = bytes.Length;
				response.OutputStream.Write(bytes, 0, bytes.Length);
			}
			response.Close();
		}

		void Save()
		{
			if (stateFile != null) File.WriteAllText(stateFile, state.ToJsonString());
		}

		int Route(HttpListenerRequest request, JsonNode body, out JsonNode result)
		{
			string[] path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
			string method = request.HttpMethod;
			var query = request.QueryString;
			result = null;
			if (path.Length >= 2 && path[0] == "user" && method == "POST") {
				if (!AppCredentials(request)) { result = Error("InvalidCredentials", "App credentials are required"); return 401; }
				string facebookId = (string)body["_socialIdentity"]["facebook"]["id"];
				JsonObject user = FindUserByFacebook(facebookId);
				if (path.Length == 3 && path[2] == "login") {
					if (user == null) { result = Error("UserNotFound", "No user linked to this identity"); return 404; }
					user["_kmd"]["authtoken"] = NewToken();
					result = user.DeepClone();
					return 200;
				}
				if (user != null) { result = PublicUser(user); return 206; }
				user = new JsonObject {
					["_id"] = NewUserId(),
					["username"] = Guid.NewGuid().ToString(),
					["_socialIdentity"] = body["_socialIdentity"].DeepClone(),
					["_kmd"] = Kmd()
				};
				user["_kmd"]["authtoken"] = NewToken();
				Collection("user").Add(user);
				result = user.DeepClone();
				return 201;
			}
			JsonObject caller = UserBySession(request);
			if (caller == null) { result = Error("InvalidCredentials", "A valid session is required"); return 401; }
			if (path.Length == 3 && path[0] == "user" && method == "PUT") {
				JsonObject user = FindById("user", path[2]);
				if (user == null) { result = Error("UserNotFound", path[2]); return 404; }
				if (user != caller) { result = Error("InsufficientCredentials", "Only the user may change itself"); return 401; }
				Merge(user, body.AsObject());
				user["_kmd"]["lmt"] = Kmd()["lmt"].DeepClone();
				result = user.DeepClone();
				return 200;
			}
			if (path.Length == 3 && path[0] == "user" && method == "GET" && query["query"] != null) {
				JsonNode friendIds = JsonNode.Parse(query["query"])["friendIds"];
				var ids = friendIds.AsArray().Select(x => (string)x).ToList();
				var friends = new JsonArray();
				foreach (JsonObject user in Collection("user"))
					if (ids.Contains(FacebookId(user))) friends.Add(PublicUser(user));
				if (friends.Count == 0) return 204;
				result = friends;
				return 200;
			}
			if (path.Length >= 3 && path[0] == "appdata") return AppData(method, path[2], path.Length > 3 ? path[3] : null, query, body, caller, out result);
			if (path.Length == 4 && path[0] == "rpc" && path[2] == "custom" && method == "POST") {
				if (path[3] == "getGlobalScores") { result = Scores(query["leaderboardId"], query["timeFrame"], null); return 200; }
				if (path[3] == "getFriendScores") {
					result = Scores(query["leaderboardId"], query["timeFrame"], body["data"].AsArray().Select(x => (string)x).ToList());
					return 200;
				}
			}
			result = Error("NotFound", request.Url.AbsolutePath);
			return 404;
		}

		int AppData(string method, string collection, string id, System.Collections.Specialized.NameValueCollection query, JsonNode body, JsonObject caller, out JsonNode result)
		{
			string[] resolve = query["resolve"] != null ? query["resolve"].Split(',') : new string[0];
			JsonObject filter = query["query"] != null ? JsonNode.Parse(query["query"]).AsObject() : new JsonObject();
			result = null;
			if (method == "GET" && id != null) {
				JsonObject entity = FindById(collection, id);
				if (entity == null) { result = Error("EntityNotFound", id); return 404; }
				result = Resolve(entity, resolve);
				return 200;
			}
			if (method == "GET") {
				IEnumerable<JsonObject> found = Collection(collection).Cast<JsonObject>().Where(x => Matches(x, filter));
				if (query["sort"] != null) {
					var sort = JsonNode.Parse(query["sort"]).AsObject().First();
					var comparer = Comparer<JsonNode>.Create(Compare);
					found = (int)sort.Value < 0 ? found.OrderByDescending(x => Value(x, sort.Key), comparer) : found.OrderBy(x => Value(x, sort.Key), comparer);
				}
				result = new JsonArray(found.Select(x => (JsonNode)Resolve(x, resolve)).ToArray());
				return 200;
			}
			if (method == "POST" && id == null) {
				JsonObject entity = body.DeepClone().AsObject();
				entity["_id"] = NewId();
				entity["_acl"] = new JsonObject { ["creator"] = (string)caller["_id"] };
				entity["_kmd"] = Kmd();
				Collection(collection).Add(entity);
				result = entity.DeepClone();
				return 201;
			}
			if (method == "PUT" && id != null) {
				JsonObject entity = FindById(collection, id);
				if (entity == null) { result = Error("EntityNotFound", id); return 404; }
				Merge(entity, body.AsObject());
				entity["_kmd"]["lmt"] = Kmd()["lmt"].DeepClone();
				result = entity.DeepClone();
				return 200;
			}
			if (method == "DELETE" && id == null) {
				var removed = Collection(collection).Cast<JsonObject>().Where(x => Matches(x, filter)).ToList();
				foreach (var entity in removed) Collection(collection).Remove(entity);
				result = new JsonObject { ["count"] = removed.Count };
				return 200;
			}
			result = Error("NotFound", method + " " + collection);
			return 404;
		}

		// Best score per user on a leaderboard within the time frame, ordered by the leaderboard's sort.
		JsonObject Scores(string leaderboardId, string timeFrame, List<string> userIds)
		{
			JsonObject leaderboard = FindById("leaderboard", leaderboardId);
			int sort = leaderboard != null && leaderboard["sort"] != null ? (int)leaderboard["sort"] : -1;
			DateTime since = timeFrame == "daily" ? DateTime.UtcNow.AddDays(-1) : timeFrame == "weekly" ? DateTime.UtcNow.AddDays(-7) : DateTime.MinValue;
			var best = new Dictionary<string, JsonObject>();
			foreach (JsonObject score in Collection("score")) {
				string userId = (string)score["user"]["_id"];
				if ((string)score["leaderboard"]["_id"] != leaderboardId || (userIds != null && !userIds.Contains(userId))) continue;
				if (DateTime.Parse((string)score["_kmd"]["ect"], null, System.Globalization.DateTimeStyles.RoundtripKind) < since) continue;
				if (FindById("user", userId) == null) continue;
				if (!best.ContainsKey(userId) || ((int)score["value"] - (int)best[userId]["value"]) * -sort > 0) best[userId] = score;
			}
			var ordered = best.Values.OrderBy(x => (int)x["value"] * sort).ToList();
			var data = new JsonArray(ordered.Select(x => (JsonNode)Resolve(x, new[] { "user" })).ToArray());
			return new JsonObject { ["total"] = ordered.Count, ["data"] = data };
		}

		static bool Matches(JsonObject entity, JsonObject filter)
		{
			foreach (var condition in filter) {
				if (condition.Key == "$or") {
					if (!condition.Value.AsArray().Any(x => Matches(entity, x.AsObject()))) return false;
					continue;
				}
				JsonNode value = Value(entity, condition.Key);
				if (condition.Value is JsonObject op && op["$in"] != null) {
					if (!op["$in"].AsArray().Any(x => Compare(x, value) == 0)) return false;
				} else if (Compare(condition.Value, value) != 0) {
					return false;
				}
			}
			return true;
		}

		static JsonNode Value(JsonObject entity, string dottedPath)
		{
			JsonNode node = entity;
			foreach (string part in dottedPath.Split('.')) {
				node = node is JsonObject o ? o[part] : null;
				if (node == null) return null;
			}
			return node;
		}

		static int Compare(JsonNode a, JsonNode b)
		{
			if (a == null || b == null) return a == null && b == null ? 0 : a == null ? -1 : 1;
			JsonValueKind ka = a.GetValueKind(), kb = b.GetValueKind();
			if (ka == JsonValueKind.Number && kb == JsonValueKind.Number) return a.GetValue<double>().CompareTo(b.GetValue<double>());
			if (ka == JsonValueKind.String && kb == JsonValueKind.String) return string.CompareOrdinal((string)a, (string)b);
			return JsonNode.DeepEquals(a, b) ? 0 : string.CompareOrdinal(a.ToJsonString(), b.ToJsonString());
		}

		JsonObject Resolve(JsonObject entity, string[] fields)
		{
			JsonObject copy = entity.DeepClone().AsObject();
			foreach (string field in fields) {
				if (copy[field] is JsonObject reference && (string)reference["_type"] == "KinveyRef") {
					JsonObject target = FindById((string)reference["_collection"], (string)reference["_id"]);
					if (target != null) reference["_obj"] = (string)reference["_collection"] == "user" ? PublicUser(target) : target.DeepClone();
				}
			}
			return copy;
		}

		static void Merge(JsonObject entity, JsonObject changes)
		{
			foreach (var change in changes.ToList()) {
				if (change.Key == "_id" || change.Key == "_kmd") continue;
				entity[change.Key] = change.Value == null ? null : change.Value.DeepClone();
			}
		}

		JsonObject FindById(string collection, string id)
		{
			return Collection(collection).Cast<JsonObject>().FirstOrDefault(x => (string)x["_id"] == id);
		}

		JsonObject FindUserByFacebook(string facebookId)
		{
			return Collection("user").Cast<JsonObject>().FirstOrDefault(x => FacebookId(x) == facebookId);
		}

		static string FacebookId(JsonObject user)
		{
			JsonNode id = Value(user, "_socialIdentity.facebook.id");
			return id == null ? null : (string)id;
		}

		static JsonObject PublicUser(JsonObject user)
		{
			JsonObject copy = user.DeepClone().AsObject();
			copy["_kmd"].AsObject().Remove("authtoken");
			if (Value(copy, "_socialIdentity.facebook") is JsonObject facebook) {
				facebook.Remove("access_token");
				facebook.Remove("expires");
			}
			return copy;
		}

		JsonObject UserBySession(HttpListenerRequest request)
		{
			string header = request.Headers["Authorization"];
			if (header == null || !header.StartsWith("Kinvey ")) return null;
			string token = header.Substring("Kinvey ".Length);
			if (token == string.Empty) return null;
			return Collection("user").Cast<JsonObject>().FirstOrDefault(x => (string)Value(x, "_kmd.authtoken") == token);
		}

		bool AppCredentials(HttpListenerRequest request)
		{
			string header = request.Headers["Authorization"];
			if (header == null || !header.StartsWith("Basic ")) return false;
			string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring("Basic ".Length)));
			return pair == (string)state["appKey"] + ":" + (string)state["appSecret"];
		}

		JsonObject Kmd()
		{
			long stamp = Math.Max(DateTime.UtcNow.Ticks, lastStamp + TimeSpan.TicksPerMillisecond);
			lastStamp = stamp;
			string time = new DateTime(stamp, DateTimeKind.Utc).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
			return new JsonObject { ["lmt"] = time, ["ect"] = time };
		}

		string NewUserId()
		{
			JsonArray ids = state["newUserIds"] as JsonArray;
			if (ids == null || ids.Count == 0) return NewId();
			string id = (string)ids[0];
			ids.RemoveAt(0);
			return id;
		}

		static string NewId()
		{
			return Guid.NewGuid().ToString("N").Substring(0, 24);
		}

		static string NewToken()
		{
			return Convert.ToBase64String(Guid.NewGuid().ToByteArray()) + "." + Guid.NewGuid().ToString("N");
		}

		static JsonObject Error(string error, string description)
		{
			return new JsonObject { ["error"] = error, ["description"] = description };
		}
	}
}

// Stand-in for the Facebook SDK for Unity 5.0 (FB, FBResult; Facebook.HttpMethod, FacebookDelegate, InitDelegate).
// No Facebook server is reached: sign-in signs in a local user from the seed file FacebookUsers.json (copied
// beside the program), and the Graph calls the game makes (/me?fields=..., /me/friends?fields=...) are answered
// from that user's data. As in the SDK, answers arrive on a later frame, through a persistent SDK object.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET }

	public delegate void FacebookDelegate(FBResult result);

	public delegate void InitDelegate();
}

public class FBResult
{
	public string Text { get; private set; }
	public string Error { get; private set; }

	internal FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}
}

public static class FB
{
	// tests may pick which local user signs in next (a user id of the seed file); by default the first one
	public static string NextLoginUserId;

	private static JsonData signedInUser;
	private static int postCount;
	private static FacebookCallbacks callbacks;

	public static bool IsLoggedIn { get { return signedInUser != null; } }
	public static string UserId { get; private set; }
	public static string AccessToken { get; private set; }
	public static DateTime AccessTokenExpiresAt { get; private set; }

	// as the SDK does on a device, a sign-in is kept in the data folder until logout
	public static void Init(Facebook.InitDelegate onInitComplete)
	{
		if (File.Exists(SessionFile())) SignIn(File.ReadAllText(SessionFile()));
		Later(() => { if (onInitComplete != null) onInitComplete(); });
	}

	public static void Login(string scope = "", Facebook.FacebookDelegate callback = null)
	{
		SignIn(NextLoginUserId);
		File.WriteAllText(SessionFile(), UserId);
		string text = JsonMapper.ToJson(new Dictionary<string, object> { { "is_logged_in", true }, { "user_id", UserId }, { "access_token", AccessToken } });
		Answer(callback, text, null);
	}

	public static void Logout()
	{
		signedInUser = null;
		UserId = "";
		AccessToken = "";
		File.Delete(SessionFile());
	}

	static void SignIn(string userId)
	{
		JsonData users = SeedUsers();
		signedInUser = users[0];
		for (int i = 0; i < users.Count; i++)
			if ((string)users[i]["id"] == userId) signedInUser = users[i];
		UserId = (string)signedInUser["id"];
		AccessToken = Guid.NewGuid().ToString("N");
		AccessTokenExpiresAt = DateTime.UtcNow.AddDays(60);
	}

	static string SessionFile()
	{
		return Path.Combine(Application.persistentDataPath, "facebook-session.txt");
	}

	public static void API(string query, Facebook.HttpMethod method, Facebook.FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		if (!IsLoggedIn)
		{
			Answer(callback, null, "An active access token must be used to query information about the current user.");
			return;
		}
		string[] parts = query.Split('?');
		List<string> fields = new List<string>();
		if (parts.Length > 1 && parts[1].StartsWith("fields=")) fields.AddRange(parts[1].Substring("fields=".Length).Split(','));
		if (parts[0] == "/me")
		{
			Answer(callback, JsonMapper.ToJson(Describe(signedInUser, fields)), null);
		}
		else if (parts[0] == "/me/friends")
		{
			JsonData users = SeedUsers();
			List<string> friendIds = new List<string>();
			for (int i = 0; i < signedInUser["friends"].Count; i++) friendIds.Add((string)signedInUser["friends"][i]);
			List<object> friends = new List<object>();
			for (int i = 0; i < users.Count; i++)
				if (friendIds.Contains((string)users[i]["id"])) friends.Add(Describe(users[i], fields));
			Answer(callback, JsonMapper.ToJson(new Dictionary<string, object> { { "data", friends } }), null);
		}
		else
		{
			Answer(callback, null, "Unknown path components: " + parts[0]);
		}
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, Facebook.FacebookDelegate callback = null)
	{
		postCount++;
		string target = string.IsNullOrEmpty(toId) ? UserId : toId;
		Answer(callback, JsonMapper.ToJson(new Dictionary<string, object> { { "id", target + "_" + postCount } }), null);
	}

	public static void AppRequest(string message, string[] to = null, string filters = "", string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", Facebook.FacebookDelegate callback = null)
	{
		postCount++;
		Answer(callback, JsonMapper.ToJson(new Dictionary<string, object> { { "request", postCount.ToString() }, { "to", to ?? new string[0] } }), null);
	}

	static JsonData SeedUsers()
	{
		return JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Facebook", "FacebookUsers.json")))["users"];
	}

	// a user as the Graph API shows it: the id, and each asked field the user has
	static Dictionary<string, object> Describe(JsonData user, List<string> fields)
	{
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["id"] = (string)user["id"];
		foreach (string field in fields)
		{
			if (field == "id" || !user.Keys.Contains(field)) continue;
			if (field == "installed")
			{
				if ((bool)user["installed"]) result["installed"] = true;
			}
			else if (field == "location")
				result["location"] = new Dictionary<string, object> { { "name", (string)user["location"] } };
			else if (field == "picture")
				result["picture"] = new Dictionary<string, object> { { "data", new Dictionary<string, object> { { "url", (string)user["picture"] } } } };
			else
				result[field] = user[field];
		}
		return result;
	}

	static void Answer(Facebook.FacebookDelegate callback, string text, string error)
	{
		FBResult result = new FBResult(text, error);
		Later(() => { if (callback != null) callback(result); });
	}

	static void Later(Action action)
	{
		if (!callbacks)
		{
			GameObject go = new GameObject("UnityFacebookSDKPlugin");
			UnityEngine.Object.DontDestroyOnLoad(go);
			callbacks = go.AddComponent<FacebookCallbacks>();
		}
		callbacks.pending.Enqueue(action);
	}
}

// the SDK's persistent object: runs answers on the frame after they were asked for
public class FacebookCallbacks : MonoBehaviour
{
	internal readonly Queue<Action> pending = new Queue<Action>();

	void Update()
	{
		int count = pending.Count;
		for (int i = 0; i < count; i++) pending.Dequeue()();
	}
}

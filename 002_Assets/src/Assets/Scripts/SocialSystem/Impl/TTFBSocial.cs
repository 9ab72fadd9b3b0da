/*
 * Static Facebook social helpers: they fetch friend IDs from the Graph API, look up the matching
 * Kinvey users, post feed stories and send app requests. Most of them first check the Facebook
 * session in TTLoginManager.loginSessions, and all of them report through an optional callback,
 * passing null or false on failure. RetrieveFacebookIDs produces the string array that
 * RetrieveUsers takes. RetrieveUsers depends on TTLoginManager.User and SessionToken from a
 * finished login. It runs its request on a worker thread and dispatches the callback back through
 * TTUnityThreadHelper.Dispatcher.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Facebook;
using LitJson;

public static class TTFBSocial
{
	/// <summary>
	/// filterInstall keeps only friends whose entry has an "installed" key; includeSelf appends the
	/// current user's own id at the end.
	/// </summary>
	public static void RetrieveFacebookIDs(Action<string[]> callback, bool includeSelf = false, bool filterInstall = true)
	{
		if(TTLoginManager.loginSessions[TTLoginType.Facebook].IsLoggedIn)
		{
			FB.API("/me/friends?fields=id,installed", HttpMethod.GET, (FBResult result) => 
			{
				if(result == null || result.Error != null)
				{
					Debug.LogError("TTFBSocial: "+result.Error);
					if(callback != null) callback(null);
					return;
				}
				
				Debug.Log("TTFBSocial: Facebook IDs retrieved");
				
				List<string> ids = new List<string>();
                
                // spew the json...
                var friends = JsonMapper.ToObject(result.Text)["data"];
				
				if(filterInstall)
				{
					// just retrieve friends that have installed the app...
	                for(int i = 0; i < friends.Count; i++)
	                {
	                    // Only the presence of the key is tested; its value is not read.
	                    if(friends[i].Keys.Contains("installed"))
						{
	                        ids.Add((string)friends[i]["id"]);
	                    }
	                }
				}
				else
				{
					// add all friends
					for(int i = 0; i < friends.Count; i++)
	                {
	                    ids.Add((string)friends[i]["id"]);
	                }
				}
				
				// The user's own id is added only if FB still reports a session when the response
				// arrives.
				if(FB.IsLoggedIn && includeSelf) ids.Add(FB.UserId);
				
				// When no friends match, the callback gets an empty array, not null.
				if(callback != null) callback(ids.ToArray());
			});
		}
		else
		{
			Debug.LogWarning("TTFBSocial: User not logged in to Facebook");
			if(callback != null) callback(null);
		}
	}
	
	public static void RetrieveUsers(string[] facebookIDs, Action<TTFriend[]> callback)
	{
		// A null array fails at once on the calling thread; an empty array still goes out as a
		// request with [].
		if (facebookIDs == null)
		{
			Debug.LogError("TTFBSocial: Facebook ID array must be initialized first");
			if(callback != null) callback(null);
			return;
		}
		TTUnityThreadHelper.CreateThread(() =>
			{
				HttpWebRequest httpRequest = null;
				HttpWebResponse httpResponse = null;
				Stream stream = null;
				StreamReader reader = null;
				
				try
				{
					// Doubled braces in the format string become literal braces, giving
					// query={"friendIds":[...]}. Lists of more than 499 ids are shuffled by random
					// Guids and cut to 500. With 800 ids, a random 500 are sent; with 499, all are
					// sent in their original order; with 500, all are sent in shuffled order.
					httpRequest = WebRequest.Create(string.Format("https://baas.kinvey.com/user/YOUR_KINVEY_APP_KEY/{0}?query={{\"friendIds\":{1}}}", TTLoginManager.User.ObjectID, JsonMapper.ToJson(facebookIDs.Length > 499 ? facebookIDs.OrderBy(x => Guid.NewGuid()).Take(500).ToArray() : facebookIDs))) as HttpWebRequest;
					httpRequest.Method = "GET";
					// Needs the session token from a completed login; this method does not check
					// the login state itself.
					httpRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
					httpRequest.Headers["X-Kinvey-API-Version"] = "3";
					
					httpResponse = httpRequest.GetResponse() as HttpWebResponse;
					stream = httpResponse.GetResponseStream();
					reader = new StreamReader(stream);
					string respString = reader.ReadToEnd();
					
					if((int)httpResponse.StatusCode == 200)
					{
						List<TTFriend> friends = new List<TTFriend>();
						var data = JsonMapper.ToObject(respString);
						// Each array element is serialized back to a JSON string because TTFriend
						// is built from JSON text.
						for(var i = 0; i < data.Count; ++i)
						{
							friends.Add(new TTFriend(JsonMapper.ToJson(data[i])));
						}
						
						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
	                    {
							Debug.Log("TTFBSocial: User IDs retrieved");
							if(callback != null) callback(friends.ToArray());
						});
					}
					else if((int)httpResponse.StatusCode == 204)
					{
						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
	                    {
							Debug.LogWarning("TTFBSocial: No user associated with such Facebook IDs");
							if(callback != null) callback(null);
						});
					}
					else
					{
						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
	                    {
							Debug.LogError("TTFBSocial: Bad status code in retrieving user IDs ("+httpResponse.StatusCode+")");
							if(callback != null) callback(null);
						});
					}
					
					reader.Close();
					stream.Close();
	            	httpResponse.Close();
				}
				catch(Exception e)
				{
					if(reader != null) reader.Close();
					if(stream != null) stream.Close();
	            	if(httpResponse != null) httpResponse.Close();
					
					TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                    {
						Debug.LogError("TTFBSocial: "+e.Message);
						if(callback != null) callback(null);
					});
				}
			});
	}

	/// <summary>
	/// Success is judged by an "id" key in the returned JSON; a result without it is treated as a
	/// cancelled post.
	/// </summary>
	public static void Share (string facebookID, string title, string link, string photoURL, string message, Action<bool> callback)
	{
		if(TTLoginManager.loginSessions[TTLoginType.Facebook].IsLoggedIn)
		{
			FB.Feed(facebookID, link, title, string.Empty, message, photoURL, string.Empty, string.Empty, string.Empty, string.Empty, null, (FBResult result) => 
			{
				if(result == null || result.Error != null)
				{
					if(callback != null) callback(false);
					return;
				}
				
                // spew the json...
				JsonData data = JsonMapper.ToObject(result.Text);
				
				if(data.Keys.Contains("id"))
				{
					Debug.Log("TTFBSocial: Message sent #" + (string)JsonMapper.ToObject(result.Text)["id"]);
					if(callback != null) callback(true);
				}
				else
				{
					Debug.Log("TTFBSocial: Facebook post was cancelled");
					if(callback != null) callback(false);
				}
			});
		}
		else
		{
			Debug.LogError("TTFBSocial:  User not logged in to Facebook");
			if(callback != null) callback(false);
		}
	}
	
	/// <summary>
	/// Sends an app request to the single given friend; success requires a "request" key in the
	/// returned JSON.
	/// </summary>
	public static void Invite (string facebookID, string message, Action<bool> callback)
	{
		if(TTLoginManager.loginSessions[TTLoginType.Facebook].IsLoggedIn)
		{
			FB.AppRequest(message, new string[] {facebookID}, string.Empty, null, null, string.Empty, "Kokoro No Tomo", (FBResult result) => 
			{
				if(result == null || result.Error != null)
				{
					Debug.LogError ("TTFBSocial: "+result.Error);
					if(callback != null) callback(false);
					return;
				}
				
                // spew the json...
				JsonData data = JsonMapper.ToObject(result.Text);
				
				if(data.Keys.Contains("request"))
				{
					Debug.Log("TTFBSocial: Message ID #" + (string)JsonMapper.ToObject(result.Text)["request"]);
					if(callback != null) callback(true);
				}
				else
				{
					Debug.Log("TTFBSocial: Invite friend cancelled");
					if(callback != null) callback(false);
				}
			});
		}
		else
		{
			Debug.LogWarning("TTFBSocial: User not logged in to Facebook");
			if(callback != null) callback(false);
		}
	}

	/// <summary>
	/// Same handling as the overload above, but no recipient list is passed to FB.AppRequest.
	/// </summary>
	public static void Invite (string message, Action<bool> callback)
	{
		if(TTLoginManager.loginSessions[TTLoginType.Facebook].IsLoggedIn)
		{
			FB.AppRequest(message, null, string.Empty, null, null, string.Empty, "Kokoro No Tomo", (FBResult result) => 
			{
				if(result == null || result.Error != null)
				{
					Debug.LogError ("TTFBSocial: "+result.Error);
					if(callback != null) callback(false);
					return;
				}
				
                // spew the json...
				JsonData data = JsonMapper.ToObject(result.Text);
				
				if(data.Keys.Contains("request"))
				{
					Debug.Log("TTFBSocial: Message ID #" + (string)JsonMapper.ToObject(result.Text)["request"]);
					if(callback != null) callback(true);
				}
				else
				{
					Debug.Log("TTFBSocial: Invite friend cancelled");
					if(callback != null) callback(false);
				}
			});
		}
		else
		{
			Debug.LogWarning("TTFBSocial: User not logged in to Facebook");
			if(callback != null) callback(false);
		}
	}
}

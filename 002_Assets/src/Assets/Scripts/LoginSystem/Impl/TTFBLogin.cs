/*
 * Signs a user in with Facebook and then with a Kinvey backend, using a chain of state machine
 * states. Login opens the Facebook dialog. On success the flow moves through StoreUserProfile,
 * which reads the Graph profile into a TTUser, then LinkWithFacebook, then either LoginToServer or
 * UpdateUserData, and ends in CompleteLogin. Each state's OnEnter starts its step. The HTTP states
 * block on a worker thread from TTUnityThreadHelper and dispatch their transitions back through
 * its Dispatcher. The states share currentUser and sessionToken, which CompleteLogin passes to the
 * LoginFinished callback. Until the FB.Init callback sets IsInitialized, Login and Logout fail at
 * once.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Facebook;
using LitJson;

public class TTFBLogin : TTFSMSystem, ITTSocialLogin
{
	/// <summary>
	/// Invoked from the FB.Init callback once the SDK is ready; it must be assigned before that
	/// callback fires for the caller to hear about it.
	/// </summary>
	public Action LoginReady { get; set; }
	/// <summary>
	/// Replaced by each Login call and invoked by CompleteLogin; after a failed attempt it receives
	/// a null user and an empty token.
	/// </summary>
	public Action<TTUser, string> LoginFinished;
	public Action<bool> LogoutFinished;
	
	public TTLoginType LoginType { get { return TTLoginType.Facebook; } }
	
	/// <summary>
	/// Requires both an active Facebook session and a finished FB.Init, so a stale Facebook session
	/// alone does not count.
	/// </summary>
	public bool IsLoggedIn { get { return FB.IsLoggedIn && IsInitialized; } }
	
	public bool IsInitialized { get; private set; }
	
	public string UserID { get { return FB.UserId; } }
	
	/// <summary>
	/// Kinvey auth token taken from _kmd.authtoken in the link or login response; it stays empty
	/// until then and becomes the Authorization header in UpdateUserData.
	/// </summary>
	string sessionToken;
	TTUser currentUser;
	
	/// <summary>
	/// FB.Init is asynchronous, so the object is usable right away, but Login only proceeds after
	/// the init callback has run.
	/// </summary>
	public TTFBLogin()
	{		
		ResetUserData();
		InitFB();
		InitFSM();
	}
	
	public void Login(Action<TTUser, string> callback)
	{
		// The callback is stored before the readiness check so that even the early failure below
		// reports through it.
		LoginFinished = callback;
		
		if(!IsInitialized)
		{
			CompleteLogin(false);
			return;
		}
		
		// Clears any user or token left by an earlier attempt, so the profile states start from a
		// null currentUser.
		ResetUserData();
		if(FB.IsLoggedIn) FB.Logout(); // Need to log out Facebook first to trigger login dialog
		// Requests these permissions; the profile fields read in StoreUserProfile depend on them.
		FB.Login("basic_info,email,user_location,user_birthday,user_friends,read_friendlists", (FBResult result) => 
		{
			if(result.Error != null)
			{
				Debug.LogError("TTFBLogin: "+result.Error);
				CompleteLogin(false);
				return;
			}
			
			// A result without an error but also without a session is still treated as a failed
			// login.
			if(FB.IsLoggedIn)
			{
				Debug.Log("TTFBLogin: Facebook login succeeded");
				// Entering StoreUserProfile starts the profile request, which begins the chain of
				// states.
				GoToState(s_StoreUserProfile);
			}
			else
			{
				Debug.LogError("TTFBLogin: Facebook login failed");
				CompleteLogin(false);
			}
		});
	}
	
	public void Logout(Action<bool> callback)
	{
		LogoutFinished = callback;
		
		if(!IsInitialized)
		{
			Debug.LogWarning("TTFBLogin: Login not ready yet");
			CompleteLogout(false);
			return;
		}
		
		// Success is reported as soon as FB.Logout returns; CompleteLogout also clears the stored
		// user and token.
		FB.Logout();
		CompleteLogout(true);
	}
	
	void InitFB()
	{
		FB.Init(() => 
		{
			IsInitialized = true;
			if(LoginReady != null) LoginReady();
		});
	}
	
	/// <summary>
	/// Final step of the login flow. It puts the machine back in Idle, wipes the partial user and
	/// token on failure, and then hands currentUser and sessionToken to LoginFinished.
	/// </summary>
	void CompleteLogin(bool isSuccess)
	{
		GoToState(s_Idle);

		if(!isSuccess)
		{
			ResetUserData();
		}
		
		if(LoginFinished != null) LoginFinished(currentUser, sessionToken);
	}
	
	/// <summary>
	/// Always clears user data, whether or not the logout succeeded.
	/// </summary>
	void CompleteLogout(bool isSuccess)
	{
		GoToState(s_Idle);
		ResetUserData();
		if(LogoutFinished != null) LogoutFinished(isSuccess);
	}
	
	void ResetUserData()
	{
		currentUser = null;
		sessionToken = string.Empty;
	}
	
	#region FSM
	/// <summary>
	/// Builds one instance of each state and registers it. It gives each state a back-reference to
	/// this object, because the states' callbacks read and write its private fields and call
	/// CompleteLogin and GoToState. It then starts in Idle.
	/// </summary>
	void InitFSM() 
	{
		s_Idle = new Idle();
		s_StoreUserProfile = new StoreUserProfile();
		s_LinkWithFacebook = new LinkWithFacebook();
		s_LoginToServer = new LoginToServer();
		s_UpdateUserData = new UpdateUserData();
		
		AddState(s_Idle);
		AddState(s_StoreUserProfile);
		AddState(s_LinkWithFacebook);
		AddState(s_LoginToServer);
		AddState(s_UpdateUserData);
		
		s_Idle.parent = this;
		s_StoreUserProfile.parent = this;
		s_LinkWithFacebook.parent = this;
		s_LoginToServer.parent = this;
		s_UpdateUserData.parent = this;
		
		GoToState(s_Idle);
	}
	
	#region State Machines
	Idle s_Idle;
	StoreUserProfile s_StoreUserProfile;
	LinkWithFacebook s_LinkWithFacebook;
	LoginToServer s_LoginToServer;
	UpdateUserData s_UpdateUserData;

	/// <summary>
	/// The states are nested classes so they can reach TTFBLogin's private members; parent is
	/// [NonSerialized] to keep the back-reference out of the [Serializable] state's data.
	/// </summary>
	[Serializable]
	class Idle: TTFSMState
	{
		[NonSerialized]
		public TTFBLogin parent;
	}
	
	/// <summary>
	/// Fetches the Graph profile of the signed-in user and copies it into a new TTUser.
	/// </summary>
	[Serializable]
	class StoreUserProfile: TTFSMState
	{
		[NonSerialized]
		public TTFBLogin parent;
		
		public override void OnEnter () 
		{
			// The requested fields must cover every key read below.
			FB.API("/me?fields=name,gender,picture,email,birthday,location,locale", HttpMethod.GET, (FBResult result) => 
			{
				if(result == null || result.Error != null)
				{
					Debug.LogError("TTFBLogin: "+result.Error);
					parent.CompleteLogin(false);
					return;
				}
				
	            Debug.Log("TTFBLogin: Facebook user profile stored");
				
	            //set user...
	            parent.currentUser = new TTUser();
				
	            // name, locale and id are read without a Keys check, unlike the optional fields
	            // that fall back to empty values.
	            var data = JsonMapper.ToObject<JsonData>(result.Text);
				parent.currentUser.Name = (string)data["name"];
				parent.currentUser.Gender = data.Keys.Contains("gender") ? (string)data["gender"] : string.Empty;
				// The photo URL sits nested under picture.data.url in the Graph response.
				parent.currentUser.PhotoURL = data.Keys.Contains("picture") ? (string)data["picture"]["data"]["url"] : string.Empty;
				parent.currentUser.Email = data.Keys.Contains("email") ? (string)data["email"] : string.Empty;
				// Parsed with the invariant culture, which reads month first: "03/04/1990" becomes
				// 4 March 1990. A missing birthday defaults to 1 January 1970.
				parent.currentUser.Birthday = data.Keys.Contains("birthday") ? DateTime.Parse((string)data["birthday"], System.Globalization.CultureInfo.InvariantCulture) : new DateTime(1970, 1, 1);
				parent.currentUser.Location = data.Keys.Contains("location") ? (string)data["location"]["name"] : string.Empty;
				parent.currentUser.Locale = (string)data["locale"];
				// The Facebook id stored here is what the later states read back through
				// GetSocialNetworkData(TTLoginType.Facebook).UserID.
				parent.currentUser.SetSocialNetworkData(TTLoginType.Facebook, (string)data["id"], string.Empty);
				
				// Linking starts only after currentUser is fully populated, because the link
				// request needs its Facebook id.
				parent.GoToState(parent.s_LinkWithFacebook);
			});
		}
	}
	
	/// <summary>
	/// Posts the Facebook identity to the Kinvey user collection and branches on the status code:
	/// 206 goes to LoginToServer, 201 goes to UpdateUserData, and anything else fails the login.
	/// </summary>
	[Serializable]
	class LinkWithFacebook: TTFSMState
	{
		[NonSerialized]
		public TTFBLogin parent;
		
		public override void OnEnter ()
		{
			// The blocking request runs on a worker thread; every state change and CompleteLogin
			// call is dispatched back through TTUnityThreadHelper.Dispatcher instead of running on
			// that thread.
			TTUnityThreadHelper.CreateThread(() =>
			{
				// Declared outside the try so the catch can close whichever of them were opened
				// before an exception.
				HttpWebRequest httpRequest = null;
				HttpWebResponse httpResponse = null;
				Stream streamResponse = null;
				StreamReader reader = null;
				
				try
				{		
					// Builds the body
					// {"_socialIdentity":{"facebook":{"access_token","expires","id"}}}.
					var data = new Dictionary<string, object>(3);
					data.Add("access_token", FB.AccessToken);
					// Expiry is sent as seconds since 1 January 1970, as a string; an expiry of 2
					// January 1970 00:00 gives "86400".
					data.Add("expires", (FB.AccessTokenExpiresAt - new DateTime(1970, 1, 1)).TotalSeconds.ToString());
					data.Add("id", parent.currentUser.GetSocialNetworkData(TTLoginType.Facebook).UserID);
					var id = new Dictionary<string, object>(1);
					id.Add("facebook", data);
					var auth = new Dictionary<string, object>(1);
					auth.Add("_socialIdentity", id);
					
			        // ContentLength is set from the UTF-8 byte count, not the string length, since
			        // non-ASCII characters take more than one byte.
			        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(JsonMapper.ToJson(auth));
			        
					httpRequest = WebRequest.Create("https://baas.kinvey.com/user/YOUR_KINVEY_APP_KEY") as HttpWebRequest;
					httpRequest.Method = "POST";
					// Authenticates with app-level credentials, because no user session token
					// exists yet at this step.
					httpRequest.Credentials = new NetworkCredential("YOUR_KINVEY_APP_KEY", "YOUR_KINVEY_APP_SECRET");
					httpRequest.Headers["X-Kinvey-API-Version"] = "3";
					httpRequest.ContentType = "application/json";
					httpRequest.ContentLength = bytes.Length;
					
			        Stream stream = httpRequest.GetRequestStream();
			        stream.Write(bytes, 0, bytes.Length);
					stream.Close();
					
					httpResponse = httpRequest.GetResponse() as HttpWebResponse;
					streamResponse = httpResponse.GetResponseStream();
					reader = new StreamReader (streamResponse);
					string respString = reader.ReadToEnd();
					
					// 206 says the identity matched an existing user; that response is not parsed
					// here, so LoginToServer must fetch the token.
					if((int)httpResponse.StatusCode == 206) // linked and has user
					{
						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                        {
							Debug.Log ("TTFBLogin: Facebook linked");
							parent.GoToState(parent.s_LoginToServer);
						});
					}
					else if((int)httpResponse.StatusCode == 201) // linked and no user
					{
						// A 201 response already carries the new user's _id, username and auth
						// token, so the login step is skipped. The fields are written on the
						// worker thread before the transition is dispatched.
						var json = JsonMapper.ToObject(respString);
						parent.currentUser.ObjectID = (string)json["_id"];
						parent.currentUser.UserName = (string)json["username"];
						parent.sessionToken = (string)json["_kmd"]["authtoken"];

						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                        {
							Debug.Log ("TTFBLogin: Facebook linked, new user detected");
							parent.GoToState(parent.s_UpdateUserData);
						});
					}
					else
					{
						// HttpWebRequest.GetResponse throws a WebException for error status codes,
						// so 4xx and 5xx responses end in the catch block rather than here.
						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                        {
							Debug.LogError("TTFBLogin: Link Facebook returned wrong status code ("+httpResponse.StatusCode+")");
							parent.CompleteLogin(false);
						});
					}
					
					reader.Close();
					streamResponse.Close();
	            	httpResponse.Close();
				}
				catch(Exception e)
				{
					// Null checks are needed because the exception may arrive before some of these
					// were assigned.
					if(reader != null) reader.Close();
					if(streamResponse != null) streamResponse.Close();
	            	if(httpResponse != null) httpResponse.Close();
					
					TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                    {
						Debug.LogError("TTFBLogin: "+e.Message);
						parent.CompleteLogin(false);
					});
				}
			});
		}
	}
	
	/// <summary>
	/// Logs the Facebook identity in to Kinvey to get the existing user's id, username and session
	/// token.
	/// </summary>
	[Serializable]
	class LoginToServer: TTFSMState
	{
		[NonSerialized]
		public TTFBLogin parent;
		
		public override void OnEnter ()
		{
			TTUnityThreadHelper.CreateThread(() =>
			{
				HttpWebRequest httpRequest = null;
				HttpWebResponse httpResponse = null;
				Stream streamResponse = null;
				StreamReader reader = null;
				
				try
				{		
					// Same body and credentials as LinkWithFacebook; only the /login endpoint
					// differs.
					var data = new Dictionary<string, object>(3);
					data.Add("access_token", FB.AccessToken);
					data.Add("expires", (FB.AccessTokenExpiresAt - new DateTime(1970, 1, 1)).TotalSeconds.ToString());
					data.Add("id", parent.currentUser.GetSocialNetworkData(TTLoginType.Facebook).UserID);
					var id = new Dictionary<string, object>(1);
					id.Add("facebook", data);
					var auth = new Dictionary<string, object>(1);
					auth.Add("_socialIdentity", id);
					
			        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(JsonMapper.ToJson(auth));
			        
					httpRequest = WebRequest.Create("https://baas.kinvey.com/user/YOUR_KINVEY_APP_KEY/login") as HttpWebRequest;
					httpRequest.Method = "POST";
					httpRequest.Credentials = new NetworkCredential("YOUR_KINVEY_APP_KEY", "YOUR_KINVEY_APP_SECRET");
					httpRequest.Headers["X-Kinvey-API-Version"] = "3";
					httpRequest.ContentType = "application/json";
					httpRequest.ContentLength = bytes.Length;
					
			        Stream stream = httpRequest.GetRequestStream();
			        stream.Write(bytes, 0, bytes.Length);
					stream.Close();
					
					httpResponse = httpRequest.GetResponse() as HttpWebResponse;
					streamResponse = httpResponse.GetResponseStream();
					reader = new StreamReader (streamResponse);
					string respString = reader.ReadToEnd();
					
					// Only 200 counts as a successful login; the parsed fields feed
					// UpdateUserData's URL and Authorization header.
					if((int)httpResponse.StatusCode == 200)
					{
						var json = JsonMapper.ToObject(respString);
						parent.currentUser.ObjectID = (string)json["_id"];
						parent.currentUser.UserName = (string)json["username"];
						parent.sessionToken = (string)json["_kmd"]["authtoken"];
						
						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                        {
							Debug.Log ("TTFBLogin: Logged in to Fentaza server");
							// After login the stored profile is still pushed again, so the server
							// record follows the latest Facebook data.
							parent.GoToState(parent.s_UpdateUserData);
						});
					}
					else
					{
						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                        {
							Debug.LogError("TTFBLogin: Login to server returned wrong status code ("+httpResponse.StatusCode+")");
							parent.CompleteLogin(false);
						});
					}
					
					reader.Close();
					streamResponse.Close();
	            	httpResponse.Close();
				}
				catch(Exception e)
				{
					if(reader != null) reader.Close();
					if(streamResponse != null) streamResponse.Close();
	            	if(httpResponse != null) httpResponse.Close();
					
					TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                    {
						Debug.LogError("TTFBLogin: "+e.Message);
						parent.CompleteLogin(false);
					});
				}
			});
		}
	}
	
	/// <summary>
	/// Writes the Facebook profile into the user's Kinvey record, authenticated as that user.
	/// </summary>
	[Serializable]
	class UpdateUserData: TTFSMState
	{
		[NonSerialized]
		public TTFBLogin parent;
		
		public override void OnEnter ()
		{
			TTUnityThreadHelper.CreateThread(() =>
			{
				HttpWebRequest httpRequest = null;
				HttpWebResponse httpResponse = null;
				Stream stream = null;
				
				try
				{
					var data = new Dictionary<string, object>(7);
					data.Add("id", parent.currentUser.GetSocialNetworkData(TTLoginType.Facebook).UserID);
					data.Add("name", parent.currentUser.Name);
					data.Add("email", parent.currentUser.Email);
					data.Add("gender", parent.currentUser.Gender);
					// Birthday is sent month first, then day, then four-digit year, the same order
					// StoreUserProfile parsed it in.
					data.Add("birthday", parent.currentUser.Birthday.ToString("MM/dd/yyyy"));
					data.Add("location", parent.currentUser.Location);
					data.Add("locale", parent.currentUser.Locale);
					data.Add("photoURL", parent.currentUser.PhotoURL);
					var id = new Dictionary<string, object>(1);
					id.Add("facebook", data);
					var auth = new Dictionary<string, object>(1);
					auth.Add("_socialIdentity", id);
					
			        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(JsonMapper.ToJson(auth));
			        
					// Targets the user's own record by the ObjectID set in the link or login step.
					httpRequest = WebRequest.Create(string.Format("https://baas.kinvey.com/user/YOUR_KINVEY_APP_KEY/{0}", parent.currentUser.ObjectID)) as HttpWebRequest;
					httpRequest.Method = "PUT";
					// This is the first request made with the user's session token rather than the
					// app credentials.
					httpRequest.Headers["Authorization"] = "Kinvey " + parent.sessionToken;
					httpRequest.Headers["X-Kinvey-API-Version"] = "3";
					httpRequest.ContentType = "application/json";
					httpRequest.ContentLength = bytes.Length;
					
			        stream = httpRequest.GetRequestStream();
			        stream.Write(bytes, 0, bytes.Length);
					stream.Close();
					
					// Only the status code is checked; the response body is never read.
					httpResponse = httpRequest.GetResponse() as HttpWebResponse;
					
					if((int)httpResponse.StatusCode == 200)
					{
						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                        {
							Debug.Log ("TTFBLogin: User data updated");
							// The only place where the login flow reports success.
							parent.CompleteLogin(true);
						});
					}
					else
					{
						TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                        {
							Debug.LogError("TTFBLogin: Update user data returned wrong status code ("+httpResponse.StatusCode+")");
							parent.CompleteLogin(false);
						});
					}
					
	            	// The request stream was already closed after writing, so only the response is
	            	// left to close.
	            	httpResponse.Close();
				}
				catch(Exception e)
				{
					if(stream != null) stream.Close();
	            	if(httpResponse != null) httpResponse.Close();
					
					TTUnityThreadHelper.Dispatcher.Dispatch(() => 
                    {
						Debug.LogError("TTFBLogin: "+e.Message);
						parent.CompleteLogin(false);
					});
				}
			});
		}
	}
	#endregion // State Machines
	#endregion // FSM
}

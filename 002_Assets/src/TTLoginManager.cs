/*
 * Keeps one current user and session token for the app, obtained through social login providers
 * and saved to PlayerPrefs as JSON. InitLogin must run first: it builds the provider table, in
 * which Facebook is the only entry, and once that provider raises LoginReady it restores the saved
 * user. Login replaces the user, LinkLogin merges a provider's profile into the existing user,
 * Logout clears the user and token, and UnlinkLogin removes one provider's identity. Each of these
 * reports its outcome through an optional callback, and an exception thrown while starting the
 * provider call is reported as false.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;

//-----------------------------------------------------
public static class TTLoginManager
{	
	// Login session parameters
	public static Dictionary<TTLoginType, ITTSocialLogin> loginSessions;
	
	private static Action pendingCallback;

	// Public properties
	public static TTUser User { get; private set; }
	public static string SessionToken { get; private set; }
			
	// Initializers
	public static void InitLogin()
	{
		// Loading waits for the provider's LoginReady event because LoadUser compares saved
		// identities against the provider's current UserID.
		SetupLoginModules(() => {
			LoadUser();
		});
	}
	
	// Checks whether a saved login is available
	public static bool HasSavedLogin {
		get {
			// Reading this property can change state: a user with no social identities is wiped
			// from memory and PlayerPrefs, while a missing user or token clears memory only and
			// leaves the stored keys in place.
			if (User != null && SessionToken != null && SessionToken != string.Empty) {
				if (User.SocialIdentities.Count > 0) {
					Debug.Log("TTLoginManager: User login detected");
					return true;
				} else {
					Debug.Log("TTLoginManager: No social network detected");
					User = null;
					SessionToken = string.Empty;
					PlayerPrefs.DeleteKey ("TTUserData");
					PlayerPrefs.DeleteKey("TTSessionToken");
					return false;
				}
			} else {
				Debug.Log("TTLoginManager: No user data found");
				User = null;
				SessionToken = string.Empty;
				return false;
			}
		}
	}
	
	#region Login Functions
	public static void Login(TTLoginType loginType, Action<bool> callback = null) {
		try {
			// An unregistered login type, or a table not yet built by InitLogin, throws here, and
			// the catch reports false.
			loginSessions[loginType].Login((loggedInUser, token) => {
				if (loggedInUser != null && token != string.Empty) {
					User = loggedInUser;
					SessionToken = token;
					PlayerPrefs.SetString("TTUserData", JsonMapper.ToJson(loggedInUser));
					PlayerPrefs.SetString("TTSessionToken", token);
					
					if(callback != null) callback(true);
				} else {
					if(callback != null) callback(false);
				}
			});
		} catch (Exception ex) {
			Debug.LogError("TTLoginManager: " + ex.Message);
			if(callback != null) callback(false);
		}
	}

	public static void LinkLogin(TTLoginType loginType, Action<bool> callback = null) {
		try {
			loginSessions[loginType].Login((loggedInUser, token) => {
				if (loggedInUser != null && token != string.Empty) {
					// The merged User is saved rather than loggedInUser, so profile fields the
					// existing user already had survive the link.
					CombineUser (loginType, loggedInUser);
					SessionToken = token;
					PlayerPrefs.SetString("TTUserData", JsonMapper.ToJson(User));
					PlayerPrefs.SetString("TTSessionToken", token);
					
					if(callback != null) callback(true);
				} else {
					if(callback != null) callback(false);
				}
			});
		} catch (Exception ex) {
			Debug.LogError("TTLoginManager: " + ex.Message);
			if(callback != null) callback(false);
		}
	}
		
	public static void Logout(TTLoginType loginType, Action<bool> callback = null) {
		try {
			loginSessions[loginType].Logout((result) => {
				if (result) {
					User = null;
					SessionToken = string.Empty;
					PlayerPrefs.DeleteKey ("TTUserData");
					PlayerPrefs.DeleteKey("TTSessionToken");

					if(callback != null) callback(true);
				} else {
					if(callback != null) callback(false);
				}
			});
		} catch (Exception ex) {
			Debug.LogError("TTLoginManager: " + ex.Message);
			if(callback != null) callback(false);
		}
	}
	
	public static void UnlinkLogin(TTLoginType loginType, Action<bool> callback = null) {
		try {
			loginSessions[loginType].Logout((result) => {
				if (result) {
					// Only this provider's ID and name are cleared; the other identities, the
					// profile fields and the session token stay.
					User.SetSocialNetworkData(loginType, null, null);
					PlayerPrefs.SetString("TTUserData", JsonMapper.ToJson(User));
					
					if(callback != null) callback(true);
				} else {
					if(callback != null) callback(false);
				}
			});
		} catch (Exception ex) {
			Debug.LogError("TTLoginManager: " + ex.Message);
			if(callback != null) callback(false);
		}
	}
	#endregion // Login functions
	
	#region Private Functions - User related
	private static void SetupLoginModules(Action callback = null) {
		// Init login session
		loginSessions = new Dictionary<TTLoginType, ITTSocialLogin>();
		loginSessions.Add(TTLoginType.Facebook, new TTFBLogin());
		
		if (callback != null) {
			loginSessions[TTLoginType.Facebook].LoginReady += callback;
		}
	}
	
	private static void LoadUser() {
		try {
			if (PlayerPrefs.HasKey("TTUserData") && PlayerPrefs.HasKey("TTSessionToken")) {
				TTUser LoadedUser = JsonMapper.ToObject<TTUser>(PlayerPrefs.GetString("TTUserData"));
				bool LoggedIn = true;
				// A saved identity is checked only when its key equals a registered provider's
				// enum name. If any checked identity differs, the whole saved login is rejected:
				// for example, a saved "Facebook" ID of A against a provider reporting B leaves
				// User null.
				foreach(KeyValuePair<string, TTSocialComponent> send in LoadedUser.SocialIdentities) {
					foreach (KeyValuePair<TTLoginType, ITTSocialLogin> current in loginSessions) {
						if(send.Key.Equals(current.Key.ToString()) && !send.Value.UserID.Equals(current.Value.UserID)) LoggedIn = false;
					}
				}
				
				if (LoggedIn) {
					User = LoadedUser;
					SessionToken = PlayerPrefs.GetString ("TTSessionToken");
				} else {
					User = null;
					SessionToken = string.Empty;
				}
			} else {
				User = null;
				SessionToken = string.Empty;
			}
		} catch (Exception ex) {
			Debug.LogError("TTLoginManager: " + ex.Message);
			User = null;
			SessionToken = string.Empty;
		}
	}
	
	/// <summary>
	/// Merges a newly linked provider profile into the current user, or adopts the linked user
	/// outright when there is none.
	/// </summary>
	private static void CombineUser(TTLoginType loginType, TTUser linkedUser) {
		if (User == null) {
			User = new TTUser();
			User = linkedUser;
		} else {
			// Each text field is filled from the linked profile only while it is empty here and
			// non-empty there, so existing values are never overwritten.
			if (User.Name == null || User.Name == string.Empty) {
				if (linkedUser.Name != null && linkedUser.Name != string.Empty) User.Name = linkedUser.Name;
			}
			if (User.Email == null || User.Email == string.Empty) {
				if (linkedUser.Email != null && linkedUser.Email != string.Empty) User.Email = linkedUser.Email;
			}
			if (User.Gender == null || User.Gender == string.Empty) {
				if (linkedUser.Gender != null && linkedUser.Gender != string.Empty) User.Gender = linkedUser.Gender;
			}
			// Birthday uses DateTime.MinValue as its empty marker and is copied even if the linked
			// value is also MinValue.
			if (User.Birthday == DateTime.MinValue) {
				User.Birthday = linkedUser.Birthday;
			}
			if (User.Location == null || User.Location == string.Empty) {
				if (linkedUser.Location != null && linkedUser.Location != string.Empty) User.Location = linkedUser.Location;
			}
			if (User.Locale == null || User.Locale == string.Empty) {
				if (linkedUser.Locale != null && linkedUser.Locale != string.Empty) User.Locale = linkedUser.Locale;
			}
			// The provider's identity entry is always replaced with the linked ID and name,
			// whatever the profile fields did.
			User.SetSocialNetworkData(loginType, linkedUser.GetSocialNetworkData(loginType).UserID, linkedUser.GetSocialNetworkData(loginType).UserName);
		}
	}
	#endregion // Private Functions
}

/// <summary>
/// Request status.
/// </summary>
public sealed class TTRequestStatus
{
	/// <summary>
	/// String values for the states a request can be in.
	/// </summary>
	public const string CREATED = "created";
	public const string ACCEPTED = "accepted";
	public const string DENIED = "denied";
	public const string VIEWED = "viewed";
}

using UnityEngine;
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Generic;
using LitJson;
using System.Linq;

/// <summary>
/// Each request keeps its web request, response and streams in locals of its own worker lambda, so
/// concurrent calls share no request objects.
/// </summary>
public static class TTLeaderboardManager
{
	private static Dictionary<string, int> pictureCache;
	private static Dictionary<string, int> friendCache;

	/// <summary>
	/// Fetches one leaderboard record by id and passes it on only when its status field reads
	/// "active". An inactive board, an unexpected status code and any exception all give the
	/// callback null, so callers can tell them apart only from the log.
	/// </summary>
	public static void RetrieveLeaderboard(string leaderboardId, Action<TTLeaderboard> callback)
	{
		// Null or empty ids are rejected before a thread starts, so this callback runs
		// synchronously on the caller's thread, while every later outcome in this method goes
		// through the dispatcher.
		if (leaderboardId == null || leaderboardId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Leaderboard ID cannot be null");
			if (callback != null) {
				callback(null);
			}
			return;
		}
		// Everything inside runs on the worker thread. The four handles are declared outside the
		// try so the catch can close whichever of them had been opened when the failure happened.
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			StreamReader streamReader = null;
			
			try {
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/leaderboard/" + leaderboardId) as HttpWebRequest;
				webRequest.Method = "GET";
				// The session token is read when the request is built, in a Kinvey-scheme
				// Authorization header with API version 3 pinned, so a login that finishes after
				// this point does not affect a request already under way.
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				// GetResponse throws a WebException for error statuses such as 401 or 404, so
				// those reach the catch block; the bad-status branch below only sees other
				// non-error codes.
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				stream = webResponse.GetResponseStream();
				streamReader = new StreamReader(stream);
				string response = streamReader.ReadToEnd();
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					JsonData responseObject = JsonMapper.ToObject(response);
					// Casting the status entry to string needs the reply to carry a string status;
					// a missing or non-string value raises an exception that the catch turns into
					// null.
					if ((string)responseObject["status"] == "active") {
						TTLeaderboard leaderboard = new TTLeaderboard(response);
						// The leaderboard is captured by the lambda and handed to the dispatcher
						// instead of being given to the callback here on the worker thread.
						TTUnityThreadHelper.Dispatcher.Dispatch(() => {
							Debug.Log("TTLeaderboardManager: Leaderboard retrieved");
							if (callback != null) {
								callback(leaderboard);
							}
							return;
						});
					} else {
						TTUnityThreadHelper.Dispatcher.Dispatch(() => {
							Debug.LogWarning("TTLeaderboardManager: Leaderboard is not active");
							if (callback != null) {
								callback(null);
							}
							return;
						});
					}
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in retrieving leaderboard (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				// The handles are closed only on this path and inside the catch, with no finally
				// block, so any early return added inside the try has to close them itself.
				streamReader.Close();
				stream.Close();
				webResponse.Close();
			} catch (Exception e) {
				if (streamReader != null) {
					streamReader.Close();
				}
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Takes no id: the fixed query asks the leaderboard collection for records with a constant
	/// game id, matchmaking enabled and status active.
	/// </summary>
	public static void RetrieveAllLeaderboards(Action<TTLeaderboard[]> callback)
	{
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			StreamReader streamReader = null;
			
			try {
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/leaderboard?query={\"game._id\":\"kknt\",\"enableMatchmaking\":true,\"status\":\"active\"}") as HttpWebRequest;
				webRequest.Method = "GET";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				stream = webResponse.GetResponseStream();
				streamReader = new StreamReader(stream);
				string response = streamReader.ReadToEnd();
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					// The reply is expected to be a JSON array. Each element is turned back into
					// text with JsonMapper.ToJson because TTLeaderboard is built from a JSON
					// string. An empty array gives an empty, non-null TTLeaderboard array, which
					// RetrieveAllMatches then treats like a failure.
					JsonData responseArray = JsonMapper.ToObject(response);
					List<TTLeaderboard> leaderboards = new List<TTLeaderboard>();
					for (int i = 0; i < responseArray.Count; i++) {
						TTLeaderboard leaderboard = new TTLeaderboard(JsonMapper.ToJson(responseArray[i]));
						leaderboards.Add(leaderboard);
					}
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: All leaderboards retrieved");
						if (callback != null) {
							callback(leaderboards.ToArray());
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in retrieving all leaderboards (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				streamReader.Close();
				stream.Close();
				webResponse.Close();
			} catch (Exception e) {
				if (streamReader != null) {
					streamReader.Close();
				}
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
			return;
		});
	}
	
	/// <summary>
	/// Calls the getGlobalScores custom endpoint for one leaderboard and timeframe and maps each
	/// returned entry to a TTScore. Each TTScore holds a leaderboard carrying only its id, the
	/// resolved user and the integer value.
	/// </summary>
	public static void RetrieveGlobalScores(string leaderboardId, TTLeaderboardTimeframe timeframe, Action<TTScore[]> callback)
	{
		if (leaderboardId == null || leaderboardId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Leaderboard ID cannot be null");
			if (callback != null) {
				callback(null);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			StreamReader streamReader = null;
			
			try {
				// The body is an empty dictionary, so the POST sends just {} and every parameter
				// travels in the query string.
				Dictionary<string, object> requestDictionary = new Dictionary<string, object>();
				byte[] requestBytes = Encoding.UTF8.GetBytes(JsonMapper.ToJson(requestDictionary));
				// The timeframe is sent as the enum member's name in lower case, so renaming an
				// enum member changes what the server receives.
				webRequest = WebRequest.Create("https://baas.kinvey.com/rpc/kid_APP_ID_PLACEHOLDER/custom/getGlobalScores?leaderboardId=" + leaderboardId + "&timeFrame=" + timeframe.ToString().ToLower()) as HttpWebRequest;
				webRequest.Method = "POST";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webRequest.ContentType = "application/json";
				webRequest.ContentLength = requestBytes.Length;
				// The request stream is closed after writing so the body is complete before
				// GetResponse; the same variable is then reused for the response stream.
				stream = webRequest.GetRequestStream();
				stream.Write(requestBytes, 0, requestBytes.Length);
				stream.Close();
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				stream = webResponse.GetResponseStream();
				streamReader = new StreamReader(stream);
				string response = streamReader.ReadToEnd();
				// The raw reply is written to the log on every call, before its status is checked.
				Debug.Log(response);
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					JsonData responseObject = JsonMapper.ToObject(response);
					List<TTScore> scores = new List<TTScore>();
					// The loop count comes from the total field, not from the length of data, so
					// every index below total must exist in data; with total 3, data[0] to data[2]
					// are read. Each user is rebuilt from the resolved _obj document.
					for (int i = 0; i < (int)responseObject["total"]; i++) {
						TTScore score = new TTScore() {
							Leaderboard = new TTLeaderboard() { ObjectID = (string)responseObject["data"][i]["leaderboard"]["_id"] },
							User = new TTFriend(JsonMapper.ToJson(responseObject["data"][i]["user"]["_obj"])),
							Score = (int)responseObject["data"][i]["value"]
						};
						scores.Add(score);
					}
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Global scores retrieved");
						if (callback != null) {
							callback(scores.ToArray());
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in retrieving global scores (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				streamReader.Close();
				stream.Close();
				webResponse.Close();
			} catch (Exception e) {
				if (streamReader != null) {
					streamReader.Close();
				}
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					// This catch logs the stack trace instead of the message used by the other
					// methods.
					Debug.LogError("TTLeaderboardManager: " + e.StackTrace);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Works like RetrieveGlobalScores but posts the friends' ids to the getFriendScores endpoint
	/// and then pads the result so every friend appears. A null friends array is rejected up front;
	/// an empty one is sent as an empty data list.
	/// </summary>
	public static void RetrieveSocialScores(string leaderboardId, TTFriend[] friends, TTLeaderboardTimeframe timeframe, Action<TTScore[]> callback)
	{
		if (leaderboardId == null || leaderboardId == string.Empty || friends == null) {
			Debug.LogError("TTLeaderboardManager: Leaderboard ID or User ID array cannot be null");
			if (callback != null) {
				callback(null);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			StreamReader streamReader = null;
			
			try {
				Dictionary<string, object> requestDictionary = new Dictionary<string, object>();
				// The body takes the form {"data":[id1,id2,...]}, built from each friend's
				// ObjectID in array order.
				requestDictionary.Add("data", friends.Select((x) => { return x.ObjectID; }).ToArray());
				byte[] requestBytes = Encoding.UTF8.GetBytes(JsonMapper.ToJson(requestDictionary));
				webRequest = WebRequest.Create("https://baas.kinvey.com/rpc/kid_APP_ID_PLACEHOLDER/custom/getFriendScores?leaderboardId=" + leaderboardId + "&timeFrame=" + timeframe.ToString().ToLower()) as HttpWebRequest;
				webRequest.Method = "POST";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webRequest.ContentType = "application/json";
				webRequest.ContentLength = requestBytes.Length;
				stream = webRequest.GetRequestStream();
				stream.Write(requestBytes, 0, requestBytes.Length);
				stream.Close();
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				stream = webResponse.GetResponseStream();
				streamReader = new StreamReader(stream);
				string response = streamReader.ReadToEnd();
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					JsonData responseObject = JsonMapper.ToObject(response);
					List<TTScore> scores = new List<TTScore>();
					// Entries are parsed exactly as in RetrieveGlobalScores, again counting by
					// total.
					for (int i = 0; i < (int)responseObject["total"]; i++) {
						TTScore score = new TTScore() {
							Leaderboard = new TTLeaderboard() { ObjectID = (string)responseObject["data"][i]["leaderboard"]["_id"] },
							User = new TTFriend(JsonMapper.ToJson(responseObject["data"][i]["user"]["_obj"])),
							Score = (int)responseObject["data"][i]["value"]
						};
						scores.Add(score);
					}
					// Friends with no score from the server are appended with score 0 and a null
					// leaderboard. For example, with friends f1, f2, f3 and server scores for f3
					// then f1, the result is f3, f1, then f2 at 0. Matching uses TTFriendComparer,
					// and because Except returns distinct elements, a friend listed twice is
					// appended at most once.
					TTFriend[] currentFriends = scores.Select((x) => { return x.User; }).ToArray();
					TTFriend[] remainingFriends = friends.Except(currentFriends, new TTFriendComparer()).ToArray();
					foreach (TTFriend remainingFriend in remainingFriends) {
						scores.Add(new TTScore() {
							User = remainingFriend,
							Leaderboard = null,
							Score = 0
						});
					}
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Social scores retrieved");
						if (callback != null) {
							callback(scores.ToArray());
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in retrieving social scores (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				streamReader.Close();
				stream.Close();
				webResponse.Close();
			} catch (Exception e) {
				if (streamReader != null) {
					streamReader.Close();
				}
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Fetches one matchmaking record with attacker, defender and leaderboard resolved, so each
	/// arrives as an embedded _obj document from which a TTFriend or TTLeaderboard is built.
	/// </summary>
	public static void RetrieveMatch(string matchId, Action<TTMatch> callback)
	{
		if (matchId == null || matchId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Match ID cannot be null");
			if (callback != null) {
				callback(null);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			StreamReader streamReader = null;
			
			try {
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/matchmaking/" + matchId + "?resolve=attacker,defender,leaderboard") as HttpWebRequest;
				webRequest.Method = "GET";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				stream = webResponse.GetResponseStream();
				streamReader = new StreamReader(stream);
				string response = streamReader.ReadToEnd();
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					JsonData responseObject = JsonMapper.ToObject(response);
					// Optional fields fall back when absent: the scores to 0, and params and
					// winner to empty strings. This lets a match still in created status, with no
					// scores yet, parse. The _id, status and the three resolved references are
					// required, and a missing one throws into the catch.
					TTMatch match = new TTMatch() {
						ObjectID = (string)responseObject["_id"],
						Attacker = new TTFriend(JsonMapper.ToJson(responseObject["attacker"]["_obj"])),
						Defender = new TTFriend(JsonMapper.ToJson(responseObject["defender"]["_obj"])),
						Leaderboard = new TTLeaderboard(JsonMapper.ToJson(responseObject["leaderboard"]["_obj"])),
						Status = (string)responseObject["status"],
						AttackerScore = (responseObject.Keys.Contains("attackerScore")) ? (int)responseObject["attackerScore"] : 0,
						DefenderScore = (responseObject.Keys.Contains("defenderScore")) ? (int)responseObject["defenderScore"] : 0,
						ExtraParams = (responseObject.Keys.Contains("params")) ? (string)responseObject["params"] : string.Empty,
						Winner = (responseObject.Keys.Contains("winner")) ? (string)responseObject["winner"] : string.Empty
					};
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Match retrieved");
						if (callback != null) {
							callback(match);
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in retrieving match (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				streamReader.Close();
				stream.Close();
				webResponse.Close();
			} catch (Exception e) {
				if (streamReader != null) {
					streamReader.Close();
				}
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Lists the current user's matches on one leaderboard, as attacker or defender, limited to
	/// created, pending and ended statuses and sorted descending on _kmd.lmt. The list then passes
	/// through CleanMatches before it is delivered.
	/// </summary>
	public static void RetrieveMatches(string leaderboardId, Action<TTMatch[]> callback)
	{
		if (leaderboardId == null || leaderboardId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Leaderboard ID cannot be null");
			if (callback != null) {
				callback(null);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			StreamReader streamReader = null;
			
			try {
				// Both ids go through JsonMapper.ToJson so they appear as quoted JSON strings
				// inside the query. The sort matters because CleanMatches keeps the first match of
				// each pairing, so the order of this list decides which duplicate survives.
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/matchmaking?query={\"leaderboard._id\":" + JsonMapper.ToJson(leaderboardId) + ",\"$or\":[{\"attacker._id\":" + JsonMapper.ToJson(TTLoginManager.User.ObjectID) + "},{\"defender._id\":" + JsonMapper.ToJson(TTLoginManager.User.ObjectID) + "}],\"status\":{\"$in\":[\"created\",\"pending\",\"ended\"]}}&sort={\"_kmd.lmt\":-1}&resolve=leaderboard,attacker,defender") as HttpWebRequest;
				webRequest.Method = "GET";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				stream = webResponse.GetResponseStream();
				streamReader = new StreamReader(stream);
				string response = streamReader.ReadToEnd();
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					JsonData responseArray = JsonMapper.ToObject(response);
					List<TTMatch> matches = new List<TTMatch>();
					// Each element needs its attacker, defender and leaderboard resolved to _obj
					// documents, which the resolve parameter in the query requests.
					for (int i = 0; i < responseArray.Count; i++) {
						TTMatch match = new TTMatch() {
							ObjectID = (string)responseArray[i]["_id"],
							Attacker = new TTFriend(JsonMapper.ToJson(responseArray[i]["attacker"]["_obj"])),
							Defender = new TTFriend(JsonMapper.ToJson(responseArray[i]["defender"]["_obj"])),
							Leaderboard = new TTLeaderboard(JsonMapper.ToJson(responseArray[i]["leaderboard"]["_obj"])),
							Status = (string)responseArray[i]["status"],
							AttackerScore = (responseArray[i].Keys.Contains("attackerScore")) ? (int)responseArray[i]["attackerScore"] : 0,
							DefenderScore = (responseArray[i].Keys.Contains("defenderScore")) ? (int)responseArray[i]["defenderScore"] : 0,
							ExtraParams = (responseArray[i].Keys.Contains("params")) ? (string)responseArray[i]["params"] : string.Empty,
							Winner = (responseArray[i].Keys.Contains("winner")) ? (string)responseArray[i]["winner"] : string.Empty
						};
						matches.Add(match);
					}
					// CleanMatches runs here on the worker thread, so its DELETE request also
					// blocks this thread. This lambda dispatches again, so the user callback goes
					// through the dispatcher whether CleanMatches answered directly or through its
					// own dispatch. A failed cleanup reaches the user as null.
					CleanMatches(matches, (cleanedMatches) => {
						TTUnityThreadHelper.Dispatcher.Dispatch(() => {
							Debug.Log("TTLeaderboardManager: Matches retrieved");
							if (callback != null) {
								callback(cleanedMatches);
							}
							return;
						});
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in retrieving matches (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				streamReader.Close();
				stream.Close();
				webResponse.Close();
			} catch (Exception e) {
				if (streamReader != null) {
					streamReader.Close();
				}
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Chains two requests: all active matchmaking leaderboards first, then the user's
	/// notifications across their ids. An empty result at either step is reported as null, the same
	/// as a failure, so callers never receive an empty array.
	/// </summary>
	public static void RetrieveAllMatches(Action<TTMatch[]> callback)
	{
		RetrieveAllLeaderboards((leaderboards) => {
			if (leaderboards == null || leaderboards.Length == 0) {
				callback(null);
				return;
			}
			// Only each leaderboard's ObjectID is kept, to fill the $in filter of the next query.
			List<string> leaderboardIds = new List<string>(leaderboards.Length);
			foreach (TTLeaderboard leaderboard in leaderboards) {
				leaderboardIds.Add(leaderboard.ObjectID);
			}
			RetrieveAllNotifications(leaderboardIds.ToArray(), (matches) => {
				if (matches == null || matches.Length == 0) {
					callback(null);
					return;
				}
				callback(matches);
				return;
			});
			return;
		});
	}

	/// <summary>
	/// Uses the same query shape as RetrieveMatches but matches leaderboard._id against a list with
	/// $in, and filters the result through CleanNotifications. Only a null array is rejected; an
	/// empty array is sent as an empty $in list.
	/// </summary>
	public static void RetrieveAllNotifications(string[] leaderboardIds, Action<TTMatch[]> callback)
	{
		if (leaderboardIds == null) {
			Debug.LogError("TTLeaderboardManager: Leaderboard ID array must be initalized first");
			if (callback != null) {
				callback(null);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			StreamReader streamReader = null;
			
			try {
				// JsonMapper.ToJson of the string array gives a JSON array literal such as
				// ["a","b"], which becomes the $in operand.
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/matchmaking?query={\"leaderboard._id\":{\"$in\":" + JsonMapper.ToJson(leaderboardIds) + "},\"$or\":[{\"attacker._id\":" + JsonMapper.ToJson(TTLoginManager.User.ObjectID) + "},{\"defender._id\":" + JsonMapper.ToJson(TTLoginManager.User.ObjectID) + "}],\"status\":{\"$in\":[\"created\",\"pending\",\"ended\"]}}&sort={\"_kmd.lmt\":-1}&resolve=leaderboard,attacker,defender") as HttpWebRequest;
				webRequest.Method = "GET";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				stream = webResponse.GetResponseStream();
				streamReader = new StreamReader(stream);
				string response = streamReader.ReadToEnd();
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					JsonData responseArray = JsonMapper.ToObject(response);
					List<TTMatch> matches = new List<TTMatch>();
					for (int i = 0; i < responseArray.Count; i++) {
						TTMatch match = new TTMatch() {
							ObjectID = (string)responseArray[i]["_id"],
							Attacker = new TTFriend(JsonMapper.ToJson(responseArray[i]["attacker"]["_obj"])),
							Defender = new TTFriend(JsonMapper.ToJson(responseArray[i]["defender"]["_obj"])),
							Leaderboard = new TTLeaderboard(JsonMapper.ToJson(responseArray[i]["leaderboard"]["_obj"])),
							Status = (string)responseArray[i]["status"],
							AttackerScore = (responseArray[i].Keys.Contains("attackerScore")) ? (int)responseArray[i]["attackerScore"] : 0,
							DefenderScore = (responseArray[i].Keys.Contains("defenderScore")) ? (int)responseArray[i]["defenderScore"] : 0,
							ExtraParams = (responseArray[i].Keys.Contains("params")) ? (string)responseArray[i]["params"] : string.Empty,
							Winner = (responseArray[i].Keys.Contains("winner")) ? (string)responseArray[i]["winner"] : string.Empty
						};
						matches.Add(match);
					}
					// CleanNotifications runs on this worker thread inside the same try, so an
					// exception thrown by its filtering reaches the catch below and the callback
					// gets null.
					CleanNotifications(matches, (cleanedMatches) => {
						TTUnityThreadHelper.Dispatcher.Dispatch(() => {
							Debug.Log("TTLeaderboardManager: All matches retrieved");
							if (callback != null) {
								callback(cleanedMatches);
							}
							return;
						});
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in retrieving notifications (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				streamReader.Close();
				stream.Close();
				webResponse.Close();
			} catch (Exception e) {
				if (streamReader != null) {
					streamReader.Close();
				}
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Creates a matchmaking record in created status that links attacker, defender and leaderboard
	/// by reference, then returns a TTMatch built from the ids in the reply. All three ids must be
	/// non-empty; extraParams may be null.
	/// </summary>
	public static void CreateMatch(string attackerId, string defenderId, string leaderboardId, string extraParams, Action<TTMatch> callback)
	{
		if (leaderboardId == null || leaderboardId == string.Empty || defenderId == null || defenderId == string.Empty || attackerId == null || attackerId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Leaderboard ID, Defender ID, or Attacker ID cannot be null");
			if (callback != null) {
				callback(null);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			StreamReader streamReader = null;
			
			try {
				// Each reference names the target collection, the entity id and the _type
				// KinveyRef. These are the references that the resolve parameter in RetrieveMatch
				// and RetrieveMatches expands into _obj documents.
				Dictionary<string, object> attacker = new Dictionary<string, object>(3);
				attacker.Add("_collection", "user");
				attacker.Add("_id", attackerId);
				attacker.Add("_type", "KinveyRef");
				Dictionary<string, object> defender = new Dictionary<string, object>(3);
				defender.Add("_collection", "user");
				defender.Add("_id", defenderId);
				defender.Add("_type", "KinveyRef");
				Dictionary<string, object> leaderboard = new Dictionary<string, object>(3);
				leaderboard.Add("_collection", "leaderboard");
				leaderboard.Add("_id", leaderboardId);
				leaderboard.Add("_type", "KinveyRef");
				// The capacity 3 is only an initial size and grows as five entries are added. A
				// null extraParams is written as JSON null under params.
				Dictionary<string, object> requestDictionary = new Dictionary<string, object>(3);
				requestDictionary.Add("attacker", attacker);
				requestDictionary.Add("defender", defender);
				requestDictionary.Add("leaderboard", leaderboard);
				requestDictionary.Add("status", "created");
				requestDictionary.Add("params", extraParams);
				byte[] requestBytes = Encoding.UTF8.GetBytes(JsonMapper.ToJson(requestDictionary));
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/matchmaking") as HttpWebRequest;
				webRequest.Method = "POST";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webRequest.ContentType = "application/json";
				webRequest.ContentLength = requestBytes.Length;
				stream = webRequest.GetRequestStream();
				stream.Write(requestBytes, 0, requestBytes.Length);
				stream.Close();
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				stream = webResponse.GetResponseStream();
				streamReader = new StreamReader(stream);
				string response = streamReader.ReadToEnd();
				// Only 201 Created counts as success here; any other non-error status, 200
				// included, is reported as a failure.
				if (webResponse.StatusCode == HttpStatusCode.Created) {
					JsonData responseObject = JsonMapper.ToObject(response);
					// The returned match holds only ids for attacker, defender and leaderboard,
					// not their details, and has no scores, so RetrieveMatch is needed for the
					// full record. Status is set locally to created instead of being read from the
					// reply.
					TTMatch match = new TTMatch() {
						ObjectID = (string)responseObject["_id"],
						Attacker = new TTFriend() { ObjectID = (string)responseObject["attacker"]["_id"] },
						Defender = new TTFriend() { ObjectID = (string)responseObject["defender"]["_id"] },
						Leaderboard = new TTLeaderboard() { ObjectID = (string)responseObject["leaderboard"]["_id"] },
						Status = "created",
						ExtraParams = (extraParams != null) ? extraParams : string.Empty
					};
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Match created");
						if (callback != null) {
							callback(match);
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in creating match (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				streamReader.Close();
				stream.Close();
				webResponse.Close();
			} catch (Exception e) {
				if (streamReader != null) {
					streamReader.Close();
				}
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Sets a match's status to cancelled with a PUT whose body holds only that field. The reply
	/// body is never read, only its status code, and true means 200 OK. Cancelled matches fall
	/// outside the status filter of RetrieveMatches and RetrieveAllNotifications.
	/// </summary>
	public static void CancelMatch(string matchId, Action<bool> callback)
	{
		if (matchId == null || matchId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Match ID cannot be null");
			if (callback != null) {
				callback(false);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			// No reader is needed because the response body is ignored; stream serves only for the
			// request body.
			Stream stream = null;
			
			try {
				Dictionary<string, object> requestDictionary = new Dictionary<string, object>(1);
				requestDictionary.Add("status", "cancelled");
				byte[] requestBytes = Encoding.UTF8.GetBytes(JsonMapper.ToJson(requestDictionary));
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/matchmaking/" + matchId) as HttpWebRequest;
				webRequest.Method = "PUT";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webRequest.ContentType = "application/json";
				webRequest.ContentLength = requestBytes.Length;
				stream = webRequest.GetRequestStream();
				stream.Write(requestBytes, 0, requestBytes.Length);
				stream.Close();
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Match cancelled successfully");
						if (callback != null) {
							callback(true);
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in cancelling match (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(false);
						}
						return;
					});
				}
				webResponse.Close();
			} catch (Exception e) {
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(false);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Sends the same request as CancelMatch but with status viewed, which likewise takes the match
	/// out of the created, pending and ended lists those queries fetch.
	/// </summary>
	public static void DismissMatch(string matchId, Action<bool> callback)
	{
		if (matchId == null || matchId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Match ID cannot be null");
			if (callback != null) {
				callback(false);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			
			try {
				Dictionary<string, object> requestDictionary = new Dictionary<string, object>(1);
				requestDictionary.Add("status", "viewed");
				byte[] requestBytes = Encoding.UTF8.GetBytes(JsonMapper.ToJson(requestDictionary));
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/matchmaking/" + matchId) as HttpWebRequest;
				webRequest.Method = "PUT";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webRequest.ContentType = "application/json";
				webRequest.ContentLength = requestBytes.Length;
				stream = webRequest.GetRequestStream();
				stream.Write(requestBytes, 0, requestBytes.Length);
				stream.Close();
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Match dismissed successfully");
						if (callback != null) {
							callback(true);
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in dismissing match (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(false);
						}
						return;
					});
				}
				webResponse.Close();
			} catch (Exception e) {
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(false);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Posts a new score record for the logged-in user, linking the leaderboard and the user by
	/// reference next to the integer value. Either 200 or 201 counts as success.
	/// </summary>
	public static void SubmitScore(string leaderboardId, int score, Action<bool> callback)
	{
		if (leaderboardId == null || leaderboardId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Leaderboard ID cannot be null");
			if (callback != null) {
				callback(false);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			
			try {
				Dictionary<string, object> leaderboard = new Dictionary<string, object>(3);
				leaderboard.Add("_collection", "leaderboard");
				leaderboard.Add("_id", leaderboardId);
				leaderboard.Add("_type", "KinveyRef");
				Dictionary<string, object> user = new Dictionary<string, object>(3);
				user.Add("_collection", "user");
				// TTLoginManager.User must be set; if it is null, the exception is caught and the
				// callback gets false.
				user.Add("_id", TTLoginManager.User.ObjectID);
				user.Add("_type", "KinveyRef");
				Dictionary<string, object> requestDictionary = new Dictionary<string, object>(3);
				requestDictionary.Add("leaderboard", leaderboard);
				requestDictionary.Add("user", user);
				requestDictionary.Add("value", score);
				byte[] requestBytes = Encoding.UTF8.GetBytes(JsonMapper.ToJson(requestDictionary));
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/score") as HttpWebRequest;
				webRequest.Method = "POST";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webRequest.ContentType = "application/json";
				webRequest.ContentLength = requestBytes.Length;
				// Timeout is in milliseconds, so the request gives up after 15 seconds, and the
				// resulting WebException is reported as false.
				webRequest.Timeout = 15000;
				stream = webRequest.GetRequestStream();
				stream.Write(requestBytes, 0, requestBytes.Length);
				stream.Close();
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				if (webResponse.StatusCode == HttpStatusCode.OK || webResponse.StatusCode == HttpStatusCode.Created) {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Score submitted");
						if (callback != null) {
							callback(true);
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in submitting score (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(false);
						}
						return;
					});
				}
				webResponse.Close();
			} catch (Exception e) {
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(false);
					}
					return;
				});
			}
			return;
		});
	}

	/// <summary>
	/// Advances a match by writing one side's score. Type "attacker" writes attackerScore and moves
	/// the match to pending. Type "defender" writes defenderScore and the winner and moves it to
	/// ended, so the attacker submits first in the usual created, pending, ended order. The method
	/// does not check the match's current status.
	/// </summary>
	public static void SubmitMatchScore(string matchId, string type, int score, string winner, Action<bool> callback)
	{
		if (matchId == null || matchId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Match ID cannot be null");
			if (callback != null) {
				callback(false);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread(() => {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			Stream stream = null;
			
			try {
				Dictionary<string, object> requestDictionary = new Dictionary<string, object>();
				// Type and winner are checked on the worker thread before any request is built, so
				// even a rejected call starts a thread.
				if (type == "attacker") {
					requestDictionary.Add("attackerScore", score);
					requestDictionary.Add("status", "pending");
				} else if (type == "defender") {
					// The winner string is sent as given; it is not compared with the attacker or
					// defender ids.
					if (winner != null && winner != string.Empty) {
						requestDictionary.Add("defenderScore", score);
						requestDictionary.Add("winner", winner);
						requestDictionary.Add("status", "ended");
					} else {
						Debug.LogError("TTLeaderboardManager: Winner field is empty");
						if (callback != null) {
							callback(false);
						}
						return;
					}
				} else {
					Debug.LogError("TTLeaderboardManager: Unknown participant type");
					if (callback != null) {
						callback(false);
					}
					return;
				}
				byte[] requestBytes = Encoding.UTF8.GetBytes(JsonMapper.ToJson(requestDictionary));
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/matchmaking/" + matchId) as HttpWebRequest;
				webRequest.Method = "PUT";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webRequest.ContentType = "application/json";
				webRequest.ContentLength = requestBytes.Length;
				// The same 15-second limit as SubmitScore applies, but only 200 OK counts as
				// success here.
				webRequest.Timeout = 15000;
				stream = webRequest.GetRequestStream();
				stream.Write(requestBytes, 0, requestBytes.Length);
				stream.Close();
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Match score submitted");
						if (callback != null) {
							callback(true);
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Bad status code in submitting match score (" + webResponse.StatusCode + ")");
						if (callback != null) {
							callback(false);
						}
						return;
					});
				}
				webResponse.Close();
			} catch (Exception e) {
				if (stream != null) {
					stream.Close();
				}
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(false);
					}
					return;
				});
			}
		});
	}

	/// <summary>
	/// Removes self-matches and duplicate pairings from the list, deletes the removed records on
	/// the server in one request, and returns the rest. It runs synchronously on the calling
	/// thread, here a worker, and changes the list passed in.
	/// </summary>
	private static void CleanMatches(List<TTMatch> matches, Action<TTMatch[]> callback)
	{
		// toBeDeleted collects match ids. This first pass marks matches in which a user plays
		// against themselves.
		List<string> toBeDeleted = new List<string>();
		for (int i = 0; i < matches.Count; i++) {
			if (matches[i].Attacker.ObjectID == matches[i].Defender.ObjectID) {
				toBeDeleted.Add(matches[i].ObjectID);
			}
		}
		// Removing self-matches before the pair pass keeps them out of the comparisons.
		matches.RemoveAll((match) => {
			return toBeDeleted.Contains(match.ObjectID);
		});
		// Each unmarked match i marks every other unmarked match j with the same two players, in
		// the same roles or swapped, so only the first match of a pairing in list order stays. For
		// example, with A (u1 vs u2), B (u2 vs u1) and C (u1 vs u2), i = A marks B as swapped and
		// C as identical; B and C are then skipped as already marked, leaving [A].
		for (int i = 0; i < matches.Count; i++) {
			for (int j = 0; j < matches.Count; j++) {
				// The ObjectID comparison stops a match from being compared with itself, and the
				// toBeDeleted checks stop a match already marked from marking others.
				if (matches[i].ObjectID != matches[j].ObjectID && !toBeDeleted.Contains(matches[i].ObjectID) && !toBeDeleted.Contains(matches[j].ObjectID)) {
					if (matches[i].Attacker.ObjectID == matches[j].Defender.ObjectID && matches[i].Defender.ObjectID == matches[j].Attacker.ObjectID) {
						toBeDeleted.Add(matches[j].ObjectID);
					} else if (matches[i].Attacker.ObjectID == matches[j].Attacker.ObjectID && matches[i].Defender.ObjectID == matches[j].Defender.ObjectID) {
						toBeDeleted.Add(matches[j].ObjectID);
					}
				}
			}
		}
		// Marked ids are removed in one pass after the loops so the indexes stay valid while
		// comparing.
		matches.RemoveAll((match) => {
			return toBeDeleted.Contains(match.ObjectID);
		});
		// Only the marked ids are deleted, through a single DELETE whose query matches _id against
		// the whole list. If that request fails or returns a non-OK code, the callback gets null,
		// so the caller loses the fetched list along with the cleanup.
		if (toBeDeleted.Count > 0) {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			try {
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/matchmaking?query={\"_id\":{\"$in\":" + JsonMapper.ToJson(toBeDeleted) + "}}") as HttpWebRequest;
				webRequest.Method = "DELETE";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Match cleaned");
						if (callback != null) {
							callback(matches.ToArray());
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Wrong code when cleaning matches");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				webResponse.Close();
			} catch (Exception e) {
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
		} else {
			// With nothing to delete, the callback runs immediately on the current thread without
			// the dispatcher; RetrieveMatches dispatches inside its callback, which covers both
			// paths.
			if (callback != null) {
				callback(matches.ToArray());
			}
		}
	}

	/// <summary>
	/// Shares a message to the given Facebook id through TTFBSocial.Share with a fixed title, store
	/// link and image link, then passes its boolean result straight to the callback. No HTTP
	/// request or worker thread is created here, so the thread the callback runs on is decided by
	/// TTFBSocial.
	/// </summary>
	public static void PostMatchMessage(string message, string facebookId, Action<bool> callback)
	{
		if (message == null || message == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Message cannot be empty");
			if (callback != null) {
				callback(false);
			}
			return;
		}
		if (facebookId == null || facebookId == string.Empty) {
			Debug.LogError("TTLeaderboardManager: Facebook ID must be a number");
			if (callback != null) {
				callback(false);
			}
			return;
		}
		TTFBSocial.Share(facebookId, "Kokoro No Tomo", "https://play.google.com/store/apps/details?id=com.example.knt", "http://studio.example/knt/knt-logo.png", message, (result) => {
			if (!result) {
				Debug.LogError("TTLeaderboardManager: Facebook post not sent");
			}
			if (callback != null) {
				callback(result);
			}
			return;	
		});
	}

	/// <summary>
	/// Does everything CleanMatches does, then keeps only the matches that fit the current user's
	/// role: as attacker, those created or ended; as defender, those pending. Matches dropped by
	/// this role filter are not deleted on the server; only self-matches and duplicate pairings
	/// are.
	/// </summary>
	private static void CleanNotifications(List<TTMatch> matches, Action<TTMatch[]> callback)
	{
		List<string> toBeDeleted = new List<string>();
		for (int i = 0; i < matches.Count; i++) {
			if (matches[i].Attacker.ObjectID == matches[i].Defender.ObjectID) {
				toBeDeleted.Add(matches[i].ObjectID);
			}
		}
		matches.RemoveAll((match) => {
			return toBeDeleted.Contains(match.ObjectID);
		});
		for (int i = 0; i < matches.Count; i++) {
			for (int j = 0; j < matches.Count; j++) {
				if (matches[i].ObjectID != matches[j].ObjectID && !toBeDeleted.Contains(matches[i].ObjectID) && !toBeDeleted.Contains(matches[j].ObjectID)) {
					if (matches[i].Attacker.ObjectID == matches[j].Defender.ObjectID && matches[i].Defender.ObjectID == matches[j].Attacker.ObjectID) {
						toBeDeleted.Add(matches[j].ObjectID);
					} else if (matches[i].Attacker.ObjectID == matches[j].Attacker.ObjectID && matches[i].Defender.ObjectID == matches[j].Defender.ObjectID) {
						toBeDeleted.Add(matches[j].ObjectID);
					}
				}
			}
		}
		matches.RemoveAll((match) => {
			return toBeDeleted.Contains(match.ObjectID);
		});
		// FindAll builds a new list and assigns it to the parameter. The callbacks below capture
		// this variable, so they send the filtered list. For example, a pending match where the
		// user is attacker, or a created one where the user is defender, is dropped.
		matches = matches.FindAll((match) => {
			// TTLoginManager.User is read outside any try in this method, so a null user throws
			// back into the caller's catch.
			if (match.Attacker.ObjectID == TTLoginManager.User.ObjectID) {
				switch (match.Status) {
				case "created":
				case "ended":
					return true;
				}
			}
			if (match.Defender.ObjectID == TTLoginManager.User.ObjectID && match.Status == "pending") {
				return true;
			}
			return false;
		});
		// The DELETE covers only toBeDeleted, not the matches dropped by the role filter. A
		// failure returns null for the whole list, as in CleanMatches.
		if (toBeDeleted.Count > 0) {
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			try {
				webRequest = WebRequest.Create("https://baas.kinvey.com/appdata/kid_APP_ID_PLACEHOLDER/matchmaking?query={\"_id\":{\"$in\":" + JsonMapper.ToJson(toBeDeleted) + "}}") as HttpWebRequest;
				webRequest.Method = "DELETE";
				webRequest.Headers["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				webRequest.Headers["X-Kinvey-API-Version"] = "3";
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				if (webResponse.StatusCode == HttpStatusCode.OK) {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.Log("TTLeaderboardManager: Notifications cleaned");
						if (callback != null) {
							callback(matches.ToArray());
						}
						return;
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch(() => {
						Debug.LogError("TTLeaderboardManager: Wrong code when cleaning notifications");
						if (callback != null) {
							callback(null);
						}
						return;
					});
				}
				webResponse.Close();
			} catch (Exception e) {
				if (webResponse != null) {
					webResponse.Close();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch(() => {
					Debug.LogError("TTLeaderboardManager: " + e.Message);
					if (callback != null) {
						callback(null);
					}
					return;
				});
			}
		} else {
			// When nothing was marked, the filtered list goes to the callback at once without the
			// dispatcher; RetrieveAllNotifications dispatches inside its callback.
			if (callback != null) {
				callback(matches.ToArray());
			}
		}
	}
}

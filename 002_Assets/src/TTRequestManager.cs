/*
 * Calls the backend's REST appdata collections to read inventory items and to create, fetch and
 * update item requests between users. Methods that take IDs check them first and report failure at
 * once on the caller's thread. Otherwise each method runs one blocking HttpWebRequest on a thread
 * from TTUnityThreadHelper.CreateThread and hands its result to TTUnityThreadHelper.Dispatcher.
 * Every call reads TTLoginManager.SessionToken at send time. A request's status is set to
 * "created" by CreateRequest, then to "accepted", "denied" or "viewed" by the PUT methods.
 * RetrieveRequests passes what it fetches through CleanRequests, which deletes self-addressed and
 * duplicate requests on the server before the rest are returned.
 */
using UnityEngine;
using System.Net;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public static class TTRequestManager
{
	/// <summary>
	/// Fetches one inventory record by ID and returns it only if its status field is "active". An
	/// inactive item, a non-OK status or any exception each give null. A null or empty ID gives
	/// null immediately on the caller's thread, and no thread is started.
	/// </summary>
	public static void RetrieveItem (string itemId, System.Action<TTInventory> callback)
	{
		if (itemId == null || itemId == string.Empty) {
			Debug.LogError ("TTRequestManager: Item ID cannot be null");
			if (callback != null) {
				callback (null);
			}
			return;
		}
		// The HTTP call blocks, so it runs off the calling thread. Every outcome inside is handed
		// to the Dispatcher rather than calling callback directly.
		TTUnityThreadHelper.CreateThread (() => {
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream dataStream = null;
			StreamReader reader = null;
			try {
				request = WebRequest.Create ("https://baas.kinvey.com/appdata/kid_YOUR_APP_KEY/inventory/" + itemId) as HttpWebRequest;
				request.Method = "GET";
				request.Headers ["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				request.Headers ["X-Kinvey-API-Version"] = "3";
				// HttpWebRequest.GetResponse throws WebException for HTTP error statuses, so such
				// failures normally reach the catch block rather than the else branch below.
				response = request.GetResponse () as HttpWebResponse;
				dataStream = response.GetResponseStream ();
				reader = new StreamReader (dataStream);
				string responseStr = reader.ReadToEnd ();
				if (response.StatusCode == HttpStatusCode.OK) {
					JsonData data = JsonMapper.ToObject (responseStr);
					if (((string)data ["status"]) == "active") {
						// TTInventory is built from the raw response text, not from the parsed
						// data object.
						TTInventory item = new TTInventory (responseStr);
						TTUnityThreadHelper.Dispatcher.Dispatch (() => {
							Debug.Log ("TTRequestManager: Item retrieved");
							if (callback != null) {
								callback (item);
							}
						});
					} else {
						TTUnityThreadHelper.Dispatcher.Dispatch (() => {
							Debug.LogWarning ("TTRequestManager: Item is not active");
							if (callback != null) {
								callback (null);
							}
						});
					}
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.LogError ("TTRequestManager: Bad status code in retrieving leaderboard (" + response.StatusCode + ")");
						if (callback != null) {
							callback (null);
						}
					});
				}
				// These closes run only on the normal path. The catch block closes whichever of
				// the three objects were opened before the exception.
				reader.Close ();
				dataStream.Close ();
				response.Close ();
			} catch (System.Exception ex) {
				if (reader != null) {
					reader.Close ();
				}
				if (dataStream != null) {
					dataStream.Close ();
				}
				if (response != null) {
					response.Close ();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch (() => {
					Debug.LogError ("TTRequestManager: " + ex.Message);
					if (callback != null) {
						callback (null);
					}
				});
			}
		});
	}

	/// <summary>
	/// Fetches every inventory record whose game._id matches the ID in the query and keeps the
	/// active ones. If none are active the callback gets null rather than an empty array, so
	/// callers only need to test for null.
	/// </summary>
	public static void RetrieveAllItems (System.Action<TTInventory[]> callback)
	{
		TTUnityThreadHelper.CreateThread (() => {
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream dataStream = null;
			StreamReader reader = null;
			try {
				request = WebRequest.Create ("https://baas.kinvey.com/appdata/kid_YOUR_APP_KEY/inventory?query={\"game._id\":\"YOUR_GAME_ID\"}") as HttpWebRequest;
				request.Method = "GET";
				request.Headers ["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				request.Headers ["X-Kinvey-API-Version"] = "3";
				response = request.GetResponse () as HttpWebResponse;
				dataStream = response.GetResponseStream ();
				reader = new StreamReader (dataStream);
				string responseStr = reader.ReadToEnd ();
				if (response.StatusCode == HttpStatusCode.OK) {
					JsonData data = JsonMapper.ToObject (responseStr);
					List<TTInventory> itemsList = new List<TTInventory> ();
					// The response is a JSON array. Each active element is serialised back with
					// ToJson, so TTInventory receives the same JSON form it gets in RetrieveItem.
					for (int i=0; i<data.Count; i++) {
						if (((string)data [i] ["status"]) == "active") {
							itemsList.Add (new TTInventory (data [i].ToJson ()));
						}
					}
					if (itemsList.Count < 1) {
						TTUnityThreadHelper.Dispatcher.Dispatch (() => {
							Debug.LogWarning ("TTRequestManager: No item found");
							if (callback != null) {
								callback (null);
							}
						});
					} else {
						TTUnityThreadHelper.Dispatcher.Dispatch (() => {
							Debug.Log ("TTRequestManager: All items retrieved");
							if (callback != null) {
								callback (itemsList.ToArray ());
							}
						});
					}
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.LogError ("TTRequestManager: Bad status code in retrieving leaderboard (" + response.StatusCode + ")");
						if (callback != null) {
							callback (null);
						}
					});
				}
				reader.Close ();
				dataStream.Close ();
				response.Close ();
			} catch (System.Exception ex) {
				if (reader != null) {
					reader.Close ();
				}
				if (dataStream != null) {
					dataStream.Close ();
				}
				if (response != null) {
					response.Close ();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch (() => {
					Debug.LogError ("TTRequestManager: " + ex.Message);
					if (callback != null) {
						callback (null);
					}
				});
			}
		});
	}

	/// <summary>
	/// Fetches the current user's pending requests for the given item IDs, with item, sender and
	/// giver resolved, then cleans them. A null array fails at once; an empty array is still sent
	/// in the query.
	/// </summary>
	public static void RetrieveRequests (string[] itemIDs, System.Action<TTRequest[]> callback)
	{
		if (itemIDs == null) {
			Debug.LogError ("TTRequestManager: Item IDs cannot be null");
			if (callback != null) {
				callback (null);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread (() => {
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream dataStream = null;
			StreamReader reader = null;
			try {
				// The query matches requests where the user is the giver and the status is
				// "created", or the user is the sender and the status is "accepted". It asks for
				// the most recently modified first. The resolve parameter makes each reference
				// carry its full entity under _obj, which the loop below reads. If
				// TTLoginManager.User is null, building this URL throws, and the catch turns that
				// into a null callback.
				request = WebRequest.Create ("https://baas.kinvey.com/appdata/kid_YOUR_APP_KEY/request?query={\"item._id\":{\"$in\":" + JsonMapper.ToJson (itemIDs) + "},\"$or\":[{\"giver._id\":\"" + TTLoginManager.User.ObjectID + "\",\"status\":\"created\"},{\"sender._id\":\"" + TTLoginManager.User.ObjectID + "\",\"status\":\"accepted\"}]}&sort={\"_kmd.lmt\":-1}&resolve=item,sender,giver") as HttpWebRequest;
				request.Method = "GET";
				request.Headers ["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				request.Headers ["X-Kinvey-API-Version"] = "3";
				response = request.GetResponse () as HttpWebResponse;
				dataStream = response.GetResponseStream ();
				reader = new StreamReader (dataStream);
				string responseStr = reader.ReadToEnd ();
				if (response.StatusCode == HttpStatusCode.OK) {
					JsonData data = JsonMapper.ToObject (responseStr);
					List<TTRequest> requestsList = new List<TTRequest> ();
					for (int i=0; i<data.Count; i++) {
						requestsList.Add (new TTRequest () {
							ObjectID = (string)data [i] ["_id"],
							Quantity = (int)data [i] ["quantity"],
							Status = (string)data [i] ["status"],
							ExtraParams = (string)data [i] ["params"],
							Item = new TTInventory (data [i] ["item"] ["_obj"].ToJson ()),
							Sender = new TTFriend (data [i] ["sender"] ["_obj"].ToJson ()),
							Giver = new TTFriend (data [i] ["giver"] ["_obj"].ToJson ())
						});
					}
					// CleanRequests runs on this worker thread and may block on a DELETE. Its
					// callback fires either on this thread or through the Dispatcher, so the
					// result is dispatched again here before it reaches the caller. If the cleanup
					// fails, the caller gets null even though requests were found.
					CleanRequests (requestsList, (TTRequest[] cleanedRequests) => {
						TTUnityThreadHelper.Dispatcher.Dispatch (() => {
							Debug.Log ("TTRequestManager: " + (cleanedRequests != null ? cleanedRequests.Length : 0) + " Requests retrieved");
							if (callback != null) {
								callback (cleanedRequests);
							}
						});
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.LogError ("TTRequestManager: Bad status code in retrieving leaderboard (" + response.StatusCode + ")");
						if (callback != null) {
							callback (null);
						}
					});
				}
				reader.Close ();
				dataStream.Close ();
				response.Close ();
			} catch (System.Exception ex) {
				if (reader != null) {
					reader.Close ();
				}
				if (dataStream != null) {
					dataStream.Close ();
				}
				if (response != null) {
					response.Close ();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch (() => {
					Debug.LogError ("TTRequestManager: " + ex.Message);
					if (callback != null) {
						callback (null);
					}
				});
			}
		});
	}

	/// <summary>
	/// Chains RetrieveAllItems into RetrieveRequests, using the ObjectID of every active item in
	/// this game. A failed item fetch or no active items gives null, and no second request is made.
	/// callback is called here without a check, so it must not be null.
	/// </summary>
	public static void RetrieveAllRequests (System.Action<TTRequest[]> callback)
	{
		RetrieveAllItems ((TTInventory[] items) => {
			if (items != null && items.Length > 0) {
				RetrieveRequests (items.Select (x => x.ObjectID).ToArray (), (TTRequest[] requests) => {
					callback (requests);
				});
			} else {
				callback (null);
			}
		});
	}

	/// <summary>
	/// Posts a new request with status "created" and empty params, linking item, sender and giver
	/// as references. Null or empty IDs, or a quantity of exactly 0, give null at once. Any other
	/// quantity is sent as given.
	/// </summary>
	public static void CreateRequest (string itemId, int qty, string senderId, string giverId, System.Action<TTRequest> callback)
	{
		if (itemId == null || itemId == string.Empty || senderId == null || senderId == string.Empty || giverId == null || giverId == string.Empty || qty == 0) {
			Debug.LogError ("TTRequestManager: One or more parameter(s) contain error");
			if (callback != null) {
				callback (null);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread (() => {
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream dataStream = null;
			StreamReader reader = null;
			try {
				// Each reference is a three-field object naming the target collection, the target
				// _id and the reference type. The response's item, sender and giver fields are
				// read back below as objects carrying that _id.
				Dictionary<string, object> itemsDictionary = new Dictionary<string, object> (3);
				itemsDictionary.Add ("_collection", "inventory");
				itemsDictionary.Add ("_id", itemId);
				itemsDictionary.Add ("_type", "KinveyRef");
				Dictionary<string, object> sendersDictionary = new Dictionary<string, object> (3);
				sendersDictionary.Add ("_collection", "user");
				sendersDictionary.Add ("_id", senderId);
				sendersDictionary.Add ("_type", "KinveyRef");
				Dictionary<string, object> givesDictionary = new Dictionary<string, object> (3);
				givesDictionary.Add ("_collection", "user");
				givesDictionary.Add ("_id", giverId);
				givesDictionary.Add ("_type", "KinveyRef");
				Dictionary<string, object> requestsDictionary = new Dictionary<string, object> (6);
				requestsDictionary.Add ("item", itemsDictionary);
				requestsDictionary.Add ("sender", sendersDictionary);
				requestsDictionary.Add ("giver", givesDictionary);
				requestsDictionary.Add ("quantity", qty);
				requestsDictionary.Add ("status", "created");
				requestsDictionary.Add ("params", string.Empty);
				byte[] data = Encoding.UTF8.GetBytes (JsonMapper.ToJson (requestsDictionary));
				request = WebRequest.Create ("https://baas.kinvey.com/appdata/kid_YOUR_APP_KEY/request") as HttpWebRequest;
				request.Method = "POST";
				request.Headers ["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				request.Headers ["X-Kinvey-API-Version"] = "3";
				request.ContentType = "application/json";
				// ContentLength comes from the UTF-8 byte array, not the string length. A
				// non-ASCII character takes more than one byte, so the length still matches what
				// is written next.
				request.ContentLength = data.Length;
				dataStream = request.GetRequestStream ();
				dataStream.Write (data, 0, data.Length);
				// The request stream is closed before GetResponse so the body is complete.
				// dataStream is then reused for the response stream.
				dataStream.Close ();
				response = request.GetResponse () as HttpWebResponse;
				dataStream = response.GetResponseStream ();
				reader = new StreamReader (dataStream);
				string responseStr = reader.ReadToEnd ();
				// Both 200 and 201 count as success here. The returned TTRequest holds only the
				// IDs of item, sender and giver, not the full entities that RetrieveRequests
				// builds.
				if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Created) {
					JsonData res = JsonMapper.ToObject (responseStr);
					TTRequest result = new TTRequest () {
						ObjectID = (string)res ["_id"],
						Item = new TTInventory () {
							ObjectID = (string)res ["item"] ["_id"]
						},
						Sender = new TTFriend () {
							ObjectID = (string)res ["sender"] ["_id"]
						},
						Giver = new TTFriend () {
							ObjectID = (string)res ["giver"] ["_id"]
						},
						Quantity = (int)res ["quantity"],
						Status = (string)res ["status"],
						ExtraParams = (string)res ["params"]
					};
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.Log ("TTRequestManager: Request created");
						if (callback != null) {
							callback (result);
						}
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.LogError ("TTRequestManager: Bad status code in retrieving leaderboard (" + response.StatusCode + ")");
						if (callback != null) {
							callback (null);
						}
					});
				}
				reader.Close ();
				dataStream.Close ();
				response.Close ();
			} catch (System.Exception ex) {
				if (reader != null) {
					reader.Close ();
				}
				if (dataStream != null) {
					dataStream.Close ();
				}
				if (response != null) {
					response.Close ();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch (() => {
					Debug.LogError ("TTRequestManager: " + ex.Message);
					if (callback != null) {
						callback (null);
					}
				});
			}
		});
	}

	/// <summary>
	/// Sets a request's status to "accepted" by sending a PUT whose body holds only the status
	/// field. Only a 200 response counts as success, and the response body is never read. A null or
	/// empty ID gives false at once on the caller's thread. "accepted" is the status that
	/// RetrieveRequests returns to the sender.
	/// </summary>
	public static void AcceptRequest (string requestId, System.Action<bool> callback)
	{
		if (requestId == null || requestId == string.Empty) {
			Debug.LogError ("TTRequestManager: Request ID cannot be null");
			if (callback != null) {
				callback (false);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread (() => {
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream dataStream = null;
			try {
				Dictionary<string, object> requestsDictionary = new Dictionary<string, object> (1);
				requestsDictionary.Add ("status", "accepted");
				byte[] data = Encoding.UTF8.GetBytes (JsonMapper.ToJson (requestsDictionary));
				request = WebRequest.Create ("https://baas.kinvey.com/appdata/kid_YOUR_APP_KEY/request/" + requestId) as HttpWebRequest;
				request.Method = "PUT";
				request.Headers ["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				request.Headers ["X-Kinvey-API-Version"] = "3";
				request.ContentType = "application/json";
				request.ContentLength = data.Length;
				dataStream = request.GetRequestStream ();
				dataStream.Write (data, 0, data.Length);
				dataStream.Close ();
				response = request.GetResponse () as HttpWebResponse;
				if (response.StatusCode == HttpStatusCode.OK) {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.Log ("TTRequestManager: Request accepted successfully");
						if (callback != null) {
							callback (true);
						}
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.LogError ("TTRequestManager: Bad status code in retrieving leaderboard (" + response.StatusCode + ")");
						if (callback != null) {
							callback (false);
						}
					});
				}
				response.Close ();
			} catch (System.Exception ex) {
				if (dataStream != null) {
					dataStream.Close ();
				}
				if (response != null) {
					response.Close ();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch (() => {
					Debug.LogError ("TTRequestManager: " + ex.Message);
					if (callback != null) {
						callback (false);
					}
				});
			}
		});
	}

	/// <summary>
	/// Follows the same flow and results as AcceptRequest but sets the status to "denied", which
	/// neither clause of the RetrieveRequests query matches.
	/// </summary>
	public static void DenyRequest (string requestId, System.Action<bool> callback)
	{
		if (requestId == null || requestId == string.Empty) {
			Debug.LogError ("TTRequestManager: Request ID cannot be null");
			if (callback != null) {
				callback (false);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread (() => {
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream dataStream = null;
			try {
				Dictionary<string, object> requestsDictionary = new Dictionary<string, object> (1);
				requestsDictionary.Add ("status", "denied");
				byte[] data = Encoding.UTF8.GetBytes (JsonMapper.ToJson (requestsDictionary));
				request = WebRequest.Create ("https://baas.kinvey.com/appdata/kid_YOUR_APP_KEY/request/" + requestId) as HttpWebRequest;
				request.Method = "PUT";
				request.Headers ["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				request.Headers ["X-Kinvey-API-Version"] = "3";
				request.ContentType = "application/json";
				request.ContentLength = data.Length;
				dataStream = request.GetRequestStream ();
				dataStream.Write (data, 0, data.Length);
				dataStream.Close ();
				response = request.GetResponse () as HttpWebResponse;
				if (response.StatusCode == HttpStatusCode.OK) {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.Log ("TTRequestManager: Request denied successfully");
						if (callback != null) {
							callback (true);
						}
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.LogError ("TTRequestManager: Bad status code in retrieving leaderboard (" + response.StatusCode + ")");
						if (callback != null) {
							callback (false);
						}
					});
				}
				response.Close ();
			} catch (System.Exception ex) {
				if (dataStream != null) {
					dataStream.Close ();
				}
				if (response != null) {
					response.Close ();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch (() => {
					Debug.LogError ("TTRequestManager: " + ex.Message);
					if (callback != null) {
						callback (false);
					}
				});
			}
		});
	}

	/// <summary>
	/// Follows the same flow and results as AcceptRequest but sets the status to "viewed". A viewed
	/// request no longer matches the sender's "accepted" clause in RetrieveRequests.
	/// </summary>
	public static void RedeemRequest (string requestId, System.Action<bool> callback)
	{
		if (requestId == null || requestId == string.Empty) {
			Debug.LogError ("TTRequestManager: Request ID cannot be null");
			if (callback != null) {
				callback (false);
			}
			return;
		}
		TTUnityThreadHelper.CreateThread (() => {
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream dataStream = null;
			try {
				Dictionary<string, object> requestsDictionary = new Dictionary<string, object> (1);
				requestsDictionary.Add ("status", "viewed");
				byte[] data = Encoding.UTF8.GetBytes (JsonMapper.ToJson (requestsDictionary));
				request = WebRequest.Create ("https://baas.kinvey.com/appdata/kid_YOUR_APP_KEY/request/" + requestId) as HttpWebRequest;
				request.Method = "PUT";
				request.Headers ["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				request.Headers ["X-Kinvey-API-Version"] = "3";
				request.ContentType = "application/json";
				request.ContentLength = data.Length;
				dataStream = request.GetRequestStream ();
				dataStream.Write (data, 0, data.Length);
				dataStream.Close ();
				response = request.GetResponse () as HttpWebResponse;
				if (response.StatusCode == HttpStatusCode.OK) {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.Log ("TTRequestManager: Request redeemed successfully");
						if (callback != null) {
							callback (true);
						}
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.LogError ("TTRequestManager: Bad status code in retrieving leaderboard (" + response.StatusCode + ")");
						if (callback != null) {
							callback (false);
						}
					});
				}
				response.Close ();
			} catch (System.Exception ex) {
				if (dataStream != null) {
					dataStream.Close ();
				}
				if (response != null) {
					response.Close ();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch (() => {
					Debug.LogError ("TTRequestManager: " + ex.Message);
					if (callback != null) {
						callback (false);
					}
				});
			}
		});
	}

	/// <summary>
	/// Removes, both locally and on the server, every request whose sender and giver are the same
	/// user, and all but one of each group sharing item, sender and giver IDs. It blocks on the
	/// DELETE in the caller's thread. If nothing is marked, the callback runs synchronously with
	/// the list. Otherwise it is dispatched with the cleaned list on 200, or with null on any
	/// failure, even though the list was already trimmed.
	/// </summary>
	static void CleanRequests (List<TTRequest> requests, System.Action<TTRequest[]> callback)
	{
		List<string> toBeDeleted = new List<string> ();
		for (int i=0; i<requests.Count; i++) {
			if (requests [i].Sender.ObjectID == requests [i].Giver.ObjectID) {
				toBeDeleted.Add (requests [i].ObjectID);
			}
		}
		// Self-addressed requests are removed first, so they take no part in the duplicate pass.
		requests.RemoveAll ((TTRequest request) => {
			return toBeDeleted.Contains (request.ObjectID);
		});
		// Both j and k must still be unmarked, so in each matching group only the last one in list
		// order survives. For example, with A, B and C sharing item, sender and giver: at j=0, k=1
		// A is marked; at k=2 A is already marked, so nothing happens. At j=1, B is marked against
		// C. At j=2 both partners are marked, so C is kept.
		for (int j=0; j<requests.Count; j++) {
			for (int k=0; k<requests.Count; k++) {
				if (requests [j].ObjectID != requests [k].ObjectID && !toBeDeleted.Contains (requests [j].ObjectID) && !toBeDeleted.Contains (requests [k].ObjectID) && requests [j].Item.ObjectID == requests [k].Item.ObjectID && requests [j].Sender.ObjectID == requests [k].Sender.ObjectID && requests [j].Giver.ObjectID == requests [k].Giver.ObjectID) {
					toBeDeleted.Add (requests [j].ObjectID);
				}
			}
		}
		requests.RemoveAll ((TTRequest request) => {
			return toBeDeleted.Contains (request.ObjectID);
		});
		// One DELETE whose $in query lists every marked ID removes both the self-addressed
		// requests and the duplicates.
		if (toBeDeleted.Count > 0) {
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			try {
				// JsonMapper.ToJson turns the list of IDs into a JSON array of strings for the $in
				// clause.
				request = WebRequest.Create ("https://baas.kinvey.com/appdata/kid_YOUR_APP_KEY/request?query={\"_id\":{\"$in\":" + JsonMapper.ToJson (toBeDeleted) + "}}") as HttpWebRequest;
				request.Method = "DELETE";
				request.Headers ["Authorization"] = "Kinvey " + TTLoginManager.SessionToken;
				request.Headers ["X-Kinvey-API-Version"] = "3";
				response = request.GetResponse () as HttpWebResponse;
				if (response.StatusCode == HttpStatusCode.OK) {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.Log ("TTRequestManager: Requests cleaned");
						if (callback != null) {
							callback (requests.ToArray ());
						}
					});
				} else {
					TTUnityThreadHelper.Dispatcher.Dispatch (() => {
						Debug.LogError ("TTRequestManager: Wrong code when cleaning requests");
						if (callback != null) {
							callback (null);
						}
					});
				}
				response.Close ();
			} catch (System.Exception ex) {
				if (response != null) {
					response.Close ();
				}
				TTUnityThreadHelper.Dispatcher.Dispatch (() => {
					Debug.LogError ("TTRequestManager: " + ex.Message);
					if (callback != null) {
						callback (null);
					}
				});
			}
		} else if (callback != null) {
			callback (requests.ToArray ());
		}
	}
}

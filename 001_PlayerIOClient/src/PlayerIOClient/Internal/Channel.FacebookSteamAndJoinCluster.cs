/*
 * Defines wire messages for two login flows and the caller classes that send them over a Channel.
 * Each message writes its non-default fields as numbered tags. It reads them back in a loop that
 * skips unknown tags, and computes its encoded size with a cache keyed by a token object. The
 * caller classes copy their public fields into a request and send it through Channel.Call with a
 * fixed method number, 418 or 421. They then hand the typed reply to a subclass's Convert. A
 * RegisterMatchMakeGameServerInput data holder ends the file.
 */
using Auth_loginPlayerOriginalRequest = PlayerIOClient.Internal.Channel.FacebookOAuthConnectArgs;
using Auth_playerInsightState = PlayerIOClient.Internal.Channel.PlayerInsightState;
using MessageProtocol = PlayerIOClient.Internal.MPB.IMessage;
using Writer = PlayerIOClient.Internal.MPB.MessageWriter;
using Reader = PlayerIOClient.Internal.MPB.MessageReader;
using SizeUtil = PlayerIOClient.Internal.MPB.SizeCalculator;
using PropertyConvert = PlayerIOClient.Internal.ConvertUtil;
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal {
	public abstract partial class Channel {
	/// <summary>
	/// A message from the server containing information about a fully logged in user
	/// </summary>
	public partial class Auth_newLoginCompleteMessage : MessageProtocol {
		/// <summary>
		/// The state of the player insight module for this user
		/// </summary>
		public Auth_playerInsightState PlayerInsightState {
			// Backed by partialField7; Serialize, Deserialize and CalculateSize all reach the
			// field through this property.
			get { return partialField7; }
			set { partialField7 = value; }
		}

		/// <summary>
		/// Writes each field as a tag followed by its value, in tag order 1 to 7. A null string, a
		/// null PlayerInsightState or a false ShowBranding is left out entirely, so a reader sees
		/// that field at its default. The sizeCacheId token is passed on to the nested message
		/// write.
		/// </summary>
		public void Serialize(Writer writer, object sizeCacheId) {
			if (Token != null) {
			writer.WriteTag(1, WireType.LengthDelimited);
				writer.WriteString(Token);
			}
			if (UserId != null) {
			writer.WriteTag(2, WireType.LengthDelimited);
				writer.WriteString(UserId);
			}
			// ShowBranding is written only when true, so false costs no bytes.
			if (ShowBranding) {
			writer.WriteTag(3, WireType.Varint);
			writer.WriteBool(ShowBranding);
			}
			if (GameFSRedirectMap != null) {
			writer.WriteTag(4, WireType.LengthDelimited);
				writer.WriteString(GameFSRedirectMap);
			}
			if (FacebookUserId != null) {
			writer.WriteTag(5, WireType.LengthDelimited);
				writer.WriteString(FacebookUserId);
			}
			if (PartnerId != null) {
			writer.WriteTag(6, WireType.LengthDelimited);
				writer.WriteString(PartnerId);
			}
			// Tag 7 nests PlayerInsightState as a length-delimited sub-message.
			if (PlayerInsightState != null) {
				writer.WriteTag(7, WireType.LengthDelimited);
				writer.WriteMessage(PlayerInsightState, sizeCacheId);
			}
		}
		/// <summary>
		/// Reads headers until ReadHeader returns false, setting one field per tag. A known tag
		/// with the wrong wire type throws InvalidWireTypeException naming the field. A repeated
		/// scalar tag overwrites the earlier value, so the last one wins. Fields absent from the
		/// input keep whatever value the instance already held.
		/// </summary>
		public void Deserialize(Reader reader) {
			int tag;
			WireType tagType;
			while (reader.ReadHeader(out tag, out tagType)) {
				switch (tag) {
					case 1:
						if (tagType == WireType.LengthDelimited) {
							Token = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(1, "Token");
						}
						break;
					case 2:
						if (tagType == WireType.LengthDelimited) {
							UserId = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(2, "UserId");
						}
						break;
					case 3:
						if (tagType == WireType.Varint) {
							ShowBranding = reader.ReadBool();
						} else {
							throw new MessageException.InvalidWireTypeException(3, "ShowBranding");
						}
						break;
					case 4:
						if (tagType == WireType.LengthDelimited) {
							GameFSRedirectMap = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(4, "GameFSRedirectMap");
						}
						break;
					case 5:
						if (tagType == WireType.LengthDelimited) {
							FacebookUserId = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(5, "FacebookUserId");
						}
						break;
					case 6:
						if (tagType == WireType.LengthDelimited) {
							PartnerId = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(6, "PartnerId");
						}
						break;
					case 7:
						if (tagType == WireType.LengthDelimited) {
							// A fresh Auth_playerInsightState is filled each time, replacing any
							// earlier one instead of merging into it.
							PlayerInsightState = reader.ReadMessage(new Auth_playerInsightState());
						} else {
							throw new MessageException.InvalidWireTypeException(7, "PlayerInsightState");
						}
						break;
					// Unknown tags are skipped rather than rejected, so input carrying extra tags
					// still parses.
					default:
						reader.Skip(tag, tagType);
						break;
				}
			}
		}
		/// <summary>
		/// cachedSize is valid only for the token held in cachedSizeId, and the two are compared by
		/// reference.
		/// </summary>
		private object cachedSizeId = null;
		private int cachedSize = 0;
		/// <summary>
		/// Returns the cached size when called again with the same token. Otherwise it sums tag
		/// size plus value size for each field, under the same conditions Serialize uses, so the
		/// total matches the bytes Serialize writes. Changing a field and reusing the old token
		/// returns the stale size, so each new pass needs a new token object.
		/// </summary>
		public int CalculateSize(Object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) {
				return cachedSize;
			}
			int size = 0;
				if (Token != null) {
					size += SizeUtil.GetTagSize(1) + SizeUtil.GetStringSize(Token);
				}
				if (UserId != null) {
					size += SizeUtil.GetTagSize(2) + SizeUtil.GetStringSize(UserId);
				}
				if (ShowBranding) {
					size += SizeUtil.GetTagSize(3) + SizeUtil.GetBoolSize(ShowBranding);
				}
				if (GameFSRedirectMap != null) {
					size += SizeUtil.GetTagSize(4) + SizeUtil.GetStringSize(GameFSRedirectMap);
				}
				if (FacebookUserId != null) {
					size += SizeUtil.GetTagSize(5) + SizeUtil.GetStringSize(FacebookUserId);
				}
				if (PartnerId != null) {
					size += SizeUtil.GetTagSize(6) + SizeUtil.GetStringSize(PartnerId);
				}
				if (PlayerInsightState != null) {
					size += SizeUtil.GetTagSize(7) + SizeUtil.GetMessageSize(PlayerInsightState, sizeCacheId);
				}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	/// <summary>
	/// Base caller for request 418. The caller sets the public fields, then Call or CallAsync sends
	/// them, and Convert turns the Auth_newLoginCompleteMessage reply into T. The request is an
	/// Auth_loginPlayerOriginalRequest whose identifier576 to identifier581 receive GameId through
	/// ClientInfo, in that order.
	/// </summary>
	public abstract class Auth_loginPlayerOriginalChannelV6<T> {
		public Channel Channel;
		public string GameId;
		public string AccessToken;
		public string PartnerId;
		public List<string> PlayerInsightSegments;
		public string ClientAPI;
		public Dictionary<string, string> ClientInfo;

		/// <summary>
		/// Subclasses map the raw reply to the public result type; this runs for both Call and the
		/// async success path.
		/// </summary>
		public abstract T Convert(Auth_newLoginCompleteMessage output);

		public T Call() {
			// Waits for Channel.Call's reply and converts it. ClientInfo is converted to the wire
			// list on every call. Call neither checks nor sets inUse.
			return Convert(Channel.Call<Auth_loginPlayerOriginalRequest, Auth_newLoginCompleteMessage, PlayerIOError>(418, new Auth_loginPlayerOriginalRequest { identifier576 = GameId, identifier577 = AccessToken, identifier578 = PartnerId, identifier579 = PlayerInsightSegments, identifier580 = ClientAPI, identifier581 = PropertyConvert.Convert(ClientInfo) }));
		}

		/// <summary>
		/// Set by the first CallAsync. It is private and nothing here clears it, so one instance
		/// serves one async request and a second CallAsync throws.
		/// </summary>
		private bool inUse = false;

		public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
			if (!inUse) {
				inUse = true;
				this.onSuccess = onSuccess;
				// onError goes straight to Channel.Call. success is routed through the private
				// success method, so the reply is converted before onSuccess sees it.
				Channel.Call<Auth_loginPlayerOriginalRequest, Auth_newLoginCompleteMessage, PlayerIOError>(418, new Auth_loginPlayerOriginalRequest { identifier576 = GameId, identifier577 = AccessToken, identifier578 = PartnerId, identifier579 = PlayerInsightSegments, identifier580 = ClientAPI, identifier581 = PropertyConvert.Convert(ClientInfo) }, success, onError);
			} else {
				throw new Exception("Caller already in use");
			}
		}

		private void success(Auth_newLoginCompleteMessage output) {
			// Convert runs even when onSuccess is null; the null check only guards the callback
			// invocation.
			T ret = Convert(output);
			if (onSuccess != null) onSuccess(ret);
		}

		private Callback<T> onSuccess;
	}

	/// <summary>
	/// Same caller pattern as above, but for request 421. It sends the Steam app id and session
	/// ticket in place of the access token and partner id, and its reply is typed as
	/// Auth_newLoginSteamCompleteMessage.
	/// </summary>
	public abstract class Auth_loginPlayerSteamChannelV6<T> {
		public Channel Channel;
		public string GameId;
		public string SteamAppId;
		public string SteamSessionTicket;
		public List<string> PlayerInsightSegments;
		public string ClientAPI;
		public Dictionary<string, string> ClientInfo;

		public abstract T Convert(Auth_newLoginSteamCompleteMessage output);

		public T Call() {
			return Convert(Channel.Call<Auth_loginPlayerSteamRequest, Auth_newLoginSteamCompleteMessage, PlayerIOError>(421, new Auth_loginPlayerSteamRequest { GameId = GameId, SteamAppId = SteamAppId, SteamSessionTicket = SteamSessionTicket, PlayerInsightSegments = PlayerInsightSegments, ClientAPI = ClientAPI, ClientInfo = PropertyConvert.Convert(ClientInfo) }));
		}

		private bool inUse = false;

		public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
			if (!inUse) {
				// inUse flips before the request is sent, so a reentrant CallAsync from inside
				// Channel.Call would also throw.
				inUse = true;
				this.onSuccess = onSuccess;
				Channel.Call<Auth_loginPlayerSteamRequest, Auth_newLoginSteamCompleteMessage, PlayerIOError>(421, new Auth_loginPlayerSteamRequest { GameId = GameId, SteamAppId = SteamAppId, SteamSessionTicket = SteamSessionTicket, PlayerInsightSegments = PlayerInsightSegments, ClientAPI = ClientAPI, ClientInfo = PropertyConvert.Convert(ClientInfo) }, success, onError);
			} else {
				throw new Exception("Caller already in use");
			}
		}

		private void success(Auth_newLoginSteamCompleteMessage output) {
			T ret = Convert(output);
			if (onSuccess != null) onSuccess(ret);
		}

		private Callback<T> onSuccess;
	}

	/// <summary>
	/// Request body for 421. Fields map to tags 1 to 6 in declaration order, and tags 4 and 6 are
	/// repeated.
	/// </summary>
	public class Auth_loginPlayerSteamRequest : MessageProtocol {
		public string GameId;
		public string SteamAppId;
		public string SteamSessionTicket;
		public List<string> PlayerInsightSegments;
		public string ClientAPI;
		public List<KeyValuePair> ClientInfo;

		public void Serialize(Writer writer, object sizeCacheId) {
			if (GameId != null) {
				writer.WriteTag(1, WireType.LengthDelimited);
				writer.WriteString(GameId);
			}
			if (SteamAppId != null) {
				writer.WriteTag(2, WireType.LengthDelimited);
				writer.WriteString(SteamAppId);
			}
			if (SteamSessionTicket != null) {
				writer.WriteTag(3, WireType.LengthDelimited);
				writer.WriteString(SteamSessionTicket);
			}
			// Each non-null segment becomes its own tag-4 entry and null entries are dropped. For
			// example, ["a", null, "b"] writes two entries and reads back as ["a", "b"]. An empty
			// list writes nothing.
			if (PlayerInsightSegments != null && PlayerInsightSegments.Count > 0) {
				foreach (string val in PlayerInsightSegments) {
					if (val != null) {
						writer.WriteTag(4, WireType.LengthDelimited);
						writer.WriteString(val);
					}
				}
			}
			if (ClientAPI != null) {
				writer.WriteTag(5, WireType.LengthDelimited);
				writer.WriteString(ClientAPI);
			}
			// ClientInfo pairs are written as repeated tag-6 sub-messages, and null pairs are
			// skipped.
			if (ClientInfo != null && ClientInfo.Count > 0) {
				foreach (KeyValuePair val in ClientInfo) {
					if (val != null) {
						writer.WriteTag(6, WireType.LengthDelimited);
						writer.WriteMessage(val, sizeCacheId);
					}
				}
			}
		}

		public void Deserialize(Reader reader) {
			int tag;
			WireType tagType;
			while (reader.ReadHeader(out tag, out tagType)) {
				switch (tag) {
					case 1:
						if (tagType == WireType.LengthDelimited) {
							GameId = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(1, "GameId");
						}
						break;
					case 2:
						if (tagType == WireType.LengthDelimited) {
							SteamAppId = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(2, "SteamAppId");
						}
						break;
					case 3:
						if (tagType == WireType.LengthDelimited) {
							SteamSessionTicket = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(3, "SteamSessionTicket");
						}
						break;
					case 4:
						if (tagType == WireType.LengthDelimited) {
							// The list is created on the first tag-4 entry, so a message with no
							// segments leaves the field null rather than empty.
							if (PlayerInsightSegments == null) {
								PlayerInsightSegments = new List<string>();
							}
							PlayerInsightSegments.Add(reader.ReadString());
						} else {
							throw new MessageException.InvalidWireTypeException(4, "PlayerInsightSegments");
						}
						break;
					case 5:
						if (tagType == WireType.LengthDelimited) {
							ClientAPI = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(5, "ClientAPI");
						}
						break;
					case 6:
						if (tagType == WireType.LengthDelimited) {
							if (ClientInfo == null) {
								ClientInfo = new List<KeyValuePair>();
							}
							// Each tag-6 entry fills a new KeyValuePair from the nested bytes,
							// which is then appended in arrival order.
							ClientInfo.Add(reader.ReadMessage(new KeyValuePair()));
						} else {
							throw new MessageException.InvalidWireTypeException(6, "ClientInfo");
						}
						break;
					default:
						reader.Skip(tag, tagType);
						break;
				}
			}
		}

		private object cachedSizeId = null;
		private int cachedSize = 0;

		/// <summary>
		/// Mirrors Serialize. Repeated fields add one tag size per non-null element, so ["a", null,
		/// "b"] counts two tag-4 headers plus the sizes of the two strings.
		/// </summary>
		public int CalculateSize(Object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) {
				return cachedSize;
			}
			int size = 0;
			if (GameId != null) {
				size += SizeUtil.GetTagSize(1) + SizeUtil.GetStringSize(GameId);
			}
			if (SteamAppId != null) {
				size += SizeUtil.GetTagSize(2) + SizeUtil.GetStringSize(SteamAppId);
			}
			if (SteamSessionTicket != null) {
				size += SizeUtil.GetTagSize(3) + SizeUtil.GetStringSize(SteamSessionTicket);
			}
			if (PlayerInsightSegments != null && PlayerInsightSegments.Count > 0) {
				foreach (string val in PlayerInsightSegments) {
					if (val != null) {
						size += SizeUtil.GetTagSize(4) + SizeUtil.GetStringSize(val);
					}
				}
			}
			if (ClientAPI != null) {
				size += SizeUtil.GetTagSize(5) + SizeUtil.GetStringSize(ClientAPI);
			}
			if (ClientInfo != null && ClientInfo.Count > 0) {
				foreach (KeyValuePair val in ClientInfo) {
					if (val != null) {
						size += SizeUtil.GetTagSize(6) + SizeUtil.GetMessageSize(val, sizeCacheId);
					}
				}
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	/// <summary>
	/// Reply to 421. It has the same shape as Auth_newLoginCompleteMessage but lacks
	/// FacebookUserId, so PartnerId and PlayerInsightState move to tags 5 and 6. Bytes from one of
	/// these two classes therefore do not parse correctly as the other.
	/// </summary>
	public class Auth_newLoginSteamCompleteMessage : MessageProtocol {
		public string Token;
		public string UserId;
		public bool ShowBranding;
		public string GameFSRedirectMap;
		public string PartnerId;
		public Auth_playerInsightState PlayerInsightState;

		public void Serialize(Writer writer, object sizeCacheId) {
			if (Token != null) {
				writer.WriteTag(1, WireType.LengthDelimited);
				writer.WriteString(Token);
			}
			if (UserId != null) {
				writer.WriteTag(2, WireType.LengthDelimited);
				writer.WriteString(UserId);
			}
			// ShowBranding is written only when true, matching the size calculation below.
			if (ShowBranding) {
				writer.WriteTag(3, WireType.Varint);
				writer.WriteBool(ShowBranding);
			}
			if (GameFSRedirectMap != null) {
				writer.WriteTag(4, WireType.LengthDelimited);
				writer.WriteString(GameFSRedirectMap);
			}
			if (PartnerId != null) {
				writer.WriteTag(5, WireType.LengthDelimited);
				writer.WriteString(PartnerId);
			}
			if (PlayerInsightState != null) {
				writer.WriteTag(6, WireType.LengthDelimited);
				writer.WriteMessage(PlayerInsightState, sizeCacheId);
			}
		}

		/// <summary>
		/// Same read loop as the other reply: a wrong wire type throws, unknown tags are skipped,
		/// and the last value wins.
		/// </summary>
		public void Deserialize(Reader reader) {
			int tag;
			WireType tagType;
			while (reader.ReadHeader(out tag, out tagType)) {
				switch (tag) {
					case 1:
						if (tagType == WireType.LengthDelimited) {
							Token = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(1, "Token");
						}
						break;
					case 2:
						if (tagType == WireType.LengthDelimited) {
							UserId = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(2, "UserId");
						}
						break;
					case 3:
						if (tagType == WireType.Varint) {
							ShowBranding = reader.ReadBool();
						} else {
							throw new MessageException.InvalidWireTypeException(3, "ShowBranding");
						}
						break;
					case 4:
						if (tagType == WireType.LengthDelimited) {
							GameFSRedirectMap = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(4, "GameFSRedirectMap");
						}
						break;
					case 5:
						if (tagType == WireType.LengthDelimited) {
							PartnerId = reader.ReadString();
						} else {
							throw new MessageException.InvalidWireTypeException(5, "PartnerId");
						}
						break;
					case 6:
						if (tagType == WireType.LengthDelimited) {
							// A new Auth_playerInsightState is built per occurrence, replacing any
							// earlier one.
							PlayerInsightState = reader.ReadMessage(new Auth_playerInsightState());
						} else {
							throw new MessageException.InvalidWireTypeException(6, "PlayerInsightState");
						}
						break;
					default:
						reader.Skip(tag, tagType);
						break;
				}
			}
		}

		private object cachedSizeId = null;
		private int cachedSize = 0;

		/// <summary>
		/// Same token-keyed cache as the other messages, and its conditions match Serialize field
		/// for field.
		/// </summary>
		public int CalculateSize(Object sizeCacheId) {
			if (cachedSizeId == sizeCacheId) {
				return cachedSize;
			}
			int size = 0;
			if (Token != null) {
				size += SizeUtil.GetTagSize(1) + SizeUtil.GetStringSize(Token);
			}
			if (UserId != null) {
				size += SizeUtil.GetTagSize(2) + SizeUtil.GetStringSize(UserId);
			}
			if (ShowBranding) {
				size += SizeUtil.GetTagSize(3) + SizeUtil.GetBoolSize(ShowBranding);
			}
			if (GameFSRedirectMap != null) {
				size += SizeUtil.GetTagSize(4) + SizeUtil.GetStringSize(GameFSRedirectMap);
			}
			if (PartnerId != null) {
				size += SizeUtil.GetTagSize(5) + SizeUtil.GetStringSize(PartnerId);
			}
			if (PlayerInsightState != null) {
				size += SizeUtil.GetTagSize(6) + SizeUtil.GetMessageSize(PlayerInsightState, sizeCacheId);
			}
			cachedSizeId = sizeCacheId;
			cachedSize = size;
			return size;
		}
	}

	public partial class RegisterMatchMakeGameServerInput : MessageProtocol {
		/// <summary>
		/// Plain data describing a game server being registered.
		/// </summary>
		public string ClusterAccessKey;
		public bool IsDevelopmentServer;
		/// <summary>
		/// Ports is a list, so a single registration can carry several port numbers.
		/// </summary>
		public List<int> Ports;
		public string MachineName;
		public string Version;
		public string MachineId;
		public string os;
		public string cpu;
		/// <summary>
		/// The cpu and ram counts are unsigned, so they cannot hold negative values.
		/// </summary>
		public uint cpuCores;
		public uint cpuLogicalCores;
		public uint cpuAddressWidth;
		public uint cpuMaxClockSpeed;
		public uint ramMegabytes;
		public uint ramSpeed;
	}
	}
}

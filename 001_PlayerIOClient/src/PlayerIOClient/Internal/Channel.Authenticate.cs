/*
 * Defines the wire messages for authentication, and part of one for room creation, plus caller
 * wrappers that send Connect requests (method id 10) and Authenticate requests (method id 13)
 * through a Channel. Each caller copies its public fields into a new args message and converts
 * dictionaries with ConvertUtil.Convert. It then either blocks on Channel.Call and passes the
 * output to the abstract Convert, or hands the channel a private success handler that runs Convert
 * before the user's callback. The message classes write tagged, protocol-buffer-style fields and
 * omit null strings, false booleans and null list elements. Deserialize reads headers in a loop,
 * skips unknown field numbers and throws when a known field arrives with the wrong wire type.
 * CalculateSize caches its sum against the reference identity of the sizeCacheId it was given.
 */
using LF = global::PlayerIOClient.Internal.MPB.MessageWriter;
using FB = global::PlayerIOClient.Internal.MPB.MessageException;
using pb = global::PlayerIOClient.Internal.MPB;
using pbd = global::PlayerIOClient.Internal.MPB.SizeCalculator;
using scg = global::System.Collections.Generic;
namespace PlayerIOClient.Internal {
  
public abstract partial class Channel {
  #region Generated abstract classes
  
  public abstract partial class ConnectCaller<T> {
    /// <summary>
    /// Call and CallAsync both dereference Channel, so it must be assigned before either is used.
    /// </summary>
    public global::PlayerIOClient.Internal.Channel Channel;
    /// <summary>
    /// Set only by CallAsync and read only by success, so it holds the callback for the single
    /// asynchronous request this instance may make.
    /// </summary>
    private Callback<T> onSuccess;
    public string GameId;
    public string ConnectionId;
    public string UserId;
    public string Auth;
    public string PartnerId;
    public scg::List<string> PlayerInsightSegments;
    public string ClientAPI;
    public scg::Dictionary<string, string> ClientInfo;
    /// <summary>
    /// The one hook a subclass supplies; the blocking and asynchronous paths both pass the raw
    /// ConnectOutput through it, so any shaping of the result lives here.
    /// </summary>
    public abstract T Convert(ConnectOutput output);
    /// <summary>
    /// Blocks on Channel.Call with method id 10 and feeds the result straight into Convert. It
    /// never checks or sets inUse, so it can be called any number of times, even while an
    /// asynchronous call from this instance is pending.
    /// </summary>
    public T Call() {
      return Convert(Channel.Call<global::PlayerIOClient.Internal.Channel.ConnectArgs, global::PlayerIOClient.Internal.Channel.ConnectOutput, PlayerIOError>(10, new global::PlayerIOClient.Internal.Channel.ConnectArgs{
        // Only ClientInfo goes through ConvertUtil.Convert; the other fields are assigned as they
        // stand, so the args message holds the same PlayerInsightSegments list object as this
        // caller.
        GameId = GameId, 
        ConnectionId = ConnectionId, 
        UserId = UserId, 
        Auth = Auth, 
        PartnerId = PartnerId, 
        PlayerInsightSegments = PlayerInsightSegments, 
        ClientAPI = ClientAPI, 
        ClientInfo = ConvertUtil.Convert(ClientInfo)
      }));
    }

    /// <summary>
    /// The inUse check makes each instance single-use for asynchronous calls: a second CallAsync
    /// throws before onSuccess is touched, so a pending callback cannot be overwritten.
    /// </summary>
    public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
      if (inUse) throw new System.Exception("Caller already in use");
      inUse = true;
      // Stored before the request is issued so that success finds the callback whenever the
      // channel reports completion.
      this.onSuccess = onSuccess;
      // The channel receives the private success handler, not onSuccess, so the output is
      // converted before the user sees it; onError is passed through unchanged.
      Channel.Call<global::PlayerIOClient.Internal.Channel.ConnectArgs, global::PlayerIOClient.Internal.Channel.ConnectOutput, PlayerIOError>(10, new global::PlayerIOClient.Internal.Channel.ConnectArgs{
        GameId = GameId, 
        ConnectionId = ConnectionId, 
        UserId = UserId, 
        Auth = Auth, 
        PartnerId = PartnerId, 
        PlayerInsightSegments = PlayerInsightSegments, 
        ClientAPI = ClientAPI, 
        ClientInfo = ConvertUtil.Convert(ClientInfo)
      }, success, onError); 
    }
    
    /// <summary>
    /// Convert runs even when onSuccess is null, so its work and any exception it throws still
    /// happen; a null callback only drops the converted value.
    /// </summary>
    private void success(ConnectOutput output) {
    	T t = Convert(output);
    
      if(onSuccess != null)
        onSuccess(t);
    }
    
    private bool inUse = false;
  }

  #endregion
}
public abstract partial class Channel {
  #region Generated protocol buffer message classes
  /// <summary>
  /// Request message for Authenticate: strings on fields 1, 2 and 5, repeated key-value messages on
  /// 3 and 6, and repeated strings on 4 and 7, all length-delimited.
  /// </summary>
  public class AuthenticateArgs : pb::IMessage {

    #region Fields
    private string gameId;
    public string GameId {
      get { return gameId; }
      set { gameId = value; }
    }

    private string connectionId;
    public string ConnectionId {
      get { return connectionId; }
      set { connectionId = value; }
    }

    /// <summary>
    /// Repeated field 3; each non-null entry goes out as its own tagged nested message rather than
    /// as one packed block.
    /// </summary>
    private scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair> authenticationArguments;
    public scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair> AuthenticationArguments {
      get { return authenticationArguments; }
      set { authenticationArguments = value; }
    }
    
    private scg::List<string> playerInsightSegments;
    public scg::List<string> PlayerInsightSegments {
      get { return playerInsightSegments; }
      set { playerInsightSegments = value; }
    }
    
    private string clientAPI;
    public string ClientAPI {
      get { return clientAPI; }
      set { clientAPI = value; }
    }
    
    private scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair> clientInfo;
    public scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair> ClientInfo {
      get { return clientInfo; }
      set { clientInfo = value; }
    }
    
    private scg::List<string> playCodes;
    public scg::List<string> PlayCodes {
      get { return playCodes; }
      set { playCodes = value; }
    }
    
    #endregion
    #region MPB lifecycle stuff

    /// <summary>
    /// Writes fields in ascending number order. A string is written whenever it is not null, so an
    /// empty string is still sent. Keep the presence tests in step with CalculateSize, because the
    /// size it reports is meant to describe exactly the bytes written here.
    /// </summary>
    public void Serialize(LF writer, object sizeCacheId) {
      if (GameId != default(string)) {
        writer.WriteTag(1, pb::WireType.LengthDelimited);
        writer.WriteString(GameId);
      }
		
      if (ConnectionId != default(string)) {
        writer.WriteTag(2, pb::WireType.LengthDelimited);
        writer.WriteString(ConnectionId);
      }
		
      // A null list and an empty list both produce no output, so the receiver cannot tell them
      // apart; null entries are dropped, so the receiver sees a shorter list.
      if (AuthenticationArguments != null && AuthenticationArguments.Count > 0) {
        foreach (KeyValuePair element in AuthenticationArguments) {
          if(element != null) {
	          writer.WriteTag(3, pb::WireType.LengthDelimited);
	          writer.WriteMessage(element, sizeCacheId);
	        }
        }
      }
      
      if (PlayerInsightSegments != null && PlayerInsightSegments.Count > 0) {
        foreach (string element in PlayerInsightSegments) {
          if(element != null) {
	          writer.WriteTag(4, pb::WireType.LengthDelimited);
	          writer.WriteString(element);
	        }
        }
      }
		
      if (ClientAPI != default(string)) {
        writer.WriteTag(5, pb::WireType.LengthDelimited);
        writer.WriteString(ClientAPI);
      }
      if (ClientInfo != null && ClientInfo.Count > 0) {
        foreach (KeyValuePair element in ClientInfo) {
          if(element != null) {
	          writer.WriteTag(6, pb::WireType.LengthDelimited);
	          writer.WriteMessage(element, sizeCacheId);
	        }
        }
      }
      
      if (PlayCodes != null && PlayCodes.Count > 0) {
        foreach (string element in PlayCodes) {
          if(element != null) {
	          writer.WriteTag(7, pb::WireType.LengthDelimited);
	          writer.WriteString(element);
	        }
        }
      }
    }
    /// <summary>
    /// Reads until ReadHeader reports no more headers. Scalar fields keep the last value seen, and
    /// repeated fields append to any existing list, so reading into an already-filled instance adds
    /// to its entries rather than replacing them.
    /// </summary>
    public void Deserialize(pb::MessageReader reader) {
    	int header;
      pb::WireType wireType;
      while (reader.ReadHeader(out header, out wireType)) {
        switch (header) {
          // Unknown field numbers are skipped by wire type rather than rejected, so extra fields
          // from the other side do not break parsing.
          default:
            reader.Skip(header, wireType);
            break;
          case 1: {
            if (wireType == pb::WireType.LengthDelimited) {
              GameId = reader.ReadString();
            } else throw new FB.InvalidWireTypeException(1, "GameId");
            break;
          }
          case 2: {
            if (wireType == pb::WireType.LengthDelimited) {
              ConnectionId = reader.ReadString();
            } else throw new FB.InvalidWireTypeException(2, "ConnectionId");
            break;
          }
          case 3: {
            if (wireType == pb::WireType.LengthDelimited) {
              // The list is created on the first element only, so a message without field 3 leaves
              // the property null, not empty.
              if (AuthenticationArguments == null)
                AuthenticationArguments = new scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair>();
              AuthenticationArguments.Add(reader.ReadMessage<KeyValuePair>(new KeyValuePair()));
            } else throw new FB.InvalidWireTypeException(3, "AuthenticationArguments");
            break;
          }
          case 4: {
            if (wireType == pb::WireType.LengthDelimited) {
              if (PlayerInsightSegments == null)
                PlayerInsightSegments = new scg::List<string>();
              PlayerInsightSegments.Add(reader.ReadString());
            } else throw new FB.InvalidWireTypeException(4, "PlayerInsightSegments");
            break;
          }
          case 5: {
            if (wireType == pb::WireType.LengthDelimited) {
              ClientAPI = reader.ReadString();
            } else throw new FB.InvalidWireTypeException(5, "ClientAPI");
            break;
          }
          case 6: {
            if (wireType == pb::WireType.LengthDelimited) {
              if (ClientInfo == null)
                ClientInfo = new scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair>();
              ClientInfo.Add(reader.ReadMessage<KeyValuePair>(new KeyValuePair()));
            } else throw new FB.InvalidWireTypeException(6, "ClientInfo");
            break;
          }
          case 7: {
            if (wireType == pb::WireType.LengthDelimited) {
              if (PlayCodes == null)
                PlayCodes = new scg::List<string>();
              PlayCodes.Add(reader.ReadString());
            } else throw new FB.InvalidWireTypeException(7, "PlayCodes");
            break;
          }
        }
      }
    }
			/// <summary>
			/// Holds the sizeCacheId of the last computation; the comparison uses reference
			/// equality on object, so only the very same id object hits the cache.
			/// </summary>
			private object cachedSizeId = null;
    private int cachedSize = 0;
    /// <summary>
    /// Sums tag size plus payload size for every field Serialize would write. For example, with
    /// only GameId set and ClientInfo holding one entry and one null, the result is
    /// GetTagSize(1)+GetStringSize(GameId)+GetTagSize(6)+GetMessageSize(entry). A message changed
    /// after sizing must be sized again with a new id, or the cached sum is returned.
    /// </summary>
    public int CalculateSize(object sizeCacheId) {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      int size = 0;
      
      if (GameId != default(string)) {
        size += pbd.GetTagSize(1) + pbd.GetStringSize(GameId);
      }
      
      if (ConnectionId != default(string)) {
        size += pbd.GetTagSize(2) + pbd.GetStringSize(ConnectionId);
      }
      if (AuthenticationArguments != null && AuthenticationArguments.Count > 0) {
        foreach (KeyValuePair element in AuthenticationArguments) {
          if(element != null)
            size += pbd.GetTagSize(3) + pbd.GetMessageSize(element, sizeCacheId);
        }
      }
      
      if (PlayerInsightSegments != null && PlayerInsightSegments.Count > 0) {
        foreach (string element in PlayerInsightSegments) {
          if(element != null)
            size += pbd.GetTagSize(4) + pbd.GetStringSize(element);
        }
      }
      
      if (ClientAPI != default(string)) {
        size += pbd.GetTagSize(5) + pbd.GetStringSize(ClientAPI);
      }
      if (ClientInfo != null && ClientInfo.Count > 0) {
        foreach (KeyValuePair element in ClientInfo) {
          if(element != null)
            size += pbd.GetTagSize(6) + pbd.GetMessageSize(element, sizeCacheId);
        }
      }
      
      if (PlayCodes != null && PlayCodes.Count > 0) {
        foreach (string element in PlayCodes) {
          if(element != null)
            size += pbd.GetTagSize(7) + pbd.GetStringSize(element);
        }
      }
      
      // The id is recorded only after the whole sum succeeds, so an exception from a nested size
      // call leaves the earlier cache entry unchanged.
      cachedSizeId = sizeCacheId;
      return cachedSize = size;
    }
		#endregion
  }

  /// <summary>
  /// Response to Authenticate: strings on 1, 2 and 4, varint booleans on 3 and 7, a single nested
  /// message on 5, repeated nested dialogs on 6 and repeated strings on 8.
  /// </summary>
  public class AuthenticateOutput : pb::IMessage {

    #region Fields
    private string token;
    public string Token {
      get { return token; }
      set { token = value; }
    }

    private string userId;
    public string UserId {
      get { return userId; }
      set { userId = value; }
    }
    
    private bool showBranding;
    public bool ShowBranding {
      get { return showBranding; }
      set { showBranding = value; }
    }
    
    private string gameFSRedirectMap;
    public string GameFSRedirectMap {
      get { return gameFSRedirectMap; }
      set { gameFSRedirectMap = value; }
    }
    
    /// <summary>
    /// The only singular nested message here; Serialize writes it only when it is non-null, and the
    /// reader replaces it whole.
    /// </summary>
    private PlayerInsightState playerInsightState = null;
    public Channel.PlayerInsightState PlayerInsightState {
      get { return playerInsightState; }
      set { playerInsightState = value; }
    }
    
    private scg::List<global::PlayerIOClient.Internal.Channel.AuthenticateStartDialog> startDialogs;
    public scg::List<global::PlayerIOClient.Internal.Channel.AuthenticateStartDialog> StartDialogs {
      get { return startDialogs; }
      set { startDialogs = value; }
    }
    
    private bool isSocialNetworkUser;
    public bool IsSocialNetworkUser {
      get { return isSocialNetworkUser; }
      set { isSocialNetworkUser = value; }
    }
    
    private scg::List<string> newPlayCodes;
    public scg::List<string> NewPlayCodes {
      get { return newPlayCodes; }
      set { newPlayCodes = value; }
    }
    
    #endregion
    #region MPB lifecycle stuff

    public void Serialize(LF writer, object sizeCacheId) {
      if (Token != default(string)) {
        writer.WriteTag(1, pb::WireType.LengthDelimited);
        writer.WriteString(Token);
      }
		
      if (UserId != default(string)) {
        writer.WriteTag(2, pb::WireType.LengthDelimited);
        writer.WriteString(UserId);
      }
      // A boolean is written only when true, so false and absent look the same on the wire, and a
      // reader leaves the field false.
      if (ShowBranding != default(bool)) {
        writer.WriteTag(3, pb::WireType.Varint);
        writer.WriteBool(ShowBranding);
      }
		
      if (GameFSRedirectMap != default(string)) {
        writer.WriteTag(4, pb::WireType.LengthDelimited);
        writer.WriteString(GameFSRedirectMap);
      }
      if (PlayerInsightState != null) {
        writer.WriteTag(5, pb::WireType.LengthDelimited);
        writer.WriteMessage(PlayerInsightState, sizeCacheId);
      }
      if (StartDialogs != null && StartDialogs.Count > 0) {
        foreach (AuthenticateStartDialog element in StartDialogs) {
          if(element != null) {
	          writer.WriteTag(6, pb::WireType.LengthDelimited);
	          writer.WriteMessage(element, sizeCacheId);
	        }
        }
      }
      if (IsSocialNetworkUser != default(bool)) {
        writer.WriteTag(7, pb::WireType.Varint);
        writer.WriteBool(IsSocialNetworkUser);
      }
      
      if (NewPlayCodes != null && NewPlayCodes.Count > 0) {
        foreach (string element in NewPlayCodes) {
          if(element != null) {
	          writer.WriteTag(8, pb::WireType.LengthDelimited);
	          writer.WriteString(element);
	        }
        }
      }
    }
    /// <summary>
    /// Same loop as the request reader. Field 5 assigns a freshly read PlayerInsightState,
    /// discarding any existing one rather than merging, while fields 6 and 8 append to their lists.
    /// </summary>
    public void Deserialize(pb::MessageReader reader) {
    	int header;
      pb::WireType wireType;
      while (reader.ReadHeader(out header, out wireType)) {
        switch (header) {
          default:
            reader.Skip(header, wireType);
            break;
          case 1: {
            if (wireType == pb::WireType.LengthDelimited) {
              Token = reader.ReadString();
            } else throw new FB.InvalidWireTypeException(1, "Token");
            break;
          }
          case 2: {
            if (wireType == pb::WireType.LengthDelimited) {
              UserId = reader.ReadString();
            } else throw new FB.InvalidWireTypeException(2, "UserId");
            break;
          }
          case 3: {
            if (wireType == pb::WireType.Varint) {
              ShowBranding = reader.ReadBool();
            } else throw new FB.InvalidWireTypeException(3, "ShowBranding");
            break;
          }
          case 4: {
            if (wireType == pb::WireType.LengthDelimited) {
              GameFSRedirectMap = reader.ReadString();
            } else throw new FB.InvalidWireTypeException(4, "GameFSRedirectMap");
            break;
          }
          case 5: {
            if (wireType == pb::WireType.LengthDelimited) {
              PlayerInsightState = reader.ReadMessage<PlayerInsightState>(new PlayerInsightState());
            } else throw new FB.InvalidWireTypeException(5, "PlayerInsightState");
            break;
          }
          case 6: {
            if (wireType == pb::WireType.LengthDelimited) {
              if (StartDialogs == null)
                StartDialogs = new scg::List<global::PlayerIOClient.Internal.Channel.AuthenticateStartDialog>();
              StartDialogs.Add(reader.ReadMessage<AuthenticateStartDialog>(new AuthenticateStartDialog()));
            } else throw new FB.InvalidWireTypeException(6, "StartDialogs");
            break;
          }
          case 7: {
            if (wireType == pb::WireType.Varint) {
              IsSocialNetworkUser = reader.ReadBool();
            } else throw new FB.InvalidWireTypeException(7, "IsSocialNetworkUser");
            break;
          }
          case 8: {
            if (wireType == pb::WireType.LengthDelimited) {
              if (NewPlayCodes == null)
                NewPlayCodes = new scg::List<string>();
              NewPlayCodes.Add(reader.ReadString());
            } else throw new FB.InvalidWireTypeException(8, "NewPlayCodes");
            break;
          }
        }
      }
    }
			private object cachedSizeId = null;
    private int cachedSize = 0;
    /// <summary>
    /// Mirrors Serialize field by field; booleans add GetBoolSize only when true, matching the
    /// true-only write.
    /// </summary>
    public int CalculateSize(object sizeCacheId) {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      int size = 0;
      
      if (Token != default(string)) {
        size += pbd.GetTagSize(1) + pbd.GetStringSize(Token);
      }
      
      if (UserId != default(string)) {
        size += pbd.GetTagSize(2) + pbd.GetStringSize(UserId);
      }
      
      if (ShowBranding != default(bool)) {
        size += pbd.GetTagSize(3) + pbd.GetBoolSize(ShowBranding);
      }
      
      if (GameFSRedirectMap != default(string)) {
        size += pbd.GetTagSize(4) + pbd.GetStringSize(GameFSRedirectMap);
      }
      if (PlayerInsightState != null) {
        size += pbd.GetTagSize(5) + pbd.GetMessageSize(PlayerInsightState, sizeCacheId);
      }
      if (StartDialogs != null && StartDialogs.Count > 0) {
        foreach (AuthenticateStartDialog element in StartDialogs) {
          if(element != null)
            size += pbd.GetTagSize(6) + pbd.GetMessageSize(element, sizeCacheId);
        }
      }
      
      if (IsSocialNetworkUser != default(bool)) {
        size += pbd.GetTagSize(7) + pbd.GetBoolSize(IsSocialNetworkUser);
      }
      if (NewPlayCodes != null && NewPlayCodes.Count > 0) {
        foreach (string element in NewPlayCodes) {
          if(element != null)
            size += pbd.GetTagSize(8) + pbd.GetStringSize(element);
        }
      }
      
      cachedSizeId = sizeCacheId;
      return cachedSize = size;
    }
		#endregion
  }

  /// <summary>
  /// Nested message naming a dialog (field 1) with its repeated key-value arguments (field 2); it
  /// appears only inside the StartDialogs list of the response.
  /// </summary>
  public class AuthenticateStartDialog : pb::IMessage {

    #region Fields
    private string name;
    public string Name {
      get { return name; }
      set { name = value; }
    }

    private scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair> arguments;
    public scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair> Arguments {
      get { return arguments; }
      set { arguments = value; }
    }
    
    #endregion
    #region MPB lifecycle stuff

    /// <summary>
    /// A null Name writes nothing; null argument entries are skipped, as in the other repeated
    /// fields.
    /// </summary>
    public void Serialize(LF writer, object sizeCacheId) {
      if (Name != default(string)) {
        writer.WriteTag(1, pb::WireType.LengthDelimited);
        writer.WriteString(Name);
      }
      if (Arguments != null && Arguments.Count > 0) {
        foreach (KeyValuePair element in Arguments) {
          if(element != null) {
	          writer.WriteTag(2, pb::WireType.LengthDelimited);
	          writer.WriteMessage(element, sizeCacheId);
	        }
        }
      }
    }
    /// <summary>
    /// Arguments is created on the first field 2 and appended to afterwards; unknown fields are
    /// skipped.
    /// </summary>
    public void Deserialize(pb::MessageReader reader) {
    	int header;
      pb::WireType wireType;
      while (reader.ReadHeader(out header, out wireType)) {
        switch (header) {
          default:
            reader.Skip(header, wireType);
            break;
          case 1: {
            if (wireType == pb::WireType.LengthDelimited) {
              Name = reader.ReadString();
            } else throw new FB.InvalidWireTypeException(1, "Name");
            break;
          }
          case 2: {
            if (wireType == pb::WireType.LengthDelimited) {
              if (Arguments == null)
                Arguments = new scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair>();
              Arguments.Add(reader.ReadMessage<KeyValuePair>(new KeyValuePair()));
            } else throw new FB.InvalidWireTypeException(2, "Arguments");
            break;
          }
        }
      }
    }
			private object cachedSizeId = null;
    private int cachedSize = 0;
    /// <summary>
    /// Cached per sizeCacheId like the other messages; a parent passes its own id down here through
    /// GetMessageSize.
    /// </summary>
    public int CalculateSize(object sizeCacheId) {
      if(cachedSizeId == sizeCacheId)
        return cachedSize;
      int size = 0;
      
      if (Name != default(string)) {
        size += pbd.GetTagSize(1) + pbd.GetStringSize(Name);
      }
      if (Arguments != null && Arguments.Count > 0) {
        foreach (KeyValuePair element in Arguments) {
          if(element != null)
            size += pbd.GetTagSize(2) + pbd.GetMessageSize(element, sizeCacheId);
        }
      }
      
      cachedSizeId = sizeCacheId;
      return cachedSize = size;
    }
		#endregion
  }

  public abstract partial class AuthenticateCaller<T> {
    /// <summary>
    /// Same pattern as ConnectCaller, but aimed at method id 13 and carrying authentication
    /// arguments and play codes.
    /// </summary>
    public global::PlayerIOClient.Internal.Channel Channel;
    private Callback<T> onSuccess;
    public string GameId;
    public string ConnectionId;
    /// <summary>
    /// Kept as a dictionary here and turned into key-value messages by ConvertUtil.Convert when the
    /// request is built.
    /// </summary>
    public scg::Dictionary<string, string> AuthenticationArguments;
    public scg::List<string> PlayerInsightSegments;
    public string ClientAPI;
    public scg::Dictionary<string, string> ClientInfo;
    public scg::List<string> PlayCodes;
    public abstract T Convert(AuthenticateOutput output);
    /// <summary>
    /// Blocking request with method id 13. AuthenticationArguments and ClientInfo are converted;
    /// PlayerInsightSegments and PlayCodes are the same list objects this caller holds.
    /// </summary>
    public T Call() {
      return Convert(Channel.Call<global::PlayerIOClient.Internal.Channel.AuthenticateArgs, global::PlayerIOClient.Internal.Channel.AuthenticateOutput, PlayerIOError>(13, new global::PlayerIOClient.Internal.Channel.AuthenticateArgs{
        GameId = GameId, 
        ConnectionId = ConnectionId, 
        AuthenticationArguments = ConvertUtil.Convert(AuthenticationArguments), 
        PlayerInsightSegments = PlayerInsightSegments, 
        ClientAPI = ClientAPI, 
        ClientInfo = ConvertUtil.Convert(ClientInfo), 
        PlayCodes = PlayCodes
      }));
    }

    /// <summary>
    /// Single-use like ConnectCaller.CallAsync: inUse is set before the request is sent, and a
    /// second call on this instance throws.
    /// </summary>
    public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
      if (inUse) throw new System.Exception("Caller already in use");
      inUse = true;
      this.onSuccess = onSuccess;
      Channel.Call<global::PlayerIOClient.Internal.Channel.AuthenticateArgs, global::PlayerIOClient.Internal.Channel.AuthenticateOutput, PlayerIOError>(13, new global::PlayerIOClient.Internal.Channel.AuthenticateArgs{
        GameId = GameId, 
        ConnectionId = ConnectionId, 
        AuthenticationArguments = ConvertUtil.Convert(AuthenticationArguments), 
        PlayerInsightSegments = PlayerInsightSegments, 
        ClientAPI = ClientAPI, 
        ClientInfo = ConvertUtil.Convert(ClientInfo), 
        PlayCodes = PlayCodes
      }, success, onError); 
    }
    
    /// <summary>
    /// Converts first, then calls onSuccess only if it is non-null.
    /// </summary>
    private void success(AuthenticateOutput output) {
    	T t = Convert(output);
    
      if(onSuccess != null)
        onSuccess(t);
    }
    
    private bool inUse = false;
  }

  #endregion
}
public abstract partial class Channel {
  #region Generated protocol buffer message classes
  public partial class CreateRoomArgs : pb::IMessage {

    #region Fields
    private string el;
    /// <summary>
    /// Field 1; the remaining properties map to fields 2 (RoomType), 3 (Visible, varint), 4
    /// (repeated RoomData messages) and 5 (IsDevRoom, varint).
    /// </summary>
    public string RoomId {
      get { return el; }
      set { el = value; }
    }

    private string em;
    public string RoomType {
      get { return em; }
      set { em = value; }
    }

    private bool en;
    public bool Visible {
      get { return en; }
      set { en = value; }
    }
    
    private scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair> eo;
    public scg::List<global::PlayerIOClient.Internal.Channel.KeyValuePair> RoomData {
      get { return eo; }
      set { eo = value; }
    }
    
    private bool eq;
    public bool IsDevRoom {
      get { return eq; }
      set { eq = value; }
    }
    
    #endregion

    /// <summary>
    /// Writes fields in number order with the same presence rules as the other messages: non-null
    /// strings, true booleans and non-null RoomData entries only.
    /// </summary>
    public void Serialize(LF writer, object sizeCacheId) {
      if (RoomId != default(string)) {
        writer.WriteTag(1, pb::WireType.LengthDelimited);
        writer.WriteString(RoomId);
      }
		
      if (RoomType != default(string)) {
        writer.WriteTag(2, pb::WireType.LengthDelimited);
        writer.WriteString(RoomType);
      }
      // A false Visible is omitted entirely, so a reader that finds no field 3 gets the default
      // false.
      if (Visible != default(bool)) {
        writer.WriteTag(3, pb::WireType.Varint);
        writer.WriteBool(Visible);
      }
      if (RoomData != null && RoomData.Count > 0) {
        foreach (KeyValuePair element in RoomData) {
          if(element != null) {
	          writer.WriteTag(4, pb::WireType.LengthDelimited);
	          writer.WriteMessage(element, sizeCacheId);
	        }
        }
      }
      if (IsDevRoom != default(bool)) {
        writer.WriteTag(5, pb::WireType.Varint);
        writer.WriteBool(IsDevRoom);
      }
    }
  }
  #endregion
}
}

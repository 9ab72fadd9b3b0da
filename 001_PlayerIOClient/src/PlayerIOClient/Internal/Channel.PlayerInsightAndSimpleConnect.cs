/*
 * Defines the wire messages and caller helpers the Channel uses for a currency dump, a currency
 * payment notice, a connect request and a register request. Each message class writes its set
 * fields as field-number and wire-type pairs through MPB.MessageWriter. It reads them back by
 * looping over MPB.MessageReader headers, and reports its encoded length through CalculateSize,
 * which caches its last result per sizeCacheId object. Each caller class holds request values in
 * public fields, copies them into a fresh request message and hands it with a fixed method number
 * to Channel.Call, either blocking or with success and error callbacks. The async path stores the
 * user's success callback in a field that a private success method invokes when the typed response
 * arrives. The connect caller also maps the response into its own result type through the abstract
 * Convert.
 */
using Client_ClientInfo = PlayerIOClient.Internal.Channel.KeyValuePair;
using Client_PlayerInsightState = PlayerIOClient.Internal.Channel.PlayerInsightState;
using ECommerce_CurrencyDump = PlayerIOClient.Internal.Channel.PlayerInsightTrackEventsArgs;
using Client_SimpleRegister = PlayerIOClient.Internal.Channel.SimpleRegisterArgs;
using MessageBroker = PlayerIOClient.Internal.Channel;
using Converter = PlayerIOClient.Internal.ConvertUtil;
namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {
        public partial class ECommerce_CurrencyDumpResponse : MPB.IMessage
        {
            /// <summary>
            /// Returns a size of zero because this response part encodes no fields, yet it still
            /// records the result against sizeCacheId so a repeat call with the same object takes
            /// the early return.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                // This is a reference comparison on the cache object: passing the same object
                // again reuses cachedSize, while any other object forces a recompute that replaces
                // the stored pair.
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                else
                {
                    int size = 0;
                    cachedSizeId = sizeCacheId;
                    cachedSize = (size);
                    return size;
                }
            }
            /// <summary>
            /// The cache key and the cached size form one pair, and CalculateSize always writes
            /// them together, so the stored size belongs to the stored key.
            /// </summary>
            private object cachedSizeId = null;
            private int cachedSize = 0;
        }
        /// <summary>
        /// Sends a currency-dump request carrying a list of earn-currency events under method
        /// number 311. The response carries no data, so success only signals completion.
        /// </summary>
        public class ECommerce_CurrencyDumpCaller
        {
            /// <summary>
            /// Must be set before Call or CallAsync, since both dereference it directly.
            /// </summary>
            public MessageBroker Channel;
            private Callback onSuccess;
            /// <summary>
            /// Assigned by reference into the request's identifier495, so the list sent is the
            /// caller's own list object rather than a copy.
            /// </summary>
            public System.Collections.Generic.List<ECommerce_EarnCurrencyEvent> Events;
            /// <summary>
            /// This is the blocking variant, and it ignores the returned response object. It
            /// neither reads nor sets inUse, so it can run any number of times on one instance.
            /// </summary>
            public void Call()
            {
                // Method number 311 here must stay the same as in CallAsync so both paths reach
                // the same remote call.
                Channel.Call<ECommerce_CurrencyDump, ECommerce_CurrencyDumpResponse, PlayerIOError>(311, new ECommerce_CurrencyDump()
                {
                    identifier495 = Events,
                });
            }
            public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
            {
                // This is a one-shot guard: inUse becomes true on the first async call and nothing
                // in this class sets it back, so a second CallAsync on the same instance reaches
                // the throw below.
                if (!inUse)
                {
                    inUse = true;
                    // Stored before the request is issued because success reads this field. If the
                    // channel reported success immediately, a field set afterwards would miss the
                    // callback.
                    this.onSuccess = onSuccess;
                    // The response is routed to the private success wrapper, because onSuccess
                    // takes no argument while the channel delivers a typed response. onError is
                    // passed straight through.
                    Channel.Call<ECommerce_CurrencyDump, ECommerce_CurrencyDumpResponse, PlayerIOError>(311, new ECommerce_CurrencyDump()
                    {
                        identifier495 = Events,
                    }, new Callback<ECommerce_CurrencyDumpResponse>(success), onError);
                }
                else
                {
                    // Reuse is reported by throwing synchronously from CallAsync, not through
                    // onError.
                    throw new System.Exception("Caller already in use");
                }
            }
            /// <summary>
            /// Drops the empty response and calls the stored callback. A null onSuccess is allowed
            /// and simply makes completion silent.
            /// </summary>
            private void success(ECommerce_CurrencyDumpResponse output)
            {
                if (onSuccess != null)
                {
                    onSuccess();
                }
            }
            private bool inUse = false;
        }
        /// <summary>
        /// Request message for method 314, with a currency name as field 1 (length-delimited
        /// string) and an amount as field 2 (varint int32).
        /// </summary>
        public class ECommerce_CurrencyPaymentInitiated : MPB.IMessage
        {
            private string _Currency;
            private int _Amount;
            public string Currency
            {
                get { return _Currency; }
                set { _Currency = value; }
            }
            public int Amount
            {
                get { return _Amount; }
                set { _Amount = value; }
            }
            /// <summary>
            /// Writes only fields that differ from their defaults, so a null Currency or an Amount
            /// of 0 produces no bytes. Deserialize then leaves those properties at null and 0, so
            /// the round trip still keeps the values.
            /// </summary>
            public void Serialize(MPB.MessageWriter writer, object sizeCacheId)
            {
                if (Currency != null)
                {
                    writer.WriteTag(1, MPB.WireType.LengthDelimited);
                    writer.WriteString(Currency);
                }
                // Negative amounts are non-zero and are written; their byte count is whatever
                // WriteInt32 emits, and CalculateSize mirrors it through GetInt32Size.
                if (Amount != 0)
                {
                    writer.WriteTag(2, MPB.WireType.Varint);
                    writer.WriteInt32(Amount);
                }
            }
            /// <summary>
            /// Reads headers until the reader reports no more and dispatches on the field number. A
            /// later occurrence of the same tag overwrites the earlier value.
            /// </summary>
            public void Deserialize(MPB.MessageReader reader)
            {
                int tag;
                MPB.WireType type;
                while (reader.ReadHeader(out tag, out type))
                {
                    switch (tag)
                    {
                        case 1:
                            // Currency
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                Currency = reader.ReadString();
                            }
                            else
                            {
                                // A known field number arriving with the wrong wire type aborts
                                // the whole read instead of being skipped.
                                throw new MPB.MessageException.InvalidWireTypeException(1, "Currency");
                            }
                            break;
                        case 2:
                            // Amount
                            if (type == MPB.WireType.Varint)
                            {
                                Amount = reader.ReadInt32();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(2, "Amount");
                            }
                            break;
                        default:
                            // Unknown field numbers are skipped according to their wire type, so
                            // payloads that carry extra fields still parse.
                            reader.Skip(tag, type);
                            break;
                    }
                }
            }
            /// <summary>
            /// Must add up exactly the bytes Serialize writes, under the same conditions, so that
            /// any length computed from it matches the payload.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                else
                {
                    // For example, Currency null and Amount 0 skip both branches and give 0, which
                    // matches Serialize writing nothing for that message.
                    int size = 0;
                    if (Currency != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(1) + MPB.SizeCalculator.GetStringSize(Currency);
                    }
                    if (Amount != 0)
                    {
                        size += MPB.SizeCalculator.GetTagSize(2) + MPB.SizeCalculator.GetInt32Size(Amount);
                    }
                    // The result is tied to this cache object only. If Currency or Amount change
                    // afterwards and sizing runs again with the same object, the earlier size is
                    // returned, so fields should be final before sizing with a given object.
                    cachedSizeId = sizeCacheId;
                    cachedSize = (size);
                    return size;
                }
            }
            private object cachedSizeId = null;
            private int cachedSize = 0;
        }
        /// <summary>
        /// Empty response for method 314: Serialize writes nothing, and Deserialize consumes and
        /// discards any payload.
        /// </summary>
        public class ECommerce_CurrencyPaymentInitiatedResponse : MPB.IMessage
        {
            public void Serialize(MPB.MessageWriter writer, object sizeCacheId)
            {
            }
            public void Deserialize(MPB.MessageReader reader)
            {
                int tag;
                MPB.WireType type;
                // Every header is skipped without any wire-type check, so unlike the request
                // classes this reader never raises InvalidWireTypeException itself.
                while (reader.ReadHeader(out tag, out type))
                    reader.Skip(tag, type);
            }
            /// <summary>
            /// Always sizes to zero, consistent with the empty Serialize, while still updating the
            /// cache pair.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                else
                {
                    int size = 0;
                    cachedSizeId = sizeCacheId;
                    cachedSize = (size);
                    return size;
                }
            }
            private object cachedSizeId = null;
            private int cachedSize = 0;
        }
        /// <summary>
        /// Caller for method 314. It follows the same pattern as the currency-dump caller, but
        /// builds the request from the Currency and Amount fields.
        /// </summary>
        public class ECommerce_CurrencyPaymentInitiatedCaller
        {
            public MessageBroker Channel;
            private Callback onSuccess;
            public string Currency;
            public int Amount;
            public void Call()
            {
                // Field values are read into a new message at call time, so changing Currency or
                // Amount after Call returns has no effect on what was sent.
                Channel.Call<ECommerce_CurrencyPaymentInitiated, ECommerce_CurrencyPaymentInitiatedResponse, PlayerIOError>(314, new ECommerce_CurrencyPaymentInitiated()
                {
                    Currency = Currency,
                    Amount = Amount,
                });
            }
            public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    // Set before sending, and nothing in this class resets it, so each instance
                    // supports one async request.
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<ECommerce_CurrencyPaymentInitiated, ECommerce_CurrencyPaymentInitiatedResponse, PlayerIOError>(314, new ECommerce_CurrencyPaymentInitiated()
                    {
                        Currency = Currency,
                        Amount = Amount,
                    }, new Callback<ECommerce_CurrencyPaymentInitiatedResponse>(success), onError);
                }
                else
                {
                    // Same synchronous rejection of reuse as the currency-dump caller.
                    throw new System.Exception("Caller already in use");
                }
            }
            /// <summary>
            /// Ignores the empty response and notifies the stored callback if one was given.
            /// </summary>
            private void success(ECommerce_CurrencyPaymentInitiatedResponse output)
            {
                if (onSuccess != null)
                {
                    onSuccess();
                }
            }
            private bool inUse = false;
        }
        /// <summary>
        /// Connect request for method 400. It carries the game id, login credentials, player
        /// insight segments, client API name and client info pairs as fields 1 to 6.
        /// </summary>
        public class Client_Connect : MPB.IMessage
        {
            private string _GameId;
            private string _UsernameOrEmail;
            private string _Password;
            private System.Collections.Generic.List<string> _PlayerInsightSegments;
            private string _ClientAPI;
            /// <summary>
            /// Repeated nested key/value messages; Serialize writes each element as its own field-6
            /// entry.
            /// </summary>
            private System.Collections.Generic.List<Client_ClientInfo> _ClientInfo;
            /// <summary>
            /// Game ID
            /// </summary>
            public string GameId
            {
                get { return _GameId; }
                set { _GameId = value; }
            }
            /// <summary>
            /// Username or email
            /// </summary>
            public string UsernameOrEmail
            {
                get { return _UsernameOrEmail; }
                set { _UsernameOrEmail = value; }
            }
            /// <summary>
            /// Password
            /// </summary>
            public string Password
            {
                get { return _Password; }
                set { _Password = value; }
            }
            /// <summary>
            /// PlayerInsightSegments
            /// </summary>
            public System.Collections.Generic.List<string> PlayerInsightSegments
            {
                get { return _PlayerInsightSegments; }
                set { _PlayerInsightSegments = value; }
            }
            /// <summary>
            /// ClientAPI
            /// </summary>
            public string ClientAPI
            {
                get { return _ClientAPI; }
                set { _ClientAPI = value; }
            }
            /// <summary>
            /// ClientInfo
            /// </summary>
            public System.Collections.Generic.List<Client_ClientInfo> ClientInfo
            {
                get { return _ClientInfo; }
                set { _ClientInfo = value; }
            }
            /// <summary>
            /// Fields are emitted in tag order 1 to 6, each only when set. Repeated fields write
            /// one tag per non-null element, so a null list, an empty list and a list holding only
            /// nulls all produce nothing.
            /// </summary>
            public void Serialize(MPB.MessageWriter writer, object sizeCacheId)
            {
                if (GameId != null)
                {
                    writer.WriteTag(1, MPB.WireType.LengthDelimited);
                    writer.WriteString(GameId);
                }
                if (UsernameOrEmail != null)
                {
                    writer.WriteTag(2, MPB.WireType.LengthDelimited);
                    writer.WriteString(UsernameOrEmail);
                }
                if (Password != null)
                {
                    writer.WriteTag(3, MPB.WireType.LengthDelimited);
                    writer.WriteString(Password);
                }
                // For example, segments ["a", null, "b"] write two field-4 entries, and reading
                // them back yields a list of two, so nulls inside the list do not survive a round
                // trip.
                if (PlayerInsightSegments != null && PlayerInsightSegments.Count > 0)
                {
                    foreach (var element in PlayerInsightSegments)
                    {
                        if (element != null)
                        {
                            writer.WriteTag(4, MPB.WireType.LengthDelimited);
                            writer.WriteString(element);
                        }
                    }
                }
                if (ClientAPI != null)
                {
                    writer.WriteTag(5, MPB.WireType.LengthDelimited);
                    writer.WriteString(ClientAPI);
                }
                if (ClientInfo != null && ClientInfo.Count > 0)
                {
                    foreach (var element in ClientInfo)
                    {
                        if (element != null)
                        {
                            writer.WriteTag(6, MPB.WireType.LengthDelimited);
                            // The sizeCacheId given to this message is forwarded to each element,
                            // the same object CalculateSize passes to GetMessageSize, so both
                            // paths use one cache key per element.
                            writer.WriteMessage(element, sizeCacheId);
                        }
                    }
                }
            }
            /// <summary>
            /// Repeated fields append one item per occurrence and create their list on first use. A
            /// payload with no field 4 or 6 leaves that property null rather than an empty list.
            /// </summary>
            public void Deserialize(MPB.MessageReader reader)
            {
                int tag;
                MPB.WireType type;
                while (reader.ReadHeader(out tag, out type))
                {
                    switch (tag)
                    {
                        case 1:
                            // GameId
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                GameId = reader.ReadString();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(1, "GameId");
                            }
                            break;
                        case 2:
                            // UsernameOrEmail
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                UsernameOrEmail = reader.ReadString();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(2, "UsernameOrEmail");
                            }
                            break;
                        case 3:
                            // Password
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                Password = reader.ReadString();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(3, "Password");
                            }
                            break;
                        case 4:
                            // PlayerInsightSegments
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                // If PlayerInsightSegments was already set before Deserialize, new
                                // entries are appended to that existing list instead of replacing
                                // it.
                                if (PlayerInsightSegments == null) PlayerInsightSegments = new System.Collections.Generic.List<string>();
                                PlayerInsightSegments.Add(reader.ReadString());
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(4, "PlayerInsightSegments");
                            }
                            break;
                        case 5:
                            // ClientAPI
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                ClientAPI = reader.ReadString();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(5, "ClientAPI");
                            }
                            break;
                        case 6:
                            // ClientInfo
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                if (ClientInfo == null) ClientInfo = new System.Collections.Generic.List<Client_ClientInfo>();
                                // A fresh key/value instance is handed to ReadMessage, whose
                                // returned value is appended to the list.
                                ClientInfo.Add(reader.ReadMessage<Client_ClientInfo>(new Client_ClientInfo()));
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(6, "ClientInfo");
                            }
                            break;
                        default:
                            reader.Skip(tag, type);
                            break;
                    }
                }
            }
            /// <summary>
            /// Mirrors Serialize branch for branch, including skipping null list elements, so the
            /// total matches the bytes written.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                else
                {
                    int size = 0;
                    if (GameId != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(1) + MPB.SizeCalculator.GetStringSize(GameId);
                    }
                    if (UsernameOrEmail != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(2) + MPB.SizeCalculator.GetStringSize(UsernameOrEmail);
                    }
                    if (Password != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(3) + MPB.SizeCalculator.GetStringSize(Password);
                    }
                    if (PlayerInsightSegments != null && PlayerInsightSegments.Count > 0)
                    {
                        foreach (var element in PlayerInsightSegments)
                        {
                            if (element != null)
                            {
                                size += MPB.SizeCalculator.GetTagSize(4) + MPB.SizeCalculator.GetStringSize(element);
                            }
                        }
                    }
                    if (ClientAPI != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(5) + MPB.SizeCalculator.GetStringSize(ClientAPI);
                    }
                    if (ClientInfo != null && ClientInfo.Count > 0)
                    {
                        foreach (var element in ClientInfo)
                        {
                            if (element != null)
                            {
                                // Nested sizes use the same cache object, so an element already
                                // sized under this key is answered from its own cache rather than
                                // recomputed.
                                size += MPB.SizeCalculator.GetTagSize(6) + MPB.SizeCalculator.GetMessageSize(element, sizeCacheId);
                            }
                        }
                    }
                    cachedSizeId = sizeCacheId;
                    cachedSize = (size);
                    return size;
                }
            }
            private object cachedSizeId = null;
            private int cachedSize = 0;
        }
        /// <summary>
        /// Connect response with fields 1 to 6: token, user id, branding flag, redirect map string,
        /// partner id and a nested player insight state message.
        /// </summary>
        public class Client_ConnectResponse : MPB.IMessage
        {
            private string _Token;
            private string _UserId;
            private bool _ShowBranding;
            private string _GameFSRedirectMap;
            private string _PartnerId;
            private Client_PlayerInsightState _PlayerInsightState;
            /// <summary>
            /// Token to use when requesting the game layer
            /// </summary>
            public string Token
            {
                get { return _Token; }
                set { _Token = value; }
            }
            /// <summary>
            /// User ID
            /// </summary>
            public string UserId
            {
                get { return _UserId; }
                set { _UserId = value; }
            }
            /// <summary>
            /// Whether to show branding message
            /// </summary>
            public bool ShowBranding
            {
                get { return _ShowBranding; }
                set { _ShowBranding = value; }
            }
            /// <summary>
            /// GameFSRedirectMap
            /// </summary>
            public string GameFSRedirectMap
            {
                get { return _GameFSRedirectMap; }
                set { _GameFSRedirectMap = value; }
            }
            /// <summary>
            /// PartnerId
            /// </summary>
            public string PartnerId
            {
                get { return _PartnerId; }
                set { _PartnerId = value; }
            }
            /// <summary>
            /// PlayerInsightState containing realtimesegments and state for a player
            /// </summary>
            public Client_PlayerInsightState PlayerInsightState
            {
                get { return _PlayerInsightState; }
                set { _PlayerInsightState = value; }
            }
            public void Serialize(MPB.MessageWriter writer, object sizeCacheId)
            {
                if (Token != null)
                {
                    writer.WriteTag(1, MPB.WireType.LengthDelimited);
                    writer.WriteString(Token);
                }
                if (UserId != null)
                {
                    writer.WriteTag(2, MPB.WireType.LengthDelimited);
                    writer.WriteString(UserId);
                }
                // False is the default and is left off the wire. Deserialize leaves ShowBranding
                // false when field 3 is absent, so both values round-trip.
                if (ShowBranding != false)
                {
                    writer.WriteTag(3, MPB.WireType.Varint);
                    writer.WriteBool(ShowBranding);
                }
                if (GameFSRedirectMap != null)
                {
                    writer.WriteTag(4, MPB.WireType.LengthDelimited);
                    writer.WriteString(GameFSRedirectMap);
                }
                if (PartnerId != null)
                {
                    writer.WriteTag(5, MPB.WireType.LengthDelimited);
                    writer.WriteString(PartnerId);
                }
                if (PlayerInsightState != null)
                {
                    writer.WriteTag(6, MPB.WireType.LengthDelimited);
                    writer.WriteMessage(PlayerInsightState, sizeCacheId);
                }
            }
            /// <summary>
            /// Fields absent from the payload keep the instance's existing values; on a fresh
            /// instance these are null strings, false and a null PlayerInsightState.
            /// </summary>
            public void Deserialize(MPB.MessageReader reader)
            {
                int tag;
                MPB.WireType type;
                while (reader.ReadHeader(out tag, out type))
                {
                    switch (tag)
                    {
                        case 1:
                            // Token
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                Token = reader.ReadString();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(1, "Token");
                            }
                            break;
                        case 2:
                            // UserId
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                UserId = reader.ReadString();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(2, "UserId");
                            }
                            break;
                        case 3:
                            // ShowBranding
                            if (type == MPB.WireType.Varint)
                            {
                                ShowBranding = reader.ReadBool();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(3, "ShowBranding");
                            }
                            break;
                        case 4:
                            // GameFSRedirectMap
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                GameFSRedirectMap = reader.ReadString();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(4, "GameFSRedirectMap");
                            }
                            break;
                        case 5:
                            // PartnerId
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                PartnerId = reader.ReadString();
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(5, "PartnerId");
                            }
                            break;
                        case 6:
                            // PlayerInsightState
                            if (type == MPB.WireType.LengthDelimited)
                            {
                                // A new state object is read for each field-6 occurrence, so if
                                // field 6 appears more than once only the last one is kept.
                                PlayerInsightState = reader.ReadMessage<Client_PlayerInsightState>(new Client_PlayerInsightState());
                            }
                            else
                            {
                                throw new MPB.MessageException.InvalidWireTypeException(6, "PlayerInsightState");
                            }
                            break;
                        default:
                            reader.Skip(tag, type);
                            break;
                    }
                }
            }
            /// <summary>
            /// Uses the same conditions as Serialize, and takes the nested state's size from
            /// GetMessageSize with the shared cache object.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (cachedSizeId == sizeCacheId)
                {
                    return cachedSize;
                }
                else
                {
                    int size = 0;
                    if (Token != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(1) + MPB.SizeCalculator.GetStringSize(Token);
                    }
                    if (UserId != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(2) + MPB.SizeCalculator.GetStringSize(UserId);
                    }
                    if (ShowBranding != false)
                    {
                        size += MPB.SizeCalculator.GetTagSize(3) + MPB.SizeCalculator.GetBoolSize(ShowBranding);
                    }
                    if (GameFSRedirectMap != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(4) + MPB.SizeCalculator.GetStringSize(GameFSRedirectMap);
                    }
                    if (PartnerId != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(5) + MPB.SizeCalculator.GetStringSize(PartnerId);
                    }
                    if (PlayerInsightState != null)
                    {
                        size += MPB.SizeCalculator.GetTagSize(6) + MPB.SizeCalculator.GetMessageSize(PlayerInsightState, sizeCacheId);
                    }
                    cachedSizeId = sizeCacheId;
                    cachedSize = (size);
                    return size;
                }
            }
            private object cachedSizeId = null;
            private int cachedSize = 0;
        }
        /// <summary>
        /// Generic connect caller for method 400. Subclasses choose the result type by implementing
        /// Convert on the raw response.
        /// </summary>
        public abstract class Client_ConnectCaller<T>
        {
            public MessageBroker Channel;
            private Callback<T> onSuccess;
            /// <summary>
            /// Game ID
            /// </summary>
            public string GameId;
            /// <summary>
            /// Username or email
            /// </summary>
            public string UsernameOrEmail;
            /// <summary>
            /// Password
            /// </summary>
            public string Password;
            /// <summary>
            /// PlayerInsightSegments
            /// </summary>
            public System.Collections.Generic.List<string> PlayerInsightSegments;
            /// <summary>
            /// ClientAPI
            /// </summary>
            public string ClientAPI;
            /// <summary>
            /// ClientInfo
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> ClientInfo;
            /// <summary>
            /// Called on the response in both paths. Its return value is the result of Call and the
            /// value handed to the async success callback.
            /// </summary>
            public abstract T Convert(Client_ConnectResponse output);
            /// <summary>
            /// Blocking path: the response from Channel.Call goes straight into Convert, and the
            /// converted value is returned.
            /// </summary>
            public T Call()
            {
                // The caller's ClientInfo dictionary becomes the message's key/value list through
                // ConvertUtil.Convert at the moment of sending.
                return Convert(Channel.Call<Client_Connect, Client_ConnectResponse, PlayerIOError>(400, new Client_Connect()
                {
                    GameId = GameId,
                    UsernameOrEmail = UsernameOrEmail,
                    Password = Password,
                    PlayerInsightSegments = PlayerInsightSegments,
                    ClientAPI = ClientAPI,
                    ClientInfo = Converter.Convert(ClientInfo),
                }));
            }
            /// <summary>
            /// Same one-shot guard as the other callers: a second call on this instance throws
            /// before anything is sent.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    // Uses the same field mapping as Call, so the blocking and async paths send
                    // identical requests for identical field values.
                    Channel.Call<Client_Connect, Client_ConnectResponse, PlayerIOError>(400, new Client_Connect()
                    {
                        GameId = GameId,
                        UsernameOrEmail = UsernameOrEmail,
                        Password = Password,
                        PlayerInsightSegments = PlayerInsightSegments,
                        ClientAPI = ClientAPI,
                        ClientInfo = Converter.Convert(ClientInfo),
                    }, new Callback<Client_ConnectResponse>(success), onError);
                }
                else
                {
                    throw new System.Exception("Caller already in use");
                }
            }
            private void success(Client_ConnectResponse output)
            {
                // Convert runs even when no success callback was supplied, so the conversion
                // happens on every successful async response.
                T converted = Convert(output);
                if (onSuccess != null)
                {
                    onSuccess(converted);
                }
            }
            /// <summary>
            /// Only ever set, to true, inside CallAsync.
            /// </summary>
            private bool inUse = false;
        }
        public partial class SimpleRegisterArgs : MPB.IMessage
        {
            /// <summary>
            /// These are backing fields for a register request. The public properties identifier522
            /// to identifier532 each expose one of them in declaration order.
            /// </summary>
            private string _GameId;
            private string _Username;
            private string _Password;
            private string _Email;
            private string _CaptchaKey;
            private string _CaptchaValue;
            /// <summary>
            /// Extra data and client info share the key/value element type and differ on the wire
            /// only by field number, 5 versus 11.
            /// </summary>
            private System.Collections.Generic.List<Client_ClientInfo> _ExtraData;
            private string _PartnerId;
            private System.Collections.Generic.List<string> _PlayerInsightSegments;
            private string _ClientAPI;
            private System.Collections.Generic.List<Client_ClientInfo> _ClientInfo;
            public string identifier522
            {
                get { return _GameId; }
                set { _GameId = value; }
            }
            public string identifier523
            {
                get { return _Username; }
                set { _Username = value; }
            }
            public string identifier524
            {
                get { return _Password; }
                set { _Password = value; }
            }
            public string identifier525
            {
                get { return _Email; }
                set { _Email = value; }
            }
            public string identifier526
            {
                get { return _CaptchaKey; }
                set { _CaptchaKey = value; }
            }
            public string identifier527
            {
                get { return _CaptchaValue; }
                set { _CaptchaValue = value; }
            }
            public System.Collections.Generic.List<Client_ClientInfo> identifier528
            {
                get { return _ExtraData; }
                set { _ExtraData = value; }
            }
            public string identifier529
            {
                get { return _PartnerId; }
                set { _PartnerId = value; }
            }
            public System.Collections.Generic.List<string> identifier530
            {
                get { return _PlayerInsightSegments; }
                set { _PlayerInsightSegments = value; }
            }
            public string identifier531
            {
                get { return _ClientAPI; }
                set { _ClientAPI = value; }
            }
            public System.Collections.Generic.List<Client_ClientInfo> identifier532
            {
                get { return _ClientInfo; }
                set { _ClientInfo = value; }
            }
            /// <summary>
            /// Field numbers do not follow property order: identifier526 and identifier527 are
            /// written as fields 6 and 7, then the identifier528 list as field 5, then fields 8 to
            /// 11. Readers that dispatch on field number, like the Deserialize methods here, are
            /// unaffected by this order.
            /// </summary>
            public void Serialize(MPB.MessageWriter writer, object sizeCacheId)
            {
                if (identifier522 != null)
                {
                    writer.WriteTag(1, MPB.WireType.LengthDelimited);
                    writer.WriteString(identifier522);
                }
                if (identifier523 != null)
                {
                    writer.WriteTag(2, MPB.WireType.LengthDelimited);
                    writer.WriteString(identifier523);
                }
                if (identifier524 != null)
                {
                    writer.WriteTag(3, MPB.WireType.LengthDelimited);
                    writer.WriteString(identifier524);
                }
                if (identifier525 != null)
                {
                    writer.WriteTag(4, MPB.WireType.LengthDelimited);
                    writer.WriteString(identifier525);
                }
                if (identifier526 != null)
                {
                    writer.WriteTag(6, MPB.WireType.LengthDelimited);
                    writer.WriteString(identifier526);
                }
                if (identifier527 != null)
                {
                    writer.WriteTag(7, MPB.WireType.LengthDelimited);
                    writer.WriteString(identifier527);
                }
                // Each non-null key/value element becomes its own field-5 entry; null elements and
                // empty or null lists write nothing.
                if (identifier528 != null && identifier528.Count > 0)
                {
                    foreach (var element in identifier528)
                    {
                        if (element != null)
                        {
                            writer.WriteTag(5, MPB.WireType.LengthDelimited);
                            writer.WriteMessage(element, sizeCacheId);
                        }
                    }
                }
                if (identifier529 != null)
                {
                    writer.WriteTag(8, MPB.WireType.LengthDelimited);
                    writer.WriteString(identifier529);
                }
                // Segment strings repeat field 9 once per non-null entry, the same scheme
                // Client_Connect uses for its field 4.
                if (identifier530 != null && identifier530.Count > 0)
                {
                    foreach (var element in identifier530)
                    {
                        if (element != null)
                        {
                            writer.WriteTag(9, MPB.WireType.LengthDelimited);
                            writer.WriteString(element);
                        }
                    }
                }
                if (identifier531 != null)
                {
                    writer.WriteTag(10, MPB.WireType.LengthDelimited);
                    writer.WriteString(identifier531);
                }
                // Client info entries are written as field 11, with sizeCacheId forwarded to each
                // nested message as in Client_Connect.
                if (identifier532 != null && identifier532.Count > 0)
                {
                    foreach (var element in identifier532)
                    {
                        if (element != null)
                        {
                            writer.WriteTag(11, MPB.WireType.LengthDelimited);
                            writer.WriteMessage(element, sizeCacheId);
                        }
                    }
                }
            }
        }
    }
}

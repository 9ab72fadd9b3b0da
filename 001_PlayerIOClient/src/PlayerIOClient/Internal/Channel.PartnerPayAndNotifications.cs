/*
 * Defines message types that write themselves to a tagged field stream and read themselves back,
 * plus caller objects that build a request, send it through a Channel under a fixed numeric code,
 * and deliver the result. Every message type follows one pattern: Serialize writes only fields
 * that hold non-default values, Deserialize loops over incoming field headers, and CalculateSize
 * caches its total against an identity token supplied by the caller. Caller objects copy their
 * public fields into a new request on every call. In the callback form, each caller instance
 * accepts only one asynchronous call. The alias makes Caller name the enclosing Channel class, so
 * Caller.X means a type nested in this file.
 */
using Caller = PlayerIOClient.Internal.Channel;
namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {
        public abstract partial class CallerBase<T>
        {
            private bool inUse = false;
            /// <summary>
            /// Protected, so only derived types can construct a CallerBase.
            /// </summary>
            protected CallerBase() { }
        }
        
        
        /// <summary>
        /// Request with a string Key in field 1 and an unsigned Count in field 2. A null Key or a
        /// zero Count is left off the wire, so a reader that builds a fresh instance sees null or 0
        /// for it again.
        /// </summary>
        public class DataLoadRequest : PlayerIOClient.Internal.MPB.IMessage
        {
            private string _Key;
            
            /// <summary>
            /// Zero also means "not sent". Serialize and CalculateSize both skip the field when
            /// Count is 0.
            /// </summary>
            private uint _Count;
            
            public string Key
            {
                get
                {
                    return _Key;
                }
                set
                {
                    _Key = value;
                }
            }
            
            public uint Count
            {
                get
                {
                    return _Count;
                }
                set
                {
                    _Count = value;
                }
            }
            
            /// <summary>
            /// Each value is preceded by a tag that carries its field number and wire type.
            /// sizeCacheId only matters for nested messages, and this type has none.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
                // The fields skipped here must match the ones skipped in CalculateSize, which adds
                // a tag size and a value size for exactly the fields written below.
                if ((this.Key != null))
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.Key);
                }
                // Count is written as a varint under field 2, matching the Varint check in
                // Deserialize.
                if ((this.Count != 0))
                {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.Varint);
                    writer.WriteUInt32(this.Count);
                }
            }
            
            /// <summary>
            /// Reads headers until ReadHeader returns false. Each known field number must arrive
            /// with its expected wire type, otherwise an InvalidWireTypeException carrying the
            /// field number and name is thrown. Unknown numbers go to Skip, so extra fields are
            /// passed over rather than rejected.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                {
                    switch (fieldIndex)
                    {
                        case 1:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                // A repeated field 1 simply overwrites the earlier value, so the
                                // last occurrence wins.
                                this.Key = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Key");
                            }
                            break;
                        case 2:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.Varint))
                            {
                                // The same last-one-wins rule applies to Count.
                                this.Count = reader.ReadUInt32();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "Count");
                            }
                            break;
                        default:
                            // Skip receives the field number and wire type so it can pass over a
                            // field this type does not know.
                            reader.Skip(fieldIndex, fieldFormat);
                            break;
                    }
                }
            }

            /// <summary>
            /// Holds the token from the most recent CalculateSize call. The comparison below is by
            /// reference, because both sides are typed object.
            /// </summary>
            private object cachedSizeId = null;
            private int cachedSize = 0;
            /// <summary>
            /// With the same token as last time, this returns the stored total without looking at
            /// the fields again, so callers must pass a new token after changing Key or Count.
            /// Example: with Key null and Count 7, only the tag size for field 2 plus the varint
            /// size of 7 is added.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    if ((this.Key != null))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.Key)));
                    }
                    if ((this.Count != 0))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(this.Count)));
                    }
                    // The token and total are stored together, so the next call with the same
                    // token returns this total.
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        /// <summary>
        /// Result with no known fields. Serialize writes nothing, Deserialize keeps nothing, and
        /// CalculateSize totals zero.
        /// </summary>
        public class DataLoadResult : PlayerIOClient.Internal.MPB.IMessage
        {
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
            }
            
            /// <summary>
            /// Every incoming field is read and skipped even though none are kept, so the whole
            /// message is consumed.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                    reader.Skip(fieldIndex, fieldFormat);
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
            /// <summary>
            /// Follows the same token cache as the other messages, but the total is always 0
            /// because there are no fields to count.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        /// <summary>
        /// Sends a DataLoadRequest under code 200. Channel, Key and Count must be set before
        /// calling, because each call builds its request from their current values.
        /// </summary>
        public class DataLoadCaller
        {
            /// <summary>
            /// Target of every call. If it is left null, Call and CallAsync throw a
            /// NullReferenceException.
            /// </summary>
            public Caller Channel;
            
            /// <summary>
            /// Saved by CallAsync and invoked later by success.
            /// </summary>
            private Callback onSuccess;
            
            public string Key;
            
            public uint Count;
            
            /// <summary>
            /// Builds a new request from Key and Count and ignores whatever Channel.Call returns.
            /// </summary>
            public void Call()
            {
                this.Channel.Call<Caller.DataLoadRequest, Caller.DataLoadResult, PlayerIOClient.PlayerIOError>(200, new Caller.DataLoadRequest() {Key=Key, Count=Count});
            }
            
            /// <summary>
            /// onError goes straight to Channel.Call, while the success path is routed through
            /// success, which drops the result payload. Nothing in this class clears inUse, so each
            /// instance can start only one asynchronous call. A second CallAsync throws "Caller
            /// already in use", even after the first has finished.
            /// </summary>
            public void CallAsync(Callback onSuccess, Callback<PlayerIOClient.PlayerIOError> onError)
            {
                if ((this.inUse != true))
                {
                    // The flag is set before Channel.Call, so a CallAsync made again on this
                    // instance while the call is still running is also rejected.
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<Caller.DataLoadRequest, Caller.DataLoadResult, PlayerIOClient.PlayerIOError>(200, new Caller.DataLoadRequest() {Key=Key, Count=Count}, new Callback<Caller.DataLoadResult>(this.success), onError);
                }
                else
                {
                    throw new System.Exception("Caller already in use");
                }
            }
            
            /// <summary>
            /// DataLoadResult keeps no fields, so nothing is read from output. The caller's
            /// callback runs with no arguments, and a null onSuccess is allowed.
            /// </summary>
            private void success(Caller.DataLoadResult output)
            {
                if ((this.onSuccess != null))
                {
                    this.onSuccess();
                }
            }
            
            /// <summary>
            /// Guard for CallAsync. This class does not derive from CallerBase, so it keeps its own
            /// flag.
            /// </summary>
            private bool inUse = false;
        }
        
        /// <summary>
        /// Request with one field: PartnerId as a length-delimited string in field 1, left out when
        /// null.
        /// </summary>
        public class ObjectsLoadRequest : PlayerIOClient.Internal.MPB.IMessage
        {
            private string _PartnerId;
            
            public string PartnerId
            {
                get
                {
                    return _PartnerId;
                }
                set
                {
                    _PartnerId = value;
                }
            }
            
            /// <summary>
            /// Writes nothing at all when PartnerId is null, which gives an empty message.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
                if ((this.PartnerId != null))
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.PartnerId);
                }
            }
            
            /// <summary>
            /// Uses the same header loop as DataLoadRequest, with PartnerId as the only known
            /// field. If field 1 repeats, the last value wins.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                {
                    switch (fieldIndex)
                    {
                        case 1:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                this.PartnerId = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "PartnerId");
                            }
                            break;
                        default:
                            reader.Skip(fieldIndex, fieldFormat);
                            break;
                    }
                }
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
            /// <summary>
            /// Uses the same token cache as DataLoadRequest. Example: a null PartnerId gives a
            /// total of 0, and a set PartnerId gives the tag size for field 1 plus its string size.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    if ((this.PartnerId != null))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.PartnerId)));
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        /// <summary>
        /// Empty result that mirrors DataLoadResult: nothing is written, every incoming field is
        /// skipped, and the size is zero.
        /// </summary>
        public class ObjectsLoadResult : PlayerIOClient.Internal.MPB.IMessage
        {
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
            }
            
            /// <summary>
            /// Reads and discards each field so the reader moves past the whole message.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                    reader.Skip(fieldIndex, fieldFormat);
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        /// <summary>
        /// Sends an ObjectsLoadRequest under code 203, built from PartnerId at the time of each
        /// call.
        /// </summary>
        public class ObjectsLoadCaller
        {
            public Caller Channel;
            
            private Callback onSuccess;
            
            public string PartnerId;
            
            public void Call()
            {
                // The result object from Channel.Call is not used.
                this.Channel.Call<Caller.ObjectsLoadRequest, Caller.ObjectsLoadResult, PlayerIOClient.PlayerIOError>(203, new Caller.ObjectsLoadRequest() {PartnerId=PartnerId});
            }
            
            /// <summary>
            /// Follows the same one-call-per-instance rule as DataLoadCaller. The inUse flag is set
            /// before sending, nothing resets it, and a second call throws "Caller already in use".
            /// </summary>
            public void CallAsync(Callback onSuccess, Callback<PlayerIOClient.PlayerIOError> onError)
            {
                if ((this.inUse != true))
                {
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<Caller.ObjectsLoadRequest, Caller.ObjectsLoadResult, PlayerIOClient.PlayerIOError>(203, new Caller.ObjectsLoadRequest() {PartnerId=PartnerId}, new Callback<Caller.ObjectsLoadResult>(this.success), onError);
                }
                else
                {
                    throw new System.Exception("Caller already in use");
                }
            }
            
            /// <summary>
            /// ObjectsLoadResult has no fields, so only the no-argument success callback runs, and
            /// only if one was given.
            /// </summary>
            private void success(Caller.ObjectsLoadResult output)
            {
                if ((this.onSuccess != null))
                {
                    this.onSuccess();
                }
            }
            
            private bool inUse = false;
        }
        
        /// <summary>
        /// Request with a LastVersion string in field 1, omitted when null.
        /// </summary>
        public class PrivacyGetRequest : PlayerIOClient.Internal.MPB.IMessage
        {
            private string _LastVersion;
            
            public string LastVersion
            {
                get
                {
                    return _LastVersion;
                }
                set
                {
                    _LastVersion = value;
                }
            }
            
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
                if ((this.LastVersion != null))
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.LastVersion);
                }
            }
            
            /// <summary>
            /// A LastVersion that arrives with any wire type other than LengthDelimited throws
            /// instead of being skipped.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                {
                    switch (fieldIndex)
                    {
                        case 1:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                this.LastVersion = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "LastVersion");
                            }
                            break;
                        default:
                            reader.Skip(fieldIndex, fieldFormat);
                            break;
                    }
                }
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
            /// <summary>
            /// A stored total is reused for the same token. Otherwise the total is the tag size for
            /// field 1 plus the string size, or 0 when LastVersion is null.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    if ((this.LastVersion != null))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.LastVersion)));
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        /// <summary>
        /// Result with a Version string in field 1 and a repeated Endpoints field 2. Each
        /// ListRequest element is written under its own tag 2 as a nested message.
        /// </summary>
        public class PrivacyGetResult : PlayerIOClient.Internal.MPB.IMessage
        {
            private string _Version;
            
            /// <summary>
            /// Element type is ListRequest, defined below. Its Type, Identifier, Configuration and
            /// Enabled values travel inside each field 2 entry.
            /// </summary>
            private System.Collections.Generic.List<Caller.ListRequest> _Endpoints;
            
            public string Version
            {
                get
                {
                    return _Version;
                }
                set
                {
                    _Version = value;
                }
            }
            
            public System.Collections.Generic.List<Caller.ListRequest> Endpoints
            {
                get
                {
                    return _Endpoints;
                }
                set
                {
                    _Endpoints = value;
                }
            }
            
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
                if ((this.Version != null))
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.Version);
                }
                // A null list and an empty list both write nothing, so after a round trip an empty
                // list comes back as null. Null entries inside the list are passed over rather
                // than written.
                if (((this.Endpoints != null) 
                            && (0 < this.Endpoints.Count)))
                {
                    foreach (Caller.ListRequest entry in this.Endpoints)
                    {
                        if ((entry != null))
                        {
                            writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            // The same token is passed down, so the nested message can reuse a
                            // size already cached for this serialization.
                            writer.WriteMessage(entry, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Version follows last-one-wins. Every field 2 entry is appended, so endpoints arrive
            /// in the order they were sent.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                {
                    switch (fieldIndex)
                    {
                        case 1:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                this.Version = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Version");
                            }
                            break;
                        case 2:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                // The list is created only when the first endpoint arrives. A
                                // message without field 2 leaves Endpoints untouched, which is
                                // null on a fresh instance.
                                if ((this.Endpoints == null))
                                {
                                    this.Endpoints = new System.Collections.Generic.List<Caller.ListRequest>();
                                }
                                // A new ListRequest is handed to ReadMessage for the nested bytes
                                // and the returned instance is stored.
                                this.Endpoints.Add(reader.ReadMessage<Caller.ListRequest>(new Caller.ListRequest()));
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "Endpoints");
                            }
                            break;
                        default:
                            reader.Skip(fieldIndex, fieldFormat);
                            break;
                    }
                }
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
            /// <summary>
            /// Example: with Version set and Endpoints holding three entries, one of them null, the
            /// total is the tag 1 and string size plus, for each of the two non-null entries, the
            /// tag 2 size and that entry's message size.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    if ((this.Version != null))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.Version)));
                    }
                    if (((this.Endpoints != null) 
                                && (0 < this.Endpoints.Count)))
                    {
                        foreach (Caller.ListRequest entry in this.Endpoints)
                        {
                            // Null entries add nothing here, which matches Serialize skipping
                            // them.
                            if ((entry != null))
                            {
                                // Nested sizes are computed with the same token, so each entry can
                                // serve its cached size when it is serialized.
                                totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(entry, sizeCacheId)));
                            }
                        }
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        /// <summary>
        /// Endpoint entry with Type in field 1, Identifier in field 2, a repeated Configuration of
        /// KeyValuePair messages in field 3, and an Enabled flag in field 4 sent as a varint.
        /// </summary>
        public class ListRequest : PlayerIOClient.Internal.MPB.IMessage
        {
            private string _Type;
            
            private string _Identifier;
            
            /// <summary>
            /// Filled one element per field 3 entry during Deserialize. It stays null when no
            /// entries arrive.
            /// </summary>
            private System.Collections.Generic.List<Caller.KeyValuePair> _Configuration;
            
            private bool _Enabled;
            
            public string Type
            {
                get
                {
                    return _Type;
                }
                set
                {
                    _Type = value;
                }
            }
            
            public string Identifier
            {
                get
                {
                    return _Identifier;
                }
                set
                {
                    _Identifier = value;
                }
            }
            
            public System.Collections.Generic.List<Caller.KeyValuePair> Configuration
            {
                get
                {
                    return _Configuration;
                }
                set
                {
                    _Configuration = value;
                }
            }
            
            public bool Enabled
            {
                get
                {
                    return _Enabled;
                }
                set
                {
                    _Enabled = value;
                }
            }
            
            /// <summary>
            /// Writes fields in number order 1 to 4. Null strings, null or empty lists, null list
            /// entries and a false flag are all omitted.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
                if ((this.Type != null))
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.Type);
                }
                if ((this.Identifier != null))
                {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.Identifier);
                }
                if (((this.Configuration != null) 
                            && (0 < this.Configuration.Count)))
                {
                    foreach (Caller.KeyValuePair entry in this.Configuration)
                    {
                        if ((entry != null))
                        {
                            writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(entry, sizeCacheId);
                        }
                    }
                }
                // Only true is written, so a reader sees Enabled as false whenever field 4 is
                // absent.
                if ((this.Enabled != false))
                {
                    writer.WriteTag(4, PlayerIOClient.Internal.MPB.WireType.Varint);
                    writer.WriteBool(this.Enabled);
                }
            }
            
            /// <summary>
            /// Type and Identifier follow last-one-wins, and Configuration entries accumulate in
            /// arrival order. A wrong wire type on any of the four fields throws
            /// InvalidWireTypeException with that field's number and name.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                {
                    switch (fieldIndex)
                    {
                        case 1:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                this.Type = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Type");
                            }
                            break;
                        case 2:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                this.Identifier = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "Identifier");
                            }
                            break;
                        case 3:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                // The list is created on the first Configuration entry and reused
                                // for later ones.
                                if ((this.Configuration == null))
                                {
                                    this.Configuration = new System.Collections.Generic.List<Caller.KeyValuePair>();
                                }
                                this.Configuration.Add(reader.ReadMessage<Caller.KeyValuePair>(new Caller.KeyValuePair()));
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(3, "Configuration");
                            }
                            break;
                        case 4:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.Varint))
                            {
                                // Enabled must arrive as a varint. Any other wire type for field 4
                                // throws.
                                this.Enabled = reader.ReadBool();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(4, "Enabled");
                            }
                            break;
                        default:
                            reader.Skip(fieldIndex, fieldFormat);
                            break;
                    }
                }
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
            /// <summary>
            /// Example: with Type and Identifier null, Configuration empty and Enabled true, the
            /// total is just the tag size for field 4 plus the bool size. With everything at its
            /// default the total is 0.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    if ((this.Type != null))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.Type)));
                    }
                    if ((this.Identifier != null))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.Identifier)));
                    }
                    if (((this.Configuration != null) 
                                && (0 < this.Configuration.Count)))
                    {
                        foreach (Caller.KeyValuePair entry in this.Configuration)
                        {
                            if ((entry != null))
                            {
                                // Each Configuration entry contributes a tag 3 plus its own
                                // message size, computed under the same token.
                                totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(3) + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(entry, sizeCacheId)));
                            }
                        }
                    }
                    if ((this.Enabled != false))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(4) + PlayerIOClient.Internal.MPB.SizeCalculator.GetBoolSize(this.Enabled)));
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        /// <summary>
        /// Generic caller for code 213. Subclasses implement Convert to turn a PrivacyGetResult
        /// into T, which both Call and the async success path return.
        /// </summary>
        public abstract class PrivacyGetCaller<T>
        {
            public Caller Channel;
            
            /// <summary>
            /// Holds the typed callback that receives the converted value.
            /// </summary>
            private Callback<T> onSuccess;
            
            public string LastVersion;
            
            public abstract T Convert(Caller.PrivacyGetResult output);
            
            /// <summary>
            /// Sends a request built from LastVersion and returns the result of running Convert on
            /// the PrivacyGetResult that Channel.Call returns.
            /// </summary>
            public T Call()
            {
                return this.Convert(this.Channel.Call<Caller.PrivacyGetRequest, Caller.PrivacyGetResult, PlayerIOClient.PlayerIOError>(213, new Caller.PrivacyGetRequest() {LastVersion=LastVersion}));
            }
            
            /// <summary>
            /// The inUse flag is private to this abstract class, so subclasses cannot reset it.
            /// Each instance accepts one CallAsync, and any later CallAsync throws "Caller already
            /// in use".
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOClient.PlayerIOError> onError)
            {
                if ((this.inUse != true))
                {
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<Caller.PrivacyGetRequest, Caller.PrivacyGetResult, PlayerIOClient.PlayerIOError>(213, new Caller.PrivacyGetRequest() {LastVersion=LastVersion}, new Callback<Caller.PrivacyGetResult>(this.success), onError);
                }
                else
                {
                    throw new System.Exception("Caller already in use");
                }
            }
            
            /// <summary>
            /// Convert runs before the null check, so it is applied even when no success callback
            /// was given. Any exception it throws happens before onSuccess is reached.
            /// </summary>
            private void success(Caller.PrivacyGetResult output)
            {
                T temporary = this.Convert(output);
                if ((this.onSuccess != null))
                {
                    this.onSuccess(temporary);
                }
            }
            
            private bool inUse = false;
        }
        
        /// <summary>
        /// Request that carries a LastVersion string in field 1 and a repeated Endpoints list of
        /// ListRequest messages in field 2. Its layout matches PrivacyGetResult except for the name
        /// of field 1.
        /// </summary>
        public class PrivacySetRequest : PlayerIOClient.Internal.MPB.IMessage
        {
            private string _LastVersion;
            
            private System.Collections.Generic.List<Caller.ListRequest> _Endpoints;
            
            public string LastVersion
            {
                get
                {
                    return _LastVersion;
                }
                set
                {
                    _LastVersion = value;
                }
            }
            
            public System.Collections.Generic.List<Caller.ListRequest> Endpoints
            {
                get
                {
                    return _Endpoints;
                }
                set
                {
                    _Endpoints = value;
                }
            }
            
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
                if ((this.LastVersion != null))
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.LastVersion);
                }
                // Null or empty Endpoints writes no field 2 at all. Each non-null entry gets its
                // own tag, and null entries are dropped.
                if (((this.Endpoints != null) 
                            && (0 < this.Endpoints.Count)))
                {
                    foreach (Caller.ListRequest entry in this.Endpoints)
                    {
                        if ((entry != null))
                        {
                            writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(entry, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Parses with the same rules as PrivacyGetResult: LastVersion is last-one-wins, and
            /// endpoints are appended to a list created on first arrival.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                {
                    switch (fieldIndex)
                    {
                        case 1:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                this.LastVersion = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "LastVersion");
                            }
                            break;
                        case 2:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                if ((this.Endpoints == null))
                                {
                                    this.Endpoints = new System.Collections.Generic.List<Caller.ListRequest>();
                                }
                                this.Endpoints.Add(reader.ReadMessage<Caller.ListRequest>(new Caller.ListRequest()));
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "Endpoints");
                            }
                            break;
                        default:
                            reader.Skip(fieldIndex, fieldFormat);
                            break;
                    }
                }
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
            /// <summary>
            /// Example: with LastVersion null and two non-null endpoints, the total is two tag 2
            /// sizes plus the two nested message sizes.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    if ((this.LastVersion != null))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.LastVersion)));
                    }
                    if (((this.Endpoints != null) 
                                && (0 < this.Endpoints.Count)))
                    {
                        foreach (Caller.ListRequest entry in this.Endpoints)
                        {
                            if ((entry != null))
                            {
                                totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(entry, sizeCacheId)));
                            }
                        }
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        /// <summary>
        /// Has the same field layout and parsing rules as PrivacyGetResult: Version in field 1 and
        /// repeated ListRequest endpoints in field 2.
        /// </summary>
        public class PrivacySetResult : PlayerIOClient.Internal.MPB.IMessage
        {
            private string _Version;
            
            private System.Collections.Generic.List<Caller.ListRequest> _Endpoints;
            
            public string Version
            {
                get
                {
                    return _Version;
                }
                set
                {
                    _Version = value;
                }
            }
            
            public System.Collections.Generic.List<Caller.ListRequest> Endpoints
            {
                get
                {
                    return _Endpoints;
                }
                set
                {
                    _Endpoints = value;
                }
            }
            
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
                if ((this.Version != null))
                {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.Version);
                }
                if (((this.Endpoints != null) 
                            && (0 < this.Endpoints.Count)))
                {
                    foreach (Caller.ListRequest entry in this.Endpoints)
                    {
                        if ((entry != null))
                        {
                            writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(entry, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Endpoints is created only when field 2 appears, so a reply without endpoints leaves
            /// it null.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                {
                    switch (fieldIndex)
                    {
                        case 1:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                this.Version = reader.ReadString();
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Version");
                            }
                            break;
                        case 2:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                if ((this.Endpoints == null))
                                {
                                    this.Endpoints = new System.Collections.Generic.List<Caller.ListRequest>();
                                }
                                this.Endpoints.Add(reader.ReadMessage<Caller.ListRequest>(new Caller.ListRequest()));
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "Endpoints");
                            }
                            break;
                        default:
                            reader.Skip(fieldIndex, fieldFormat);
                            break;
                    }
                }
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
            /// <summary>
            /// Reuses the cached total for a repeated token. Otherwise it sums the Version field
            /// and each non-null endpoint, as PrivacyGetResult does.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    if ((this.Version != null))
                    {
                        totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.Version)));
                    }
                    if (((this.Endpoints != null) 
                                && (0 < this.Endpoints.Count)))
                    {
                        foreach (Caller.ListRequest entry in this.Endpoints)
                        {
                            if ((entry != null))
                            {
                                totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(entry, sizeCacheId)));
                            }
                        }
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        /// <summary>
        /// Generic caller for code 216 that sends LastVersion and Endpoints and converts the
        /// PrivacySetResult through the subclass's Convert.
        /// </summary>
        public abstract class PrivacySetCaller<T>
        {
            public Caller Channel;
            
            private Callback<T> onSuccess;
            
            public string LastVersion;
            
            /// <summary>
            /// The list object itself is assigned into the request by the object initializer, not a
            /// copy of it.
            /// </summary>
            public System.Collections.Generic.List<Caller.ListRequest> Endpoints;
            
            public abstract T Convert(Caller.PrivacySetResult output);
            
            public T Call()
            {
                // Returns the result of running Convert on whatever Channel.Call returns, using a
                // request built from the current LastVersion and Endpoints.
                return this.Convert(this.Channel.Call<Caller.PrivacySetRequest, Caller.PrivacySetResult, PlayerIOClient.PlayerIOError>(216, new Caller.PrivacySetRequest() {LastVersion=LastVersion, Endpoints=Endpoints}));
            }
            
            /// <summary>
            /// One asynchronous call per instance, guarded by inUse, which is set before sending
            /// and never cleared here. Errors go directly to onError.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOClient.PlayerIOError> onError)
            {
                if ((this.inUse != true))
                {
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<Caller.PrivacySetRequest, Caller.PrivacySetResult, PlayerIOClient.PlayerIOError>(216, new Caller.PrivacySetRequest() {LastVersion=LastVersion, Endpoints=Endpoints}, new Callback<Caller.PrivacySetResult>(this.success), onError);
                }
                else
                {
                    throw new System.Exception("Caller already in use");
                }
            }
            
            /// <summary>
            /// Converts first and then calls onSuccess if present, so Convert still runs when no
            /// callback was supplied.
            /// </summary>
            private void success(Caller.PrivacySetResult output)
            {
                T temporary = this.Convert(output);
                if ((this.onSuccess != null))
                {
                    this.onSuccess(temporary);
                }
            }
            
            private bool inUse = false;
        }
        
        /// <summary>
        /// Result made of a single repeated field 1 that holds NotificationRequest messages.
        /// </summary>
        public class BrokerListResult : PlayerIOClient.Internal.MPB.IMessage
        {
            private System.Collections.Generic.List<Caller.NotificationRequest> _Notifications;
            
            public System.Collections.Generic.List<Caller.NotificationRequest> Notifications
            {
                get
                {
                    return _Notifications;
                }
                set
                {
                    _Notifications = value;
                }
            }
            
            /// <summary>
            /// Each non-null notification is written under tag 1 as a nested message that shares
            /// the caller's token. A null or empty list writes nothing.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId)
            {
                if (((this.Notifications != null) 
                            && (0 < this.Notifications.Count)))
                {
                    foreach (Caller.NotificationRequest entry in this.Notifications)
                    {
                        if ((entry != null))
                        {
                            writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(entry, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Notifications are appended in arrival order. The list stays null when no field 1
            /// arrives, and a non-LengthDelimited field 1 throws.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                int fieldIndex;
                PlayerIOClient.Internal.MPB.WireType fieldFormat;
                while (reader.ReadHeader(out fieldIndex, out fieldFormat))
                {
                    switch (fieldIndex)
                    {
                        case 1:
                            if ((fieldFormat == PlayerIOClient.Internal.MPB.WireType.LengthDelimited))
                            {
                                if ((this.Notifications == null))
                                {
                                    this.Notifications = new System.Collections.Generic.List<Caller.NotificationRequest>();
                                }
                                this.Notifications.Add(reader.ReadMessage<Caller.NotificationRequest>(new Caller.NotificationRequest()));
                            }
                            else
                            {
                                throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Notifications");
                            }
                            break;
                        default:
                            reader.Skip(fieldIndex, fieldFormat);
                            break;
                    }
                }
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
            /// <summary>
            /// Example: with three notifications, none null, the total is three tag 1 sizes plus
            /// the three nested message sizes. A null or empty list gives 0.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if ((this.cachedSizeId == sizeCacheId))
                {
                    return this.cachedSize;
                }
                else
                {
                    int totalSize = 0;
                    if (((this.Notifications != null) 
                                && (0 < this.Notifications.Count)))
                    {
                        foreach (Caller.NotificationRequest entry in this.Notifications)
                        {
                            if ((entry != null))
                            {
                                totalSize = (totalSize + (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(entry, sizeCacheId)));
                            }
                        }
                    }
                    this.cachedSizeId = sizeCacheId;
                    this.cachedSize = totalSize;
                    return totalSize;
                }
            }
        }
        
        public partial class NotificationRequest : PlayerIOClient.Internal.MPB.IMessage
        {
            /// <summary>
            /// Backing field read and written by the Recipient property below.
            /// </summary>
            private string _Hostname;
            
            private string _Type;
            
            private System.Collections.Generic.List<Caller.KeyValuePair> _Configuration;
            
            /// <summary>
            /// Reads and writes _Hostname, so Recipient and that field always hold the same value.
            /// </summary>
            public string Recipient
            {
                get
                {
                    return _Hostname;
                }
                set
                {
                    _Hostname = value;
                }
            }
        }
    }
}

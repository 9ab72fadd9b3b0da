/*
 * Defines protocol-buffer style messages and request helpers for a vault of coins and items
 * exchanged over Channel. Each message class writes its non-default fields as numbered tags
 * through MessageWriter. It reads them back through MessageReader by switching on the field number
 * and checking the wire type, and it computes its encoded size with a cache keyed by a token
 * object. VaultContents is nested in every output message and holds VaultItem entries, which hold
 * ContainerProperty entries, so size and write calls recurse down that tree with one shared token.
 * The abstract caller classes copy their public fields into an args message, send it through
 * Channel.Call with a fixed number, and pass the decoded reply to a subclass's Convert before any
 * user callback runs.
 */
using VaultArgs = PlayerIOClient.Internal.Channel.SaveInput;
using ContainerProperty = PlayerIOClient.Internal.Channel.ObjectProperty;
using PushConnectionMessages3 = PlayerIOClient.Internal.Channel;
using MessageBase = PlayerIOClient.Internal.MPB.IMessage;
using ProtocolBufferUtils = PlayerIOClient.Internal.MPB.SizeCalculator;
using System;
using System.Collections.Generic;
using System.Text;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {
        #region Message portal

        public partial class VaultOutput : MessageBase
        {
            /// <summary>
            /// Reads headers until ReadHeader returns false. Field 1 must be length-delimited and
            /// becomes a fresh VaultContents, which replaces any earlier one instead of merging
            /// into it. Any other field number is skipped, so fields this class does not know are
            /// passed over rather than failing the read.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                Int32 fieldId;
                WireType wireType;
                while(reader.ReadHeader(out fieldId, out wireType))
                {
                    switch(fieldId)
                    {
                        case 1:
                            if(wireType == WireType.LengthDelimited)
                            {
                                this.VaultContents = reader.ReadMessage<VaultContents>(new VaultContents());
                            }
                            else
                            {
                                // A field 1 with any wire type other than length-delimited aborts
                                // the whole read; the exception carries the field number and name.
                                throw new MessageException.InvalidWireTypeException(1, "VaultContents");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            /// <summary>
            /// Returns the cached size when the same token object is passed again, compared by
            /// reference. A caller that changes fields must pass a new token, or it gets the size
            /// from before the change. The result is 0 when VaultContents is null, because nothing
            /// would be written for it.
            /// </summary>
            public Int32 CalculateSize(Object sizeCacheId)
            {
                if(this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                Int32 size = 0;
                if(this.VaultContents != null)
                {
                    // The nested size call gets the same token, so VaultContents caches its own
                    // size under this pass as well.
                    size += ProtocolBufferUtils.GetTagSize(1) + ProtocolBufferUtils.GetMessageSize(this.VaultContents, sizeCacheId);
                }
                // Token and size are stored together; the next call with this same token returns
                // early.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }

            /// <summary>
            /// Token of the last size computation; null until CalculateSize first stores one.
            /// </summary>
            private object cachedSizeId = null;
            private int cachedSize = 0;
        }
        
        /// <summary>
        /// Vault snapshot with field 1 Version as a string, field 2 Coins as a varint and field 3
        /// as repeated VaultItem records; every output message in this file carries one of these as
        /// its field 1.
        /// </summary>
        public class VaultContents : MessageBase
        {
            private string _Version;
            private int _Coins;
            private List<VaultItem> _Items;
            
            public string Version
            {
                get { return this._Version;  }
                set { this._Version = value; }
            }
            
            public int Coins
            {
                get { return this._Coins;  }
                set { this._Coins = value; }
            }
            
            public List<VaultItem> Items
            {
                get { return this._Items;  }
                set { this._Items = value; }
            }
            
            /// <summary>
            /// Writes fields in number order, and only those that carry a value. A null Version,
            /// zero Coins and a null or empty Items list produce no bytes, so an all-default
            /// VaultContents encodes as zero bytes. Example: Version "v1", Coins 5 and no items
            /// give a tag byte, a length byte and two characters, then a tag byte and one varint
            /// byte: six bytes in the standard wire format.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, Object sizeCacheId)
            {
                if(this._Version != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(this._Version);
                }
                // Zero is the default and is omitted, so a receiver cannot tell zero coins from an
                // absent field; both decode as 0.
                if(this._Coins != default(int))
                {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteInt32(this._Coins);
                }
                // Each item gets its own tag 3 record, the repeated-field layout. Null entries are
                // skipped, so they are lost on a round trip and the decoded list can be shorter
                // than the original.
                if(this._Items != null && this._Items.Count > 0)
                {
                    foreach(VaultItem item in this._Items)
                    {
                        if(item != null)
                        {
                            writer.WriteTag(3, WireType.LengthDelimited);
                            writer.WriteMessage(item, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Fields may arrive in any order. A scalar field that appears twice overwrites the
            /// earlier value, so the last Version or Coins seen wins, while each field 3 record
            /// appends one more item.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                Int32 fieldId;
                WireType wireType;
                while(reader.ReadHeader(out fieldId, out wireType))
                {
                    switch(fieldId)
                    {
                        case 1:
                            if(wireType == WireType.LengthDelimited)
                            {
                                this._Version = reader.ReadString();
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(1, "Version");
                            }
                            break;
                        case 2:
                            if(wireType == WireType.Varint)
                            {
                                this._Coins = reader.ReadInt32();
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(2, "Coins");
                            }
                            break;
                        case 3:
                            if(wireType == WireType.LengthDelimited)
                            {
                                // The list is created only when the first item arrives, so a
                                // message with no field 3 leaves Items null rather than empty, and
                                // readers of Items must allow for null.
                                if(this._Items == null)
                                {
                                    this._Items = new List<VaultItem>();
                                }
                                // Each record decodes into a new VaultItem and is appended, so the
                                // list keeps wire order.
                                this._Items.Add(reader.ReadMessage<VaultItem>(new VaultItem()));
                            }
                            else
                            {
                                // A wrong wire type throws after earlier fields were already
                                // stored on this object, so a failed read can leave it partly
                                // filled.
                                throw new MessageException.InvalidWireTypeException(3, "Items");
                            }
                            break;
                        default:
                            // Unknown field numbers are skipped by their wire type instead of
                            // failing the read.
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Mirrors Serialize field by field with the same skip conditions, so the sum matches
            /// what Serialize writes; a condition changed in one method must be changed in the
            /// other. For the six-byte example in Serialize this adds GetTagSize(1) plus
            /// GetStringSize("v1"), then GetTagSize(2) plus GetInt32Size(5).
            /// </summary>
            public Int32 CalculateSize(Object sizeCacheId)
            {
                if(this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                Int32 size = 0;
                if(this._Version != null)
                {
                    size += ProtocolBufferUtils.GetTagSize(1) + ProtocolBufferUtils.GetStringSize(this._Version);
                }
                if(this._Coins != default(int))
                {
                    size += ProtocolBufferUtils.GetTagSize(2) + ProtocolBufferUtils.GetInt32Size(this._Coins);
                }
                if(this._Items != null && this._Items.Count > 0)
                {
                    foreach(VaultItem item in this._Items)
                    {
                        if(item != null)
                        {
                            // Items that are null are not counted, matching their omission in
                            // Serialize; the token is passed on with each non-null item.
                            size += ProtocolBufferUtils.GetTagSize(3) + ProtocolBufferUtils.GetMessageSize(item, sizeCacheId);
                        }
                    }
                }
                // The cache is written only after the full sum, so an early return always yields a
                // completed total.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }
        
        /// <summary>
        /// One vault entry with field 1 Id and field 2 ItemKey as strings, field 3 PurchaseDate as
        /// a 64-bit varint and field 4 as repeated ContainerProperty records.
        /// </summary>
        public class VaultItem : MessageBase
        {
            private string _Id;
            private string _ItemKey;
            private Int64 _PurchaseDate;
            private List<ContainerProperty> _Properties;
            
            public string Id
            {
                get { return this._Id;  }
                set { this._Id = value; }
            }
            
            public string ItemKey
            {
                get { return this._ItemKey;  }
                set { this._ItemKey = value; }
            }
            
            public Int64 PurchaseDate
            {
                get { return this._PurchaseDate;  }
                set { this._PurchaseDate = value; }
            }
            
            public List<ContainerProperty> Properties
            {
                get { return this._Properties;  }
                set { this._Properties = value; }
            }
            
            /// <summary>
            /// Same rules as VaultContents: null strings, a zero PurchaseDate and a null or empty
            /// Properties list are left out, and each non-null property gets its own tag 4 record.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, Object sizeCacheId)
            {
                if(this._Id != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(this._Id);
                }
                if(this._ItemKey != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(this._ItemKey);
                }
                // A PurchaseDate of 0 is omitted and decodes back as 0, so 0 and absent cannot be
                // told apart.
                if(this._PurchaseDate != default(Int64))
                {
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteInt64(this._PurchaseDate);
                }
                if(this._Properties != null && this._Properties.Count > 0)
                {
                    foreach(ContainerProperty item in this._Properties)
                    {
                        if(item != null)
                        {
                            writer.WriteTag(4, WireType.LengthDelimited);
                            writer.WriteMessage(item, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Fields 1, 2 and 4 require length-delimited data and field 3 requires a varint. Any
            /// mismatch throws and stops decoding, with the fields read so far already set on this
            /// object.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                Int32 fieldId;
                WireType wireType;
                while(reader.ReadHeader(out fieldId, out wireType))
                {
                    switch(fieldId)
                    {
                        case 1:
                            if(wireType == WireType.LengthDelimited)
                            {
                                this._Id = reader.ReadString();
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(1, "Id");
                            }
                            break;
                        case 2:
                            if(wireType == WireType.LengthDelimited)
                            {
                                this._ItemKey = reader.ReadString();
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(2, "ItemKey");
                            }
                            break;
                        case 3:
                            if(wireType == WireType.Varint)
                            {
                                this._PurchaseDate = reader.ReadInt64();
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(3, "PurchaseDate");
                            }
                            break;
                        case 4:
                            if(wireType == WireType.LengthDelimited)
                            {
                                // Properties is created lazily, so it stays null when no field 4
                                // is present.
                                if(this._Properties == null)
                                {
                                    this._Properties = new List<ContainerProperty>();
                                }
                                // Each property decodes into its own new ContainerProperty and is
                                // appended in wire order.
                                this._Properties.Add(reader.ReadMessage<ContainerProperty>(new ContainerProperty()));
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(4, "Properties");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Sums tag plus value size for each field Serialize would write, using the same skip
            /// conditions, and caches the total per token as VaultContents does.
            /// </summary>
            public Int32 CalculateSize(Object sizeCacheId)
            {
                if(this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                Int32 size = 0;
                if(this._Id != null)
                {
                    size += ProtocolBufferUtils.GetTagSize(1) + ProtocolBufferUtils.GetStringSize(this._Id);
                }
                if(this._ItemKey != null)
                {
                    size += ProtocolBufferUtils.GetTagSize(2) + ProtocolBufferUtils.GetStringSize(this._ItemKey);
                }
                if(this._PurchaseDate != default(Int64))
                {
                    size += ProtocolBufferUtils.GetTagSize(3) + ProtocolBufferUtils.GetInt64Size(this._PurchaseDate);
                }
                if(this._Properties != null && this._Properties.Count > 0)
                {
                    foreach(ContainerProperty item in this._Properties)
                    {
                        if(item != null)
                        {
                            size += ProtocolBufferUtils.GetTagSize(4) + ProtocolBufferUtils.GetMessageSize(item, sizeCacheId);
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }


        #endregion

        #region Caller portal
        /// <summary>
        /// Base for a request that sends a SaveInput carrying LastVersion and turns the VaultOutput
        /// reply into T through the subclass's Convert. Channel must be set before either call
        /// method runs, since both dereference it.
        /// </summary>
        public abstract class VaultCaller<T>
        {
            #region Private/Protected vars

            /// <summary>
            /// Connection the request goes through; via the alias its type is Channel itself.
            /// </summary>
            public PushConnectionMessages3 Channel;
            /// <summary>
            /// Holds the user's success callback between CallAsync and the reply.
            /// </summary>
            private Callback<T> customOnSuccess { get; set; }
            /// <summary>
            /// Set by CallAsync and not cleared anywhere in this class, so each instance accepts
            /// one asynchronous call; Call does not check it.
            /// </summary>
            private bool inUse = false;
            /// <summary>
            /// Read each time a call starts and put into a new args object.
            /// </summary>
            public string LastVersion;

            #endregion

            #region Abstract functions
            /// <summary>
            /// Maps the decoded reply to the result type. The synchronous path calls it directly,
            /// and the asynchronous path calls it before the user callback.
            /// </summary>
            public abstract T Convert(VaultOutput output);
            #endregion

            #region Synchron/Asynchon calls
            /// <summary>
            /// Passes the fixed value 163 and a fresh args object to Channel.Call and converts the
            /// returned output. This path uses no callback and does not touch inUse.
            /// </summary>
            public T Call()
            {
                return this.Convert(this.Channel.Call<VaultArgs, VaultOutput, PlayerIOError>(163, new VaultArgs{
                    LastVersion = this.LastVersion}));
            }

            /// <summary>
            /// Throws before sending if this instance already started an asynchronous call. The
            /// user's callback is stored and the private success method is given to Channel in its
            /// place, so Convert runs first. onError goes to Channel unchanged, so errors never
            /// pass through Convert.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if(inUse) throw new System.Exception("Caller already in use");
                inUse = true;
                customOnSuccess = onSuccess;
                this.Channel.Call<VaultArgs, VaultOutput, PlayerIOError>(163, new VaultArgs{
                    LastVersion = this.LastVersion}, success, onError);
            }
            /// <summary>
            /// Runs when Channel reports success: it converts the reply, then calls the stored
            /// callback if there is one. With a null onSuccess the reply is converted and dropped.
            /// </summary>
            private void success(VaultOutput output)
            {
                T casted = Convert(output);
                if(customOnSuccess != null) customOnSuccess(casted);
            }
            #endregion
        }

        /// <summary>
        /// Request body with a single repeated string field, Ids, as field 1.
        /// </summary>
        public class VaultListArgs : MessageBase
        {
            private List<string> _Ids;

            public List<string> Ids{get{return this._Ids;}set{this._Ids=value;}}

            /// <summary>
            /// Writes one tag 1 record per non-null id. Null entries vanish, and a null list and an
            /// empty list both write nothing. Example: Ids ["a", null, "bc"] writes two records of
            /// 3 and 4 bytes in the standard wire format.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, Object sizeCacheId)
            {
                if(this._Ids != null && this._Ids.Count > 0)
                {
                    foreach(string item in this._Ids)
                    {
                        if(item != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteString(item);
                        }
                    }
                }
            }

            /// <summary>
            /// Appends each field 1 string to Ids in order and creates the list at the first one,
            /// so a message with no ids decodes to a null list.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                Int32 fieldId;
                WireType wireType;
                while(reader.ReadHeader(out fieldId, out wireType))
                {
                    switch(fieldId)
                    {
                        case 1:
                            if(wireType == WireType.LengthDelimited)
                            {
                                if(this._Ids == null)
                                {
                                    this._Ids = new List<string>();
                                }
                                this._Ids.Add(reader.ReadString());
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(1, "Ids");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            /// <summary>
            /// Counts tag plus string size for each non-null id, matching Serialize; for the
            /// three-entry example in Serialize that is the 7 bytes of the two records.
            /// </summary>
            public Int32 CalculateSize(Object sizeCacheId)
            {
                if(this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                Int32 size = 0;
                if(this._Ids != null && this._Ids.Count > 0)
                {
                    foreach(string item in this._Ids)
                    {
                        if(item != null)
                        {
                            size += ProtocolBufferUtils.GetTagSize(1) + ProtocolBufferUtils.GetStringSize(item);
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Reply carrying one VaultContents as field 1, with the same shape and rules as
        /// VaultOutput.
        /// </summary>
        public class VaultListOutput : MessageBase
        {
            private VaultContents _VaultContents;

            public VaultContents VaultContents{get{return this._VaultContents;}set{this._VaultContents=value;}}

            /// <summary>
            /// Writes nothing when VaultContents is null, so an empty reply encodes as zero bytes.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, Object sizeCacheId)
            {
                if(this._VaultContents != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteMessage(this._VaultContents, sizeCacheId);
                }
            }

            /// <summary>
            /// A repeated field 1 replaces the earlier VaultContents rather than merging into it;
            /// other field numbers are skipped.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                Int32 fieldId;
                WireType wireType;
                while(reader.ReadHeader(out fieldId, out wireType))
                {
                    switch(fieldId)
                    {
                        case 1:
                            if(wireType == WireType.LengthDelimited)
                            {
                                this._VaultContents = reader.ReadMessage<VaultContents>(new VaultContents());
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(1, "VaultContents");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            /// <summary>
            /// Cached per token by reference, like the other messages; a change to VaultContents
            /// needs a new token to be counted.
            /// </summary>
            public Int32 CalculateSize(Object sizeCacheId)
            {
                if(this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                Int32 size = 0;
                if(this._VaultContents != null)
                {
                    size += ProtocolBufferUtils.GetTagSize(1) + ProtocolBufferUtils.GetMessageSize(this._VaultContents, sizeCacheId);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Same pattern as VaultCaller, but it sends the Ids list with the value 166 and converts a
        /// VaultListOutput.
        /// </summary>
        public abstract class VaultListCaller<T>
        {
            #region Private/Protected vars

            public PushConnectionMessages3 Channel;
            private Callback<T> customOnSuccess { get; set; }
            private bool inUse = false;
            /// <summary>
            /// The same list object, not a copy, is placed in each request built from this caller.
            /// </summary>
            public List<string> Ids;

            #endregion

            #region Abstract functions
            public abstract T Convert(VaultListOutput output);
            #endregion

            #region Synchron/Asynchon calls
            /// <summary>
            /// Converts the result of Channel.Call directly; this path uses no callback and does
            /// not touch inUse.
            /// </summary>
            public T Call()
            {
                return this.Convert(this.Channel.Call<VaultListArgs, VaultListOutput, PlayerIOError>(166, new VaultListArgs{
                    Ids = this.Ids}));
            }

            /// <summary>
            /// Throws if this instance already made an asynchronous call. Otherwise it stores
            /// onSuccess and hands Channel the private success method, so Convert runs before the
            /// user's callback.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if(inUse) throw new System.Exception("Caller already in use");
                inUse = true;
                customOnSuccess = onSuccess;
                this.Channel.Call<VaultListArgs, VaultListOutput, PlayerIOError>(166, new VaultListArgs{
                    Ids = this.Ids}, success, onError);
            }
            /// <summary>
            /// Converts the reply, then calls the stored callback only if one was given.
            /// </summary>
            private void success(VaultListOutput output)
            {
                T casted = Convert(output);
                if(customOnSuccess != null) customOnSuccess(casted);
            }
            #endregion
        }

        /// <summary>
        /// Request body with field 1 Amount as an unsigned varint and field 2 Reason as a string.
        /// </summary>
        public class VaultConsumeItemArgs : MessageBase
        {
            private UInt32 _Amount;
            private string _Reason;

            public UInt32 Amount{get{return this._Amount;}set{this._Amount=value;}}
            public string Reason{get{return this._Reason;}set{this._Reason=value;}}

            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, Object sizeCacheId)
            {
                // An Amount of 0 is not written, so sending 0 looks the same to a receiver as
                // sending no amount.
                if(this._Amount != default(UInt32))
                {
                    writer.WriteTag(1, WireType.Varint);
                    writer.WriteUInt32(this._Amount);
                }
                if(this._Reason != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(this._Reason);
                }
            }

            /// <summary>
            /// Amount must arrive as a varint and Reason as length-delimited data; either mismatch
            /// throws, and unknown fields are skipped.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                Int32 fieldId;
                WireType wireType;
                while(reader.ReadHeader(out fieldId, out wireType))
                {
                    switch(fieldId)
                    {
                        case 1:
                            if(wireType == WireType.Varint)
                            {
                                this._Amount = reader.ReadUInt32();
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(1, "Amount");
                            }
                            break;
                        case 2:
                            if(wireType == WireType.LengthDelimited)
                            {
                                this._Reason = reader.ReadString();
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(2, "Reason");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            /// <summary>
            /// Example in the standard encoding: Amount 3 and a null Reason give one tag byte and
            /// one varint byte, 2 bytes; Amount 300 needs two varint bytes, 3 bytes in all.
            /// </summary>
            public Int32 CalculateSize(Object sizeCacheId)
            {
                if(this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                Int32 size = 0;
                if(this._Amount != default(UInt32))
                {
                    size += ProtocolBufferUtils.GetTagSize(1) + ProtocolBufferUtils.GetUInt32Size(this._Amount);
                }
                if(this._Reason != null)
                {
                    size += ProtocolBufferUtils.GetTagSize(2) + ProtocolBufferUtils.GetStringSize(this._Reason);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Reply carrying one VaultContents as field 1; a null VaultContents writes and counts
        /// nothing.
        /// </summary>
        public class VaultConsumeItemOutput : MessageBase
        {
            private VaultContents _VaultContents;

            public VaultContents VaultContents{get{return this._VaultContents;}set{this._VaultContents=value;}}

            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, Object sizeCacheId)
            {
                if(this._VaultContents != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteMessage(this._VaultContents, sizeCacheId);
                }
            }

            /// <summary>
            /// A later field 1 replaces the earlier VaultContents, and any field besides 1 is
            /// skipped.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                Int32 fieldId;
                WireType wireType;
                while(reader.ReadHeader(out fieldId, out wireType))
                {
                    switch(fieldId)
                    {
                        case 1:
                            if(wireType == WireType.LengthDelimited)
                            {
                                this._VaultContents = reader.ReadMessage<VaultContents>(new VaultContents());
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(1, "VaultContents");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            public Int32 CalculateSize(Object sizeCacheId)
            {
                if(this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                Int32 size = 0;
                if(this._VaultContents != null)
                {
                    size += ProtocolBufferUtils.GetTagSize(1) + ProtocolBufferUtils.GetMessageSize(this._VaultContents, sizeCacheId);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Same pattern as VaultCaller, but it sends Amount and Reason with the value 169 and
        /// converts a VaultConsumeItemOutput.
        /// </summary>
        public abstract class VaultConsumeItemCaller<T>
        {
            #region Private/Protected vars

            public PushConnectionMessages3 Channel;
            private Callback<T> customOnSuccess { get; set; }
            private bool inUse = false;
            /// <summary>
            /// Amount and Reason are read into a new args object each time a call starts.
            /// </summary>
            public UInt32 Amount;
            public string Reason;

            #endregion

            #region Abstract functions
            public abstract T Convert(VaultConsumeItemOutput output);
            #endregion

            #region Synchron/Asynchon calls
            public T Call()
            {
                return this.Convert(this.Channel.Call<VaultConsumeItemArgs, VaultConsumeItemOutput, PlayerIOError>(169, new VaultConsumeItemArgs{
                    Amount = this.Amount, Reason = this.Reason}));
            }

            /// <summary>
            /// Throws if this instance already made an asynchronous call. The private success
            /// method stands in for onSuccess so Convert runs first, and onError reaches Channel
            /// unchanged.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if(inUse) throw new System.Exception("Caller already in use");
                inUse = true;
                customOnSuccess = onSuccess;
                this.Channel.Call<VaultConsumeItemArgs, VaultConsumeItemOutput, PlayerIOError>(169, new VaultConsumeItemArgs{
                    Amount = this.Amount, Reason = this.Reason}, success, onError);
            }
            /// <summary>
            /// Converts the reply and then calls the stored callback if it is not null.
            /// </summary>
            private void success(VaultConsumeItemOutput output)
            {
                T casted = Convert(output);
                if(customOnSuccess != null) customOnSuccess(casted);
            }
            #endregion
        }

        /// <summary>
        /// Same fields and encoding as VaultConsumeItemArgs: Amount is field 1 and is omitted when
        /// 0, and Reason is field 2 and is omitted when null.
        /// </summary>
        public class VaultConsumeItemReturnArgs : MessageBase
        {
            private UInt32 _Amount;
            private string _Reason;

            public UInt32 Amount{get{return this._Amount;}set{this._Amount=value;}}
            public string Reason{get{return this._Reason;}set{this._Reason=value;}}

            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, Object sizeCacheId)
            {
                if(this._Amount != default(UInt32))
                {
                    writer.WriteTag(1, WireType.Varint);
                    writer.WriteUInt32(this._Amount);
                }
                if(this._Reason != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(this._Reason);
                }
            }

            /// <summary>
            /// Amount needs a varint and Reason needs length-delimited data; a mismatch throws with
            /// the field number and name.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                Int32 fieldId;
                WireType wireType;
                while(reader.ReadHeader(out fieldId, out wireType))
                {
                    switch(fieldId)
                    {
                        case 1:
                            if(wireType == WireType.Varint)
                            {
                                this._Amount = reader.ReadUInt32();
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(1, "Amount");
                            }
                            break;
                        case 2:
                            if(wireType == WireType.LengthDelimited)
                            {
                                this._Reason = reader.ReadString();
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(2, "Reason");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            /// <summary>
            /// Same sum as in VaultConsumeItemArgs, cached under the token by reference.
            /// </summary>
            public Int32 CalculateSize(Object sizeCacheId)
            {
                if(this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                Int32 size = 0;
                if(this._Amount != default(UInt32))
                {
                    size += ProtocolBufferUtils.GetTagSize(1) + ProtocolBufferUtils.GetUInt32Size(this._Amount);
                }
                if(this._Reason != null)
                {
                    size += ProtocolBufferUtils.GetTagSize(2) + ProtocolBufferUtils.GetStringSize(this._Reason);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Reply carrying one VaultContents as field 1, with the same rules as the other output
        /// messages.
        /// </summary>
        public class VaultConsumeItemReturnOutput : MessageBase
        {
            private VaultContents _VaultContents;

            public VaultContents VaultContents{get{return this._VaultContents;}set{this._VaultContents=value;}}

            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, Object sizeCacheId)
            {
                if(this._VaultContents != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteMessage(this._VaultContents, sizeCacheId);
                }
            }

            /// <summary>
            /// A later field 1 replaces the earlier VaultContents; other fields are skipped.
            /// </summary>
            public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader)
            {
                Int32 fieldId;
                WireType wireType;
                while(reader.ReadHeader(out fieldId, out wireType))
                {
                    switch(fieldId)
                    {
                        case 1:
                            if(wireType == WireType.LengthDelimited)
                            {
                                this._VaultContents = reader.ReadMessage<VaultContents>(new VaultContents());
                            }
                            else
                            {
                                throw new MessageException.InvalidWireTypeException(1, "VaultContents");
                            }
                            break;
                        default:
                            reader.Skip(fieldId, wireType);
                            break;
                    }
                }
            }

            public Int32 CalculateSize(Object sizeCacheId)
            {
                if(this.cachedSizeId == sizeCacheId)
                {
                    return this.cachedSize;
                }
                Int32 size = 0;
                if(this._VaultContents != null)
                {
                    size += ProtocolBufferUtils.GetTagSize(1) + ProtocolBufferUtils.GetMessageSize(this._VaultContents, sizeCacheId);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Same pattern as VaultCaller, but it sends Amount and Reason with the value 172 and
        /// converts a VaultConsumeItemReturnOutput.
        /// </summary>
        public abstract class VaultConsumeItemReturnCaller<T>
        {
            #region Private/Protected vars

            public PushConnectionMessages3 Channel;
            private Callback<T> customOnSuccess { get; set; }
            private bool inUse = false;
            /// <summary>
            /// Amount and Reason are read into a new args object each time a call starts.
            /// </summary>
            public UInt32 Amount;
            public string Reason;

            #endregion

            #region Abstract functions
            public abstract T Convert(VaultConsumeItemReturnOutput output);
            #endregion

            #region Synchron/Asynchon calls
            public T Call()
            {
                return this.Convert(this.Channel.Call<VaultConsumeItemReturnArgs, VaultConsumeItemReturnOutput, PlayerIOError>(172, new VaultConsumeItemReturnArgs{
                    Amount = this.Amount, Reason = this.Reason}));
            }

            /// <summary>
            /// Throws if this instance already made an asynchronous call; otherwise it routes the
            /// reply through the private success method so Convert runs before onSuccess.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if(inUse) throw new System.Exception("Caller already in use");
                inUse = true;
                customOnSuccess = onSuccess;
                this.Channel.Call<VaultConsumeItemReturnArgs, VaultConsumeItemReturnOutput, PlayerIOError>(172, new VaultConsumeItemReturnArgs{
                    Amount = this.Amount, Reason = this.Reason}, success, onError);
            }
            /// <summary>
            /// Converts the reply, then calls the stored callback only if one was given.
            /// </summary>
            private void success(VaultConsumeItemReturnOutput output)
            {
                T casted = Convert(output);
                if(customOnSuccess != null) customOnSuccess(casted);
            }
            #endregion
        }

        public partial class VaultItemsArgs : MessageBase
        {
            /// <summary>
            /// Backing list for identifier326, written as repeated field 1.
            /// </summary>
            private List<NewVaultItem> _Items;
            /// <summary>
            /// Backing flag for identifier327, written as field 2.
            /// </summary>
            private bool _Boolean;

            public List<NewVaultItem> identifier326{get{return this._Items;}set{this._Items=value;}}
            public bool identifier327{get{return this._Boolean;}set{this._Boolean=value;}}

            /// <summary>
            /// Writes each non-null NewVaultItem as its own field 1 record, then writes the flag as
            /// a field 2 varint only when it is true. A false flag and a null or empty list both
            /// produce no bytes.
            /// </summary>
            public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, Object sizeCacheId)
            {
                if(this._Items != null && this._Items.Count > 0)
                {
                    foreach(NewVaultItem item in this._Items)
                    {
                        if(item != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteMessage(item, sizeCacheId);
                        }
                    }
                }
                if(this._Boolean != default(bool))
                {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteBool(this._Boolean);
                }
            }
        }

        #endregion
    }
}

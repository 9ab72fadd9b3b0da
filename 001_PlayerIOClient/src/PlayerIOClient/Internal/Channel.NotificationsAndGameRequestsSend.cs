/*
 * Defines the wire messages and call wrappers for several channel requests. Each IMessage type
 * writes its set fields as tagged entries through MessageWriter, reads them back through
 * MessageReader, and reports its encoded length through CalculateSize. The size is cached per
 * instance and keyed by the identity of the sizeCacheId object, and Serialize passes that same id
 * down to nested WriteMessage calls. The function classes CallFunction, StatusFunction and
 * PushFunction copy their public fields into a fresh request message and hand it to Channel.Call
 * with a fixed request number. They either block and return the reply or register callbacks that
 * fire when it arrives. The aliases give short local names to Channel, to some of its nested types
 * and to SizeCalculator.
 */
using RegisteredEndpoint = PlayerIOClient.Internal.Channel.ListRequest;
using MessageField = PlayerIOClient.Internal.Channel.KeyValuePair;
using Messages = PlayerIOClient.Internal.Channel;
using MessageSize = PlayerIOClient.Internal.MPB.SizeCalculator;
using System.Collections.Generic;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {
        public partial class NotificationRequest : IMessage
        {
            /// <summary>
            /// Reads and writes the backing field _Type, so field 2 on the wire is whatever _Type
            /// holds when Serialize or CalculateSize runs.
            /// </summary>
            public string EndpointType
            {
                get { return _Type; }
                set { _Type = value; }
            }

            /// <summary>
            /// Wraps _Configuration. A null list and an empty list encode the same way, as no
            /// field-3 entries at all, so a reader cannot tell them apart.
            /// </summary>
            public List<MessageField> Data
            {
                get { return _Configuration; }
                set { _Configuration = value; }
            }

            /// <summary>
            /// Writes fields in ascending field-number order, each only when set. The skip rules
            /// here must stay identical to those in CalculateSize so the reported size matches the
            /// bytes written.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                // string Recipient = 1;
                if (this.Recipient != null)
                {
                    // A null Recipient is left out entirely, while an empty string is still
                    // written with its tag.
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(this.Recipient);
                }

                // string EndpointType = 2;
                if (this.EndpointType != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(this.EndpointType);
                }

                // repeated MessageField Data = 3;
                if (this.Data != null && this.Data.Count > 0)
                {
                    // Each list entry gets its own tag-3 header, so the field repeats rather than
                    // being packed. For three entries with one null, two tag-3 entries are
                    // written.
                    foreach (var i1 in this.Data)
                    {
                        // Null entries are dropped silently; CalculateSize drops them the same
                        // way, which keeps the two in agreement.
                        if (i1 != null)
                        {
                            writer.WriteTag(3, WireType.LengthDelimited);
                            // The caller's sizeCacheId is handed on so the nested message is sized
                            // under the same id as this one.
                            writer.WriteMessage(i1, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// Reads headers until ReadHeader returns false and dispatches on field number, so
            /// field order on the wire does not matter. A scalar field seen twice keeps the last
            /// value read, and a known field with the wrong wire type throws
            /// InvalidWireTypeException carrying its number and name.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType wireType;

                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        // string Recipient = 1;
                        case 1:
                            if (wireType == WireType.LengthDelimited) this.Recipient = reader.ReadString();
                            else throw new MessageException.InvalidWireTypeException(1, "Recipient");
                            break;

                        // string EndpointType = 2;
                        case 2:
                            if (wireType == WireType.LengthDelimited) this.EndpointType = reader.ReadString();
                            else throw new MessageException.InvalidWireTypeException(2, "EndpointType");
                            break;

                        // repeated MessageField Data = 3;
                        case 3:
                            if (wireType == WireType.LengthDelimited)
                            {
                                // The list is created on the first field-3 entry only. If Data
                                // already holds items, decoded ones are appended after them rather
                                // than replacing them.
                                if (this.Data == null) { this.Data = new List<MessageField>(); }
                                // Each entry is decoded into a fresh MessageField instance.
                                this.Data.Add(reader.ReadMessage<MessageField>(new MessageField()));
                            }
                            else throw new MessageException.InvalidWireTypeException(3, "Data");
                            break;

                        // Field numbers this type does not define are consumed according to their
                        // wire type and ignored instead of failing the read.
                        default: reader.Skip(fieldNumber, wireType); break;
                    }
                }
            }

            /// <summary>
            /// Holds the last sizeCacheId used, compared by reference; it starts as null.
            /// </summary>
            object cachedSizeId = null;
            /// <summary>
            /// The size summed for cachedSizeId. It stays valid only while the fields are unchanged
            /// since it was computed.
            /// </summary>
            int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                // The == comparison on object is by reference, so the same id returns the stored
                // size even if fields changed in between. Set fields before sizing, not between
                // sizing and writing. Because cachedSizeId starts as null, a first call with a
                // null id returns 0 without summing.
                if (this.cachedSizeId == sizeCacheId) return this.cachedSize;

                var size = 0;

                // string Recipient = 1;
                if (this.Recipient != null)
                {
                    // Each present field adds its tag size plus its payload size. With Recipient
                    // and EndpointType both null and Data empty, the total is 0.
                    size += MessageSize.GetTagSize(1) + MessageSize.GetStringSize(this.Recipient);
                }

                // string EndpointType = 2;
                if (this.EndpointType != null)
                {
                    size += MessageSize.GetTagSize(2) + MessageSize.GetStringSize(this.EndpointType);
                }

                // repeated MessageField Data = 3;
                if (this.Data != null && this.Data.Count > 0)
                {
                    foreach (var i1 in this.Data)
                    {
                        if (i1 != null)
                        {
                            // Each non-null entry adds one tag plus its message size, matching the
                            // writes in Serialize entry for entry.
                            size += MessageSize.GetTagSize(3) + MessageSize.GetMessageSize(i1, sizeCacheId);
                        }
                    }
                }

                // Stored after summing so a later call with the same id skips the work.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// A message with no fields: Serialize writes nothing, CalculateSize yields 0, and
        /// Deserialize reads and discards whatever fields arrive.
        /// </summary>
        public class Handshake : IMessage
        {
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
            }

            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType wireType;

                // Every field falls to the default branch and is skipped, so any payload the peer
                // sends is read to its end and ignored.
                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        default: reader.Skip(fieldNumber, wireType); break;
                    }
                }
            }

            object cachedSizeId = null;
            int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return this.cachedSize;
                var size = 0;

                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Wraps request 219. The caller sets Channel and Notifications, then uses Call to block or
        /// CallAsync to get a parameterless success callback. The reply type is Handshake, which
        /// carries no data.
        /// </summary>
        public class CallFunction
        {
            /// <summary>
            /// Must be set before Call or CallAsync, since both dereference it.
            /// </summary>
            public Messages Channel;
            /// <summary>
            /// Holds the callback passed to CallAsync until success runs on the reply.
            /// </summary>
            Callback onSuccess;

            public List<NotificationRequest> Notifications;

            /// <summary>
            /// Blocking form. The Handshake reply returned by Channel.Call is discarded, so success
            /// shows only as the call returning, and inUse is neither checked nor set here.
            /// </summary>
            public void Call()
            {
                // The same request number, 219, is used in CallAsync; change both together.
                Channel.Call<Messages.BrokerListResult, Messages.Handshake, PlayerIOError>(
                    219,
                    new Messages.BrokerListResult
                    {
                        Notifications = this.Notifications
                    }
                );
            }

            public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
            {
                // This guard covers CallAsync only.
                if (!inUse)
                {
                    // Set before the request goes out and never cleared in this class. Because the
                    // field is private, each instance accepts one CallAsync and any later one
                    // throws, so use a new instance per asynchronous request.
                    inUse = true;
                    this.onSuccess = onSuccess;

                    // success is wrapped as Callback<Handshake> so the channel can deliver the
                    // typed reply. onError goes straight to the channel without passing through
                    // this class.
                    Channel.Call<Messages.BrokerListResult, Handshake, PlayerIOError>(
                        219,
                        new Messages.BrokerListResult
                        {
                            Notifications = this.Notifications
                        },
                        new Callback<Messages.Handshake>(success),
                        onError
                    );
                }
                else
                {
                    // Thrown synchronously to the caller of the repeated CallAsync; the request
                    // already sent is unaffected.
                    throw new System.Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Ignores the empty Handshake reply and invokes the stored callback, doing nothing if
            /// onSuccess was null.
            /// </summary>
            void success(Messages.Handshake output)
            {
                if (this.onSuccess != null) this.onSuccess();
            }

            bool inUse = false;
        }

        /// <summary>
        /// Request message with LastVersion as field 1, repeated Endpoint as field 2 and Enabled as
        /// field 3.
        /// </summary>
        public class Status : IMessage
        {
            public string LastVersion { get; set; }
            public List<Endpoint> Endpoints { get; set; }
            public bool Enabled { get; set; }

            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                // string LastVersion = 1;
                if (this.LastVersion != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(this.LastVersion);
                }

                // repeated Endpoint Endpoints = 2;
                if (this.Endpoints != null && this.Endpoints.Count > 0)
                {
                    foreach (var i1 in this.Endpoints)
                    {
                        if (i1 != null)
                        {
                            writer.WriteTag(2, WireType.LengthDelimited);
                            writer.WriteMessage(i1, sizeCacheId);
                        }
                    }
                }

                // bool Enabled = 3;
                if (this.Enabled == true)
                {
                    // Enabled is written as a Varint and only when true, so false never reaches
                    // the wire and a reader keeps its default. A fresh Status decodes it as false.
                    writer.WriteTag(3, WireType.Varint);
                    writer.WriteBool(this.Enabled);
                }
            }

            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType wireType;

                // Same loop as the other messages: last value wins for scalars, entries append for
                // lists, and unknown fields are skipped.
                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        // string LastVersion = 1;
                        case 1:
                            if (wireType == WireType.LengthDelimited) this.LastVersion = reader.ReadString();
                            else throw new MessageException.InvalidWireTypeException(1, "LastVersion");
                            break;

                        // repeated Endpoint Endpoints = 2;
                        case 2:
                            if (wireType == WireType.LengthDelimited)
                            {
                                if (this.Endpoints == null) { this.Endpoints = new List<Endpoint>(); }
                                this.Endpoints.Add(reader.ReadMessage<Endpoint>(new Endpoint()));
                            }
                            else throw new MessageException.InvalidWireTypeException(2, "Endpoints");
                            break;

                        // bool Enabled = 3;
                        case 3:
                            // Only a field-3 header sets Enabled. When the field is absent, the
                            // instance keeps whatever value it already had.
                            if (wireType == WireType.Varint) this.Enabled = reader.ReadBool();
                            else throw new MessageException.InvalidWireTypeException(3, "Enabled");
                            break;

                        default: reader.Skip(fieldNumber, wireType); break;
                    }
                }
            }

            object cachedSizeId = null;
            int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return this.cachedSize;

                var size = 0;

                // string LastVersion = 1;
                if (this.LastVersion != null)
                {
                    size += MessageSize.GetTagSize(1) + MessageSize.GetStringSize(this.LastVersion);
                }

                // repeated Endpoint Endpoints = 2;
                if (this.Endpoints != null && this.Endpoints.Count > 0)
                {
                    foreach (var i1 in this.Endpoints)
                    {
                        if (i1 != null)
                        {
                            size += MessageSize.GetTagSize(2) + MessageSize.GetMessageSize(i1, sizeCacheId);
                        }
                    }
                }

                // bool Enabled = 3;
                if (this.Enabled == true)
                {
                    // Adds bytes only when Enabled is true, matching Serialize. With LastVersion
                    // set, no endpoints and Enabled false, only the field-1 term counts.
                    size += MessageSize.GetTagSize(3) + MessageSize.GetBoolSize(this.Enabled);
                }

                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// A pair of strings, Type as field 1 and Identifier as field 2, used as the list element
        /// in Status and Push.
        /// </summary>
        public class Endpoint : IMessage
        {
            public string Type { get; set; }
            public string Identifier { get; set; }

            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                // string Type = 1;
                if (this.Type != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(this.Type);
                }

                // string Identifier = 2;
                if (this.Identifier != null)
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(this.Identifier);
                }
            }

            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType wireType;

                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        // string Type = 1;
                        case 1:
                            if (wireType == WireType.LengthDelimited) this.Type = reader.ReadString();
                            else throw new MessageException.InvalidWireTypeException(1, "Type");
                            break;

                        // string Identifier = 2;
                        case 2:
                            if (wireType == WireType.LengthDelimited) this.Identifier = reader.ReadString();
                            else throw new MessageException.InvalidWireTypeException(2, "Identifier");
                            break;

                        default: reader.Skip(fieldNumber, wireType); break;
                    }
                }
            }

            object cachedSizeId = null;
            int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                // Same reference-keyed cache as the other messages; an Endpoint inside a list is
                // sized under its parent's id.
                if (this.cachedSizeId == sizeCacheId) return this.cachedSize;

                var size = 0;

                // string Type = 1;
                if (this.Type != null)
                {
                    // For an Endpoint with Type set and Identifier null, the size is just
                    // GetTagSize(1) + GetStringSize(Type).
                    size += MessageSize.GetTagSize(1) + MessageSize.GetStringSize(this.Type);
                }

                // string Identifier = 2;
                if (this.Identifier != null)
                {
                    size += MessageSize.GetTagSize(2) + MessageSize.GetStringSize(this.Identifier);
                }

                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// The reply to request 222: a Version string as field 1 and RegisteredEndpoint entries as
        /// field 2. It is what StatusFunction.Convert receives.
        /// </summary>
        public class StatusResult : IMessage
        {
            public string Version { get; set; }
            public List<RegisteredEndpoint> Endpoints { get; set; }

            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                // string Version = 1;
                if (this.Version != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(this.Version);
                }

                // repeated RegisteredEndpoint Endpoints = 2;
                if (this.Endpoints != null && this.Endpoints.Count > 0)
                {
                    foreach (var i1 in this.Endpoints)
                    {
                        if (i1 != null)
                        {
                            writer.WriteTag(2, WireType.LengthDelimited);
                            writer.WriteMessage(i1, sizeCacheId);
                        }
                    }
                }
            }

            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType wireType;

                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        // string Version = 1;
                        case 1:
                            if (wireType == WireType.LengthDelimited) this.Version = reader.ReadString();
                            else throw new MessageException.InvalidWireTypeException(1, "Version");
                            break;

                        // repeated RegisteredEndpoint Endpoints = 2;
                        case 2:
                            if (wireType == WireType.LengthDelimited)
                            {
                                if (this.Endpoints == null) { this.Endpoints = new List<RegisteredEndpoint>(); }
                                // RegisteredEndpoint is the alias for Channel.ListRequest; each
                                // entry decodes into a new instance.
                                this.Endpoints.Add(reader.ReadMessage<RegisteredEndpoint>(new RegisteredEndpoint()));
                            }
                            else throw new MessageException.InvalidWireTypeException(2, "Endpoints");
                            break;

                        default: reader.Skip(fieldNumber, wireType); break;
                    }
                }
            }

            object cachedSizeId = null;
            int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return this.cachedSize;

                var size = 0;

                // string Version = 1;
                if (this.Version != null)
                {
                    size += MessageSize.GetTagSize(1) + MessageSize.GetStringSize(this.Version);
                }

                // repeated RegisteredEndpoint Endpoints = 2;
                if (this.Endpoints != null && this.Endpoints.Count > 0)
                {
                    foreach (var i1 in this.Endpoints)
                    {
                        if (i1 != null)
                        {
                            size += MessageSize.GetTagSize(2) + MessageSize.GetMessageSize(i1, sizeCacheId);
                        }
                    }
                }

                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Base class for request 222. A subclass supplies Convert to turn StatusResult into T, and
        /// the caller sets Channel, LastVersion, Endpoints and Enabled before calling.
        /// </summary>
        public abstract class StatusFunction<T>
        {
            public Messages Channel;
            Callback<T> onSuccess;

            /// <summary>
            /// These three fields are read into a new Status on each Call or CallAsync, so they can
            /// change between blocking calls on one instance.
            /// </summary>
            public string LastVersion;
            public List<Endpoint> Endpoints;
            public bool Enabled;

            /// <summary>
            /// Runs on both paths: inline in Call, and inside success for CallAsync. In the async
            /// case, an exception from it is raised in success rather than from CallAsync.
            /// </summary>
            public abstract T Convert(Messages.StatusResult output);

            /// <summary>
            /// Blocking form. The reply is converted before it is returned, and inUse is neither
            /// checked nor set.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<Messages.Status, Messages.StatusResult, PlayerIOError>(
                    222,
                    new Messages.Status
                    {
                        LastVersion = this.LastVersion,
                        Endpoints = this.Endpoints,
                        Enabled = this.Enabled,
                    }
                ));
            }

            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    // Never cleared in this class, so one instance runs one CallAsync; a second
                    // throws.
                    inUse = true;
                    this.onSuccess = onSuccess;

                    // Uses request number 222 as in Call. The typed reply goes to success, which
                    // converts it before invoking the caller's callback.
                    Channel.Call<Messages.Status, StatusResult, PlayerIOError>(
                        222,
                        new Messages.Status
                        {
                            LastVersion = this.LastVersion,
                            Endpoints = this.Endpoints,
                            Enabled = this.Enabled,
                        },
                        new Callback<Messages.StatusResult>(success),
                        onError
                    );
                }
                else
                {
                    throw new System.Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Converts first, so Convert runs even when onSuccess is null.
            /// </summary>
            void success(Messages.StatusResult output)
            {
                T converted = Convert(output);
                if (this.onSuccess != null) this.onSuccess(converted);
            }

            bool inUse = false;
        }

        /// <summary>
        /// Request for number 225 with the same first two fields as Status, LastVersion and
        /// repeated Endpoint, but without Enabled.
        /// </summary>
        public class Push : IMessage
        {
            public string LastVersion { get; set; }
            public List<Endpoint> Endpoints { get; set; }

            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                // string LastVersion = 1;
                if (this.LastVersion != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(this.LastVersion);
                }

                // repeated Endpoint Endpoints = 2;
                if (this.Endpoints != null && this.Endpoints.Count > 0)
                {
                    // Each non-null Endpoint becomes one tag-2 entry; with two endpoints and one
                    // null, two entries are written.
                    foreach (var i1 in this.Endpoints)
                    {
                        if (i1 != null)
                        {
                            writer.WriteTag(2, WireType.LengthDelimited);
                            writer.WriteMessage(i1, sizeCacheId);
                        }
                    }
                }
            }

            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType wireType;

                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        // string LastVersion = 1;
                        case 1:
                            if (wireType == WireType.LengthDelimited) this.LastVersion = reader.ReadString();
                            else throw new MessageException.InvalidWireTypeException(1, "LastVersion");
                            break;

                        // repeated Endpoint Endpoints = 2;
                        case 2:
                            if (wireType == WireType.LengthDelimited)
                            {
                                if (this.Endpoints == null) { this.Endpoints = new List<Endpoint>(); }
                                this.Endpoints.Add(reader.ReadMessage<Endpoint>(new Endpoint()));
                            }
                            else throw new MessageException.InvalidWireTypeException(2, "Endpoints");
                            break;

                        default: reader.Skip(fieldNumber, wireType); break;
                    }
                }
            }

            object cachedSizeId = null;
            int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                // Same reference-keyed cache rule: a repeated id returns the stored size without
                // re-summing.
                if (this.cachedSizeId == sizeCacheId) return this.cachedSize;

                var size = 0;

                // string LastVersion = 1;
                if (this.LastVersion != null)
                {
                    size += MessageSize.GetTagSize(1) + MessageSize.GetStringSize(this.LastVersion);
                }

                // repeated Endpoint Endpoints = 2;
                if (this.Endpoints != null && this.Endpoints.Count > 0)
                {
                    foreach (var i1 in this.Endpoints)
                    {
                        if (i1 != null)
                        {
                            size += MessageSize.GetTagSize(2) + MessageSize.GetMessageSize(i1, sizeCacheId);
                        }
                    }
                }

                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// The reply to request 225, laid out like StatusResult: Version as field 1 and
        /// RegisteredEndpoint entries as field 2.
        /// </summary>
        public class PushResult : IMessage
        {
            public string Version { get; set; }
            public List<RegisteredEndpoint> Endpoints { get; set; }

            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                // string Version = 1;
                if (this.Version != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(this.Version);
                }

                // repeated RegisteredEndpoint Endpoints = 2;
                if (this.Endpoints != null && this.Endpoints.Count > 0)
                {
                    foreach (var i1 in this.Endpoints)
                    {
                        if (i1 != null)
                        {
                            writer.WriteTag(2, WireType.LengthDelimited);
                            writer.WriteMessage(i1, sizeCacheId);
                        }
                    }
                }
            }

            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType wireType;

                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        // string Version = 1;
                        case 1:
                            if (wireType == WireType.LengthDelimited) this.Version = reader.ReadString();
                            else throw new MessageException.InvalidWireTypeException(1, "Version");
                            break;

                        // repeated RegisteredEndpoint Endpoints = 2;
                        case 2:
                            if (wireType == WireType.LengthDelimited)
                            {
                                // The list is created on first use and appended to, so decoding
                                // into an instance that already has entries extends them.
                                if (this.Endpoints == null) { this.Endpoints = new List<RegisteredEndpoint>(); }
                                this.Endpoints.Add(reader.ReadMessage<RegisteredEndpoint>(new RegisteredEndpoint()));
                            }
                            else throw new MessageException.InvalidWireTypeException(2, "Endpoints");
                            break;

                        default: reader.Skip(fieldNumber, wireType); break;
                    }
                }
            }

            object cachedSizeId = null;
            int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return this.cachedSize;

                var size = 0;

                // string Version = 1;
                if (this.Version != null)
                {
                    size += MessageSize.GetTagSize(1) + MessageSize.GetStringSize(this.Version);
                }

                // repeated RegisteredEndpoint Endpoints = 2;
                if (this.Endpoints != null && this.Endpoints.Count > 0)
                {
                    foreach (var i1 in this.Endpoints)
                    {
                        if (i1 != null)
                        {
                            size += MessageSize.GetTagSize(2) + MessageSize.GetMessageSize(i1, sizeCacheId);
                        }
                    }
                }

                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Same pattern as StatusFunction, but for request 225 with Push and PushResult. A subclass
        /// provides Convert, and the caller sets Channel, LastVersion and Endpoints.
        /// </summary>
        public abstract class PushFunction<T>
        {
            public Messages Channel;
            Callback<T> onSuccess;

            public string LastVersion;
            public List<Endpoint> Endpoints;

            public abstract T Convert(Messages.PushResult output);

            /// <summary>
            /// Blocking form: it builds a fresh Push from the current fields and returns the
            /// converted PushResult, without touching inUse.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<Messages.Push, Messages.PushResult, PlayerIOError>(
                    225,
                    new Messages.Push
                    {
                        LastVersion = this.LastVersion,
                        Endpoints = this.Endpoints,
                    }
                ));
            }

            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    // Set once and never cleared here, so a second CallAsync on the same instance
                    // throws.
                    inUse = true;
                    this.onSuccess = onSuccess;

                    // Uses request number 225 as in Call. The reply goes through success, which
                    // applies Convert before the caller's callback.
                    Channel.Call<Messages.Push, PushResult, PlayerIOError>(
                        225,
                        new Messages.Push
                        {
                            LastVersion = this.LastVersion,
                            Endpoints = this.Endpoints,
                        },
                        new Callback<Messages.PushResult>(success),
                        onError
                    );
                }
                else
                {
                    throw new System.Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Convert runs before the null check on onSuccess, so its side effects and exceptions
            /// happen even without a callback.
            /// </summary>
            void success(Messages.PushResult output)
            {
                T converted = Convert(output);
                if (this.onSuccess != null) this.onSuccess(converted);
            }

            bool inUse = false;
        }

        /// <summary>
        /// Message with RequestType as field 1, MessageField entries as field 2 and recipient
        /// strings as field 3, each repeated entry under its own tag.
        /// </summary>
        public class SendMessage : IMessage
        {
            public string RequestType { get; set; }
            public List<MessageField> RequestData { get; set; }
            public List<string> RequestRecipients { get; set; }

            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                // string RequestType = 1;
                if (this.RequestType != null)
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(this.RequestType);
                }

                // repeated MessageField RequestData = 2;
                if (this.RequestData != null && this.RequestData.Count > 0)
                {
                    foreach (var i1 in this.RequestData)
                    {
                        if (i1 != null)
                        {
                            writer.WriteTag(2, WireType.LengthDelimited);
                            writer.WriteMessage(i1, sizeCacheId);
                        }
                    }
                }

                // repeated string RequestRecipients = 3;
                if (this.RequestRecipients != null && this.RequestRecipients.Count > 0)
                {
                    // Each non-null recipient is written as its own tag-3 string. ["a", null, "b"]
                    // produces two entries and reads back as ["a", "b"].
                    foreach (var i1 in this.RequestRecipients)
                    {
                        if (i1 != null)
                        {
                            writer.WriteTag(3, WireType.LengthDelimited);
                            writer.WriteString(i1);
                        }
                    }
                }
            }

            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType wireType;

                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        // string RequestType = 1;
                        case 1:
                            if (wireType == WireType.LengthDelimited) this.RequestType = reader.ReadString();
                            else throw new MessageException.InvalidWireTypeException(1, "RequestType");
                            break;

                        // repeated MessageField RequestData = 2;
                        case 2:
                            if (wireType == WireType.LengthDelimited)
                            {
                                // Created on the first field-2 entry only; existing entries are
                                // kept and new ones appended.
                                if (this.RequestData == null) { this.RequestData = new List<MessageField>(); }
                                this.RequestData.Add(reader.ReadMessage<MessageField>(new MessageField()));
                            }
                            else throw new MessageException.InvalidWireTypeException(2, "RequestData");
                            break;

                        // repeated string RequestRecipients = 3;
                        case 3:
                            if (wireType == WireType.LengthDelimited)
                            {
                                if (this.RequestRecipients == null) { this.RequestRecipients = new List<string>(); }
                                // Each field-3 occurrence appends one string, so the recipients
                                // keep their wire order.
                                this.RequestRecipients.Add(reader.ReadString());
                            }
                            else throw new MessageException.InvalidWireTypeException(3, "RequestRecipients");
                            break;

                        default: reader.Skip(fieldNumber, wireType); break;
                    }
                }
            }

            object cachedSizeId = null;
            int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return this.cachedSize;

                var size = 0;

                // string RequestType = 1;
                if (this.RequestType != null)
                {
                    size += MessageSize.GetTagSize(1) + MessageSize.GetStringSize(this.RequestType);
                }

                // repeated MessageField RequestData = 2;
                if (this.RequestData != null && this.RequestData.Count > 0)
                {
                    foreach (var i1 in this.RequestData)
                    {
                        if (i1 != null)
                        {
                            size += MessageSize.GetTagSize(2) + MessageSize.GetMessageSize(i1, sizeCacheId);
                        }
                    }
                }

                // repeated string RequestRecipients = 3;
                if (this.RequestRecipients != null && this.RequestRecipients.Count > 0)
                {
                    foreach (var i1 in this.RequestRecipients)
                    {
                        if (i1 != null)
                        {
                            // Mirrors Serialize: one tag plus string size per non-null recipient,
                            // so the null in ["a", null, "b"] adds nothing.
                            size += MessageSize.GetTagSize(3) + MessageSize.GetStringSize(i1);
                        }
                    }
                }

                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// A reply with no fields: writing produces nothing, its size is 0, and reading skips
        /// everything received.
        /// </summary>
        public class SendMessageResult : IMessage
        {
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
            }

            public void Deserialize(MessageReader reader)
            {
                int fieldNumber;
                WireType wireType;

                while (reader.ReadHeader(out fieldNumber, out wireType))
                {
                    switch (fieldNumber)
                    {
                        // Every incoming field is skipped, so any reply body is consumed without
                        // being kept.
                        default: reader.Skip(fieldNumber, wireType); break;
                    }
                }
            }

            object cachedSizeId = null;
            int cachedSize = 0;
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return this.cachedSize;
                var size = 0;

                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
    }
}

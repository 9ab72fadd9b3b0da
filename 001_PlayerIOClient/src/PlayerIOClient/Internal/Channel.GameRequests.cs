/*
 * Defines the wire messages and caller objects for sending, refreshing and deleting game requests,
 * plus the messages for an achievements refresh, all nested in Channel. Each caller copies its
 * public fields into a fresh args message when it runs and hands that message to Channel.Call with
 * a numeric method id, either blocking for the output or passing success and error callbacks.
 * Every message class follows one pattern: Serialize writes each non-null, non-default field as a
 * tag and a value in tag order, Deserialize reads headers until ReadHeader returns false, and
 * CalculateSize counts the same bytes, cached per sizeCacheId. Serialize and CalculateSize must
 * skip exactly the same null and default values, or the counted size will not match what is
 * written.
 */
using System;
using System.Collections.Generic;
using PlayerIOClient.Internal.MPB;
namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {
        /// <summary>
        /// Sends one game request. RequestType, RequestData and RequestRecipients are read only
        /// when Call or CallAsync runs, so they and Channel must be set first. The success reply
        /// carries nothing that needs converting, so unlike the refresh and delete callers this
        /// class is not generic.
        /// </summary>
        public class GameRequestsSendCaller
        {
            /// <summary>
            /// Both call paths dereference this field, so a null Channel raises a
            /// NullReferenceException as soon as either method runs.
            /// </summary>
            public Channel Channel;
            /// <summary>
            /// CallAsync sets this before issuing the call, and nothing in this class clears it.
            /// Each instance therefore carries at most one asynchronous send, and a second
            /// CallAsync throws.
            /// </summary>
            private bool inUse = false;
            /// <summary>
            /// Held so that success can reach it when the asynchronous reply arrives. It may be
            /// null, and a successful reply is then dropped without notice.
            /// </summary>
            private Callback onSuccess;
            public string RequestType;
            public Dictionary<string, string> RequestData;
            public List<string> RequestRecipients;
            /// <summary>
            /// Blocking send. The SendMessageResult that Channel.Call returns is discarded, so
            /// returning normally is the only sign of success. This method neither checks nor sets
            /// inUse.
            /// </summary>
            public void Call()
            {
                // 241 is the method id carried with the request. CallAsync sends the same id, so a
                // change here must be made there too.
                Channel.Call<SendMessage, SendMessageResult, PlayerIOError>(241, new SendMessage
                {
                    RequestType = RequestType,
                    RequestData = ConvertUtil.Convert(RequestData),
                    RequestRecipients = RequestRecipients
                });
            }

            /// <summary>
            /// Asynchronous send. The private success method stands in as the typed success
            /// handler, so the result object can be dropped and the parameterless onSuccess called.
            /// onError goes to Channel.Call unchanged.
            /// </summary>
            public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    // This flag is set before Channel.Call runs. The instance stays marked in use
                    // after a reply or an error as well.
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<SendMessage, SendMessageResult, PlayerIOError>(241, new SendMessage
                    {
                        RequestType = RequestType,
                        RequestData = ConvertUtil.Convert(RequestData),
                        RequestRecipients = RequestRecipients
                    }, success, onError);
                }
                else
                {
                    // Thrown synchronously to the caller of CallAsync. No request is issued and
                    // the stored onSuccess is left unchanged.
                    throw new Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Adapts Channel's typed success callback to the parameterless Callback. The content
            /// of the SendMessageResult is ignored.
            /// </summary>
            private void success(SendMessageResult output)
            {
                if (onSuccess != null)
                    onSuccess();
            }
        }

        /// <summary>
        /// Args for the refresh call. It holds a list of play codes that is written as repeated
        /// field-1 strings.
        /// </summary>
        public class GameRequestsRefreshArgs : IMessage
        {
            private List<string> playCodes;
            /// <summary>
            /// Exposes playCodes under this name. GameRequestsRefreshCaller fills it by assigning
            /// its own PlayCodes list, without copying it.
            /// </summary>
            public List<string> identifier413 { get { return playCodes; } set { playCodes = value; } }

            /// <summary>
            /// Writes one tag-1 string for each non-null entry, in list order. For example, ["a",
            /// null, "b"] writes "a" and then "b". A null or empty list writes nothing, and
            /// Deserialize reads that back as a null list.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (identifier413 != null && identifier413.Count > 0)
                {
                    foreach (var i in identifier413)
                    {
                        if (i != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteString(i);
                        }
                    }
                }
            }

            /// <summary>
            /// Each tag-1 string is appended, so entries keep their wire order. The list is created
            /// only on the first entry.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int tag;
                WireType attributes;
                while (reader.ReadHeader(out tag, out attributes))
                {
                    switch (tag)
                    {
                        case 1:
                            {
                                // A tag 1 with any other wire type is rejected rather than
                                // skipped. The exception carries the field number and the field
                                // name.
                                if (attributes == WireType.LengthDelimited)
                                {
                                    if (identifier413 == null)
                                        identifier413 = new List<string>();
                                    identifier413.Add(reader.ReadString());
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(1, "PlayCodes");
                                }

                            }
                            break;
                        // Unknown tags are skipped according to their wire type, so extra fields
                        // in the input do not stop parsing.
                        default:
                            reader.Skip(tag, attributes);
                            break;
                    }
                }
            }
            /// <summary>
            /// Compared against the sizeCacheId passed to CalculateSize. Both are typed object, so
            /// == compares references.
            /// </summary>
            object cachedSizeId = null;
            int cachedSize = 0;
            /// <summary>
            /// A second call with the same sizeCacheId object returns the stored size without
            /// recounting. A field changed after a count therefore needs a new sizeCacheId to be
            /// seen. Otherwise the method sums the tag size plus the string size of each non-null
            /// entry. For example, ["ab", null] counts GetTagSize(1) + GetStringSize("ab") once,
            /// and the null adds nothing.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return cachedSize;
                var size = 0;
                if (identifier413 != null && identifier413.Count > 0)
                {
                    foreach (var i in identifier413)
                    {
                        if (i != null)
                        {
                            size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(i);
                        }
                    }
                }
                // The id and the size are stored together, so the cache is valid only for the id
                // that produced it.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Reply of the refresh call: pending requests as field 1, a flag saying more are waiting
        /// as field 2, and new play codes as field 3.
        /// </summary>
        public class GameRequestsRefreshOutput : IMessage
        {
            private List<WaitingGameRequest> requests;
            private bool moreRequestsWaiting;
            private List<string> newPlayCodes;
            public List<WaitingGameRequest> Requests { get { return requests; } set { requests = value; } }
            public bool MoreRequestsWaiting { get { return moreRequestsWaiting; } set { moreRequestsWaiting = value; } }
            public List<string> NewPlayCodes { get { return newPlayCodes; } set { newPlayCodes = value; } }

            /// <summary>
            /// Writes the fields in tag order: each non-null request as a nested message, then the
            /// flag only when it is true, then each non-null play code. A false flag is omitted,
            /// and Deserialize leaves the flag false when it is absent, so both states round-trip.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (Requests != null && Requests.Count > 0)
                {
                    foreach (var i in Requests)
                    {
                        if (i != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            // The same sizeCacheId is passed down to the nested request, matching
                            // the id CalculateSize used when it sized that request.
                            writer.WriteMessage(i, sizeCacheId);
                        }
                    }
                }
                if (MoreRequestsWaiting != default(bool))
                {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteBool(MoreRequestsWaiting);
                }
                if (NewPlayCodes != null && NewPlayCodes.Count > 0)
                {
                    foreach (var i in NewPlayCodes)
                    {
                        if (i != null)
                        {
                            writer.WriteTag(3, WireType.LengthDelimited);
                            writer.WriteString(i);
                        }
                    }
                }
            }

            /// <summary>
            /// Nested requests and play-code strings are appended to lists that are created on
            /// first use. If tag 2 appears twice, the second value overwrites the first.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int tag;
                WireType attributes;
                while (reader.ReadHeader(out tag, out attributes))
                {
                    switch (tag)
                    {
                        case 1:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    if (Requests == null)
                                        Requests = new List<WaitingGameRequest>();
                                    // A new WaitingGameRequest is created for each entry and
                                    // handed to ReadMessage, and its return value is appended.
                                    Requests.Add(reader.ReadMessage(new WaitingGameRequest()));
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(1, "Requests");
                                }

                            }
                            break;
                        case 2:
                            {
                                if (attributes == WireType.Varint)
                                {
                                    // Only this tag sets the flag. A reply without tag 2 keeps
                                    // whatever value the flag already had, which is false on a new
                                    // instance.
                                    MoreRequestsWaiting = reader.ReadBool();
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(2, "MoreRequestsWaiting");
                                }

                            }
                            break;
                        case 3:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    if (NewPlayCodes == null)
                                        NewPlayCodes = new List<string>();
                                    NewPlayCodes.Add(reader.ReadString());
                                }
                                else
                                {
                                    // Play codes must arrive length-delimited. Any other wire type
                                    // throws with field 3 named.
                                    throw new MessageException.InvalidWireTypeException(3, "NewPlayCodes");
                                }

                            }
                            break;
                        default:
                            reader.Skip(tag, attributes);
                            break;
                    }
                }
            }
            object cachedSizeId = null;
            int cachedSize = 0;
            /// <summary>
            /// Follows the same caching rule as the other messages. Each nested request is sized
            /// with the same sizeCacheId, so that request caches its own size for this pass. Null
            /// entries, a false flag and null codes are skipped exactly as in Serialize.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return cachedSize;
                var size = 0;
                if (Requests != null && Requests.Count > 0)
                {
                    foreach (var i in Requests)
                    {
                        if (i != null)
                        {
                            size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetMessageSize(i, sizeCacheId);
                        }
                    }
                }
                if (MoreRequestsWaiting != default(bool))
                {
                    size += SizeCalculator.GetTagSize(2) + SizeCalculator.GetBoolSize(MoreRequestsWaiting);
                }
                if (NewPlayCodes != null && NewPlayCodes.Count > 0)
                {
                    foreach (var i in NewPlayCodes)
                    {
                        if (i != null)
                        {
                            size += SizeCalculator.GetTagSize(3) + SizeCalculator.GetStringSize(i);
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// One pending game request as it appears in refresh and delete replies. Fields 1 to 3 are
        /// strings, Created is a 64-bit varint in field 4, and Data is a repeated list of nested
        /// KeyValuePair messages in field 5.
        /// </summary>
        public class WaitingGameRequest : IMessage
        {
            private string id;
            private string type;
            private string senderUserId;
            /// <summary>
            /// A Created value of 0 counts as absent. It is neither written nor counted, and reads
            /// back as 0.
            /// </summary>
            private long created;
            private List<KeyValuePair> data;
            public string Id { get { return id; } set { id = value; } }
            public string Type { get { return type; } set { type = value; } }
            public string SenderUserId { get { return senderUserId; } set { senderUserId = value; } }
            public long Created { get { return created; } set { created = value; } }
            public List<KeyValuePair> Data { get { return data; } set { data = value; } }

            /// <summary>
            /// Each string is written only when it is non-null, and Created only when it is
            /// non-zero. A request built with the default constructor therefore serializes to zero
            /// bytes. Null Data entries are skipped.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (Id != default(string))
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(Id);
                }
                if (Type != default(string))
                {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(Type);
                }
                if (SenderUserId != default(string))
                {
                    writer.WriteTag(3, WireType.LengthDelimited);
                    writer.WriteString(SenderUserId);
                }
                if (Created != default(long))
                {
                    writer.WriteTag(4, WireType.Varint);
                    writer.WriteInt64(Created);
                }
                if (Data != null && Data.Count > 0)
                {
                    foreach (var i in Data)
                    {
                        if (i != null)
                        {
                            writer.WriteTag(5, WireType.LengthDelimited);
                            writer.WriteMessage(i, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// If a tag for a scalar field repeats, the last value read wins. Data entries are
            /// appended to a list created on first use, so Data stays null when no entries arrive.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int tag;
                WireType attributes;
                while (reader.ReadHeader(out tag, out attributes))
                {
                    switch (tag)
                    {
                        case 1:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    Id = (reader.ReadString());
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(1, "Id");
                                }

                            }
                            break;
                        case 2:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    Type = (reader.ReadString());
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(2, "Type");
                                }

                            }
                            break;
                        case 3:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    SenderUserId = (reader.ReadString());
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(3, "SenderUserId");
                                }

                            }
                            break;
                        case 4:
                            {
                                // Created must arrive as a varint. Any other wire type throws with
                                // field 4 named.
                                if (attributes == WireType.Varint)
                                {
                                    Created = reader.ReadInt64();
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(4, "Created");
                                }

                            }
                            break;
                        case 5:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    if (Data == null)
                                        Data = new List<KeyValuePair>();
                                    // Each KeyValuePair is created fresh and passed to
                                    // ReadMessage, and its return value is appended in wire order.
                                    Data.Add(reader.ReadMessage(new KeyValuePair()));
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(5, "Data");
                                }

                            }
                            break;
                        default:
                            reader.Skip(tag, attributes);
                            break;
                    }
                }
            }
            object cachedSizeId = null;
            int cachedSize = 0;
            /// <summary>
            /// Mirrors Serialize field by field. A condition changed in one method must also be
            /// changed in the other, or the counted size and the written size will differ.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return cachedSize;
                var size = 0;
                if (Id != default(string))
                {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(Id);
                }
                if (Type != default(string))
                {
                    size += SizeCalculator.GetTagSize(2) + SizeCalculator.GetStringSize(Type);
                }
                if (SenderUserId != default(string))
                {
                    size += SizeCalculator.GetTagSize(3) + SizeCalculator.GetStringSize(SenderUserId);
                }
                if (Created != default(long))
                {
                    size += SizeCalculator.GetTagSize(4) + SizeCalculator.GetInt64Size(Created);
                }
                if (Data != null && Data.Count > 0)
                {
                    foreach (var i in Data)
                    {
                        if (i != null)
                        {
                            // Nested pairs are sized with the same sizeCacheId as this request, in
                            // keeping with the id Serialize passes to WriteMessage for them.
                            size += SizeCalculator.GetTagSize(5) + SizeCalculator.GetMessageSize(i, sizeCacheId);
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Base class for refresh callers. A subclass's Convert turns the raw
        /// GameRequestsRefreshOutput into a T of the subclass's choosing. Channel and PlayCodes are
        /// read when the call runs.
        /// </summary>
        public abstract class GameRequestsRefreshCaller<T>
        {
            public Channel Channel;
            private bool inUse = false;
            private Callback<T> onSuccess;
            public List<string> PlayCodes;
            /// <summary>
            /// Runs on the blocking result and on the asynchronous result alike. An exception it
            /// throws leaves Call, or leaves success inside the asynchronous path.
            /// </summary>
            public abstract T Convert(GameRequestsRefreshOutput output);

            /// <summary>
            /// Blocking form. It builds the args from PlayCodes, calls method id 244 and returns
            /// Convert applied to the output. inUse is neither checked nor set here.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<GameRequestsRefreshArgs, GameRequestsRefreshOutput, PlayerIOError>(244, new GameRequestsRefreshArgs
                {
                    identifier413 = PlayCodes
                }));
            }

            /// <summary>
            /// Asynchronous form, with the same one-use-per-instance rule as the send caller.
            /// Channel.Call receives the private success adapter, which converts the output before
            /// calling onSuccess.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    // The args message receives the PlayCodes list by reference through the
                    // identifier413 setter, so it sends whatever the list holds when the message
                    // is serialized.
                    Channel.Call<GameRequestsRefreshArgs, GameRequestsRefreshOutput, PlayerIOError>(244, new GameRequestsRefreshArgs
                    {
                        identifier413 = PlayCodes
                    }, success, onError);
                }
                else
                {
                    throw new Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Convert runs even when onSuccess is null, so any side effects it has occur
            /// regardless.
            /// </summary>
            private void success(GameRequestsRefreshOutput output)
            {
                T o = Convert(output);
                if (onSuccess != null)
                    onSuccess(o);
            }
        }

        /// <summary>
        /// Args for the delete call. It carries the ids of the requests to delete as repeated tag-1
        /// strings, exposed through identifier426.
        /// </summary>
        public class GameRequestsDeleteArgs : IMessage
        {
            private List<string> requestIds;
            public List<string> identifier426 { get { return requestIds; } set { requestIds = value; } }

            /// <summary>
            /// Writes one tag-1 string for each non-null id, in list order. A null or empty list
            /// produces an empty message.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (identifier426 != null && identifier426.Count > 0)
                {
                    foreach (var i in identifier426)
                    {
                        if (i != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteString(i);
                        }
                    }
                }
            }

            /// <summary>
            /// Ids are appended in wire order to a list that is created on the first tag 1. Other
            /// tags are skipped, and a tag 1 that is not length-delimited throws.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int tag;
                WireType attributes;
                while (reader.ReadHeader(out tag, out attributes))
                {
                    switch (tag)
                    {
                        case 1:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    if (identifier426 == null)
                                        identifier426 = new List<string>();
                                    identifier426.Add(reader.ReadString());
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(1, "RequestIds");
                                }

                            }
                            break;
                        default:
                            reader.Skip(tag, attributes);
                            break;
                    }
                }
            }
            object cachedSizeId = null;
            int cachedSize = 0;
            /// <summary>
            /// Same caching rule as the other messages. Each non-null id adds GetTagSize(1) +
            /// GetStringSize(id), and nulls add nothing, just as Serialize skips them.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return cachedSize;
                var size = 0;
                if (identifier426 != null && identifier426.Count > 0)
                {
                    foreach (var i in identifier426)
                    {
                        if (i != null)
                        {
                            size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(i);
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Reply of the delete call. It has the same fields 1 and 2 as GameRequestsRefreshOutput
        /// but no play codes, so a tag 3 in this reply falls to the default branch and is skipped.
        /// </summary>
        public class GameRequestsDeleteOutput : IMessage
        {
            private List<WaitingGameRequest> requests;
            private bool moreRequestsWaiting;
            public List<WaitingGameRequest> Requests { get { return requests; } set { requests = value; } }
            public bool MoreRequestsWaiting { get { return moreRequestsWaiting; } set { moreRequestsWaiting = value; } }

            /// <summary>
            /// Each non-null request is written as a nested field-1 message, and the flag is
            /// written only when it is true, in line with CalculateSize.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (Requests != null && Requests.Count > 0)
                {
                    foreach (var i in Requests)
                    {
                        if (i != null)
                        {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteMessage(i, sizeCacheId);
                        }
                    }
                }
                if (MoreRequestsWaiting != default(bool))
                {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteBool(MoreRequestsWaiting);
                }
            }

            /// <summary>
            /// Requests are appended to a list created on first use. A repeated tag 2 overwrites
            /// the flag.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int tag;
                WireType attributes;
                while (reader.ReadHeader(out tag, out attributes))
                {
                    switch (tag)
                    {
                        case 1:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    if (Requests == null)
                                        Requests = new List<WaitingGameRequest>();
                                    Requests.Add(reader.ReadMessage(new WaitingGameRequest()));
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(1, "Requests");
                                }

                            }
                            break;
                        case 2:
                            {
                                if (attributes == WireType.Varint)
                                {
                                    MoreRequestsWaiting = reader.ReadBool();
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(2, "MoreRequestsWaiting");
                                }

                            }
                            break;
                        default:
                            reader.Skip(tag, attributes);
                            break;
                    }
                }
            }
            object cachedSizeId = null;
            int cachedSize = 0;
            /// <summary>
            /// Counts nested requests with the shared sizeCacheId and adds the flag only when it is
            /// true, matching Serialize.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return cachedSize;
                var size = 0;
                if (Requests != null && Requests.Count > 0)
                {
                    foreach (var i in Requests)
                    {
                        if (i != null)
                        {
                            size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetMessageSize(i, sizeCacheId);
                        }
                    }
                }
                if (MoreRequestsWaiting != default(bool))
                {
                    size += SizeCalculator.GetTagSize(2) + SizeCalculator.GetBoolSize(MoreRequestsWaiting);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Delete counterpart of GameRequestsRefreshCaller. It has the same abstract Convert step
        /// and the same one-shot asynchronous rule, and it sends RequestIds under method id 247.
        /// </summary>
        public abstract class GameRequestsDeleteCaller<T>
        {
            public Channel Channel;
            private bool inUse = false;
            private Callback<T> onSuccess;
            public List<string> RequestIds;
            public abstract T Convert(GameRequestsDeleteOutput output);

            /// <summary>
            /// Blocking delete. It returns Convert applied to the output and does not touch inUse.
            /// </summary>
            public T Call()
            {
                return Convert(Channel.Call<GameRequestsDeleteArgs, GameRequestsDeleteOutput, PlayerIOError>(247, new GameRequestsDeleteArgs
                {
                    identifier426 = RequestIds
                }));
            }

            /// <summary>
            /// Throws if the instance was already used for CallAsync. Otherwise it stores onSuccess
            /// and routes the reply through success for conversion.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
            {
                if (!inUse)
                {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    // RequestIds is passed by reference into identifier426, so the ids sent are
                    // the ones the list holds when the message is serialized.
                    Channel.Call<GameRequestsDeleteArgs, GameRequestsDeleteOutput, PlayerIOError>(247, new GameRequestsDeleteArgs
                    {
                        identifier426 = RequestIds
                    }, success, onError);
                }
                else
                {
                    throw new Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Convert runs before the null check on onSuccess, exactly as in the refresh caller.
            /// </summary>
            private void success(GameRequestsDeleteOutput output)
            {
                T o = Convert(output);
                if (onSuccess != null)
                    onSuccess(o);
            }
        }

        /// <summary>
        /// Args for an achievements refresh. It carries a version string as field 1, and a null
        /// version serializes to an empty message.
        /// </summary>
        public class AchievementsRefreshArgs : IMessage
        {
            private string lastVersion;
            public string identifier432 { get { return lastVersion; } set { lastVersion = value; } }

            /// <summary>
            /// The version is written only when it is non-null, matching the condition in
            /// CalculateSize.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (identifier432 != default(string))
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier432);
                }
            }

            /// <summary>
            /// If tag 1 repeats, the last string read wins. Other tags are skipped.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int tag;
                WireType attributes;
                while (reader.ReadHeader(out tag, out attributes))
                {
                    switch (tag)
                    {
                        case 1:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    identifier432 = (reader.ReadString());
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(1, "LastVersion");
                                }

                            }
                            break;
                        default:
                            reader.Skip(tag, attributes);
                            break;
                    }
                }
            }
            object cachedSizeId = null;
            int cachedSize = 0;
            /// <summary>
            /// Same caching rule as the other messages. The size is zero when identifier432 is
            /// null.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return cachedSize;
                var size = 0;
                if (identifier432 != default(string))
                {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier432);
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        /// <summary>
        /// Reply carrying a version string as field 1 and the achievements as repeated nested
        /// UserAchievement messages in field 2.
        /// </summary>
        public class AchievementsRefreshOutput : IMessage
        {
            private string version;
            private List<UserAchievement> achievements;
            public string Version { get { return version; } set { version = value; } }
            public List<UserAchievement> Achievements { get { return achievements; } set { achievements = value; } }

            /// <summary>
            /// Writes the version when it is non-null, then each non-null achievement as a nested
            /// message, passing the shared sizeCacheId down.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId)
            {
                if (Version != default(string))
                {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(Version);
                }
                if (Achievements != null && Achievements.Count > 0)
                {
                    foreach (var i in Achievements)
                    {
                        if (i != null)
                        {
                            writer.WriteTag(2, WireType.LengthDelimited);
                            writer.WriteMessage(i, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// The version is overwritten if it repeats. Achievements are appended in wire order to
            /// a list created on first use, so the list stays null when none arrive.
            /// </summary>
            public void Deserialize(MessageReader reader)
            {
                int tag;
                WireType attributes;
                while (reader.ReadHeader(out tag, out attributes))
                {
                    switch (tag)
                    {
                        case 1:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    Version = (reader.ReadString());
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(1, "Version");
                                }

                            }
                            break;
                        case 2:
                            {
                                if (attributes == WireType.LengthDelimited)
                                {
                                    if (Achievements == null)
                                        Achievements = new List<UserAchievement>();
                                    // A new UserAchievement is created for each entry and handed
                                    // to ReadMessage, and its return value is appended.
                                    Achievements.Add(reader.ReadMessage(new UserAchievement()));
                                }
                                else
                                {
                                    throw new MessageException.InvalidWireTypeException(2, "Achievements");
                                }

                            }
                            break;
                        default:
                            reader.Skip(tag, attributes);
                            break;
                    }
                }
            }
            object cachedSizeId = null;
            int cachedSize = 0;
            /// <summary>
            /// Mirrors Serialize: the version when it is non-null, plus each non-null achievement
            /// sized with the same sizeCacheId.
            /// </summary>
            public int CalculateSize(object sizeCacheId)
            {
                if (this.cachedSizeId == sizeCacheId) return cachedSize;
                var size = 0;
                if (Version != default(string))
                {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(Version);
                }
                if (Achievements != null && Achievements.Count > 0)
                {
                    foreach (var i in Achievements)
                    {
                        if (i != null)
                        {
                            size += SizeCalculator.GetTagSize(2) + SizeCalculator.GetMessageSize(i, sizeCacheId);
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }

        public partial class UserAchievement : IMessage
        {
            /// <summary>
            /// Backs Identifier. The backing fields are numbered by order, and their meaning comes
            /// only from the properties that wrap them.
            /// </summary>
            private string firstText;
            private string secondText;
            private string thirdText;
            private string fourthText;
            /// <summary>
            /// Backs ProgressGoal. As a uint it cannot hold a negative goal.
            /// </summary>
            private uint firstNumber;
            /// <summary>
            /// Backs Progress. It is also a uint, so it shares ProgressGoal's range.
            /// </summary>
            private uint secondNumber;
            /// <summary>
            /// Backs LastUpdated, the only 64-bit field in this class.
            /// </summary>
            private long longNumber;
            public string Identifier { get { return firstText; } set { firstText = value; } }
            public string Title { get { return secondText; } set { secondText = value; } }
            public string Description { get { return thirdText; } set { thirdText = value; } }
            public string ImageUrl { get { return fourthText; } set { fourthText = value; } }
            /// <summary>
            /// A plain wrapper around firstNumber. Nothing shown here checks that Progress stays at
            /// or below this value.
            /// </summary>
            public uint ProgressGoal { get { return firstNumber; } set { firstNumber = value; } }
            public uint Progress { get { return secondNumber; } set { secondNumber = value; } }
            public long LastUpdated { get { return longNumber; } set { longNumber = value; } }
        }
    }
}

/*
 * Defines the request and reply messages and the caller classes for five operations sent through
 * Channel.Call: two achievement-progress updates and three player-insight actions, plus an event
 * list and an event-and-currency message. Each message type writes its non-default fields as
 * numbered, typed fields in the Protocol Buffers wire style through MessageWriter. It reads them
 * back through MessageReader and reports its encoded length through CalculateSize, which caches
 * the result against a caller-supplied token object. Each caller copies its public fields into a
 * new args message and hands it, with a fixed number, to Channel.Call. Call returns the output
 * passed through Convert directly, while CallAsync routes it through a private success handler to
 * the supplied callback; each caller instance accepts only one CallAsync.
 */
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal {
    public abstract partial class Channel {
        public partial class AchievementProgressMax : IMessage {
            /// <summary>
            /// Reads headers until ReadHeader reports no more input, so fields may arrive in any
            /// order. A repeated field number overwrites the earlier value, and fields absent from
            /// the input keep whatever value the instance already held.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        // Field 1 must be length-delimited. Any other wire type aborts the whole
                        // read with an exception naming the field, and fields read before it stay
                        // assigned.
                        if (wireType == WireType.LengthDelimited) {
                            identifier468 = reader.ReadString();
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "AchievementId");
                        }

                        break;
                    case 2:
                        if (wireType == WireType.Varint) {
                            // Field 2 is a varint Int32; the caller fills identifier469 from its
                            // Progress field.
                            identifier469 = reader.ReadInt32();
                        } else {
                            throw new MessageException.InvalidWireTypeException(2, "Progress");
                        }

                        break;
                    default:
                        // Unknown field numbers are skipped according to their wire type, which
                        // keeps the reader aligned on the next header, so input carrying extra
                        // fields still parses.
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            /// <summary>
            /// The size is cached per token. A second call with the same sizeCacheId object returns
            /// the stored value without looking at the fields, so a caller that changes fields
            /// after measuring must pass a new token. The comparison is by reference, and because
            /// cachedSizeId starts as null, a first call with a null token returns 0 whatever the
            /// fields hold.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                // Default values are left out: a null string adds nothing and a zero identifier469
                // adds nothing. For example, AchievementId "x" with Progress 0 measures only the
                // field-1 tag plus the size of "x".
                if (identifier468 != null) {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier468);
                }

                if (identifier469 != 0) {
                    size += SizeCalculator.GetTagSize(2) + SizeCalculator.GetInt32Size(identifier469);
                }

                // Token and size are stored together, so the shortcut at the top only hits for the
                // token that produced this size.
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            /// <summary>
            /// Reference to the token of the last measurement; it is only meaningful together with
            /// cachedSize.
            /// </summary>
            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Reply for the AchievementProgressMax request: a nested UserAchievement as field 1 and
        /// the CompletedNow flag as field 2, exposed as plain properties over private fields.
        /// </summary>
        public class AchievementsProgressMaxOutput : IMessage {
            private UserAchievement achievement;
            private bool completedNow;
            public UserAchievement Achievement {
                get => achievement;
                set => achievement = value;
            }
            public bool CompletedNow {
                get => completedNow;
                set => completedNow = value;
            }

            /// <summary>
            /// Writes only non-default fields, in field order, using the same conditions as
            /// CalculateSize so the measured and written lengths agree. A null Achievement or a
            /// false CompletedNow produces no bytes for that field.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (Achievement != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    // The same token is passed down to the nested message, matching the token
                    // CalculateSize gives GetMessageSize, so both passes are keyed alike.
                    writer.WriteMessage(Achievement, sizeCacheId);
                }

                if (CompletedNow) {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteBool(CompletedNow);
                }
            }

            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        if (wireType == WireType.LengthDelimited) {
                            // A fresh UserAchievement is built for each field-1 occurrence, so a
                            // repeated field 1 replaces the earlier achievement rather than
                            // merging into it.
                            Achievement = reader.ReadMessage<UserAchievement>(new UserAchievement());
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "Achievement");
                        }

                        break;
                    case 2:
                        if (wireType == WireType.Varint) {
                            // A false value read from the wire sets CompletedNow to false. When
                            // the field is absent, CompletedNow keeps its current value.
                            CompletedNow = reader.ReadBool();
                        } else {
                            throw new MessageException.InvalidWireTypeException(2, "CompletedNow");
                        }

                        break;
                    default:
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            /// <summary>
            /// With both fields at their defaults the result is 0. Otherwise it sums a tag plus the
            /// nested size for Achievement and a tag plus the bool size for a true CompletedNow.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                if (Achievement != null) {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetMessageSize(Achievement, sizeCacheId);
                }

                if (CompletedNow) {
                    size += SizeCalculator.GetTagSize(2) + SizeCalculator.GetBoolSize(CompletedNow);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Base class for callers of the AchievementProgressMax request. Set Channel, AchievementId
        /// and Progress, then invoke Call or CallAsync; subclasses choose the result type through
        /// Convert.
        /// </summary>
        public abstract class AchievementsProgressMaxCaller<T> {
            public Channel Channel;
            private Callback<T> onSuccess;
            /// <summary>
            /// AchievementId and Progress are read each time a request is built and land in
            /// identifier468 and identifier469.
            /// </summary>
            public string AchievementId;
            public int Progress;
            /// <summary>
            /// Turns the raw output into T. Both Call and the async success path use it, so its
            /// behaviour defines what either path delivers.
            /// </summary>
            public abstract T Convert(AchievementsProgressMaxOutput output);
            /// <summary>
            /// Builds a new args message from the current field values on every call, so changes
            /// between calls take effect. Channel is dereferenced directly and must be set first.
            /// </summary>
            public T Call() {
                return
                    Convert(
                        Channel.Call<AchievementProgressMax, AchievementsProgressMaxOutput, PlayerIOError>(
                                        283, new AchievementProgressMax
                                        {
                                            identifier468=AchievementId,
                                            identifier469=Progress
                                        }
                                        )
                        );
            }

            /// <summary>
            /// inUse is set before the request is sent, and nothing in this class clears it. Each
            /// instance can therefore start one asynchronous call, and any later CallAsync throws
            /// even after the first has finished.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
                if (!inUse) {
                    inUse = true;
                    // Kept for success, which the channel invokes with the output. Errors go
                    // straight to onError without passing through this class.
                    this.onSuccess = onSuccess;
                    Channel.Call<AchievementProgressMax, AchievementsProgressMaxOutput, PlayerIOError>(
                                    283, new AchievementProgressMax
                                    {
                                        identifier468=AchievementId,
                                        identifier469=Progress
                                    }, success, onError
                                    );
                } else {
                    throw new System.Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Convert runs even when onSuccess is null, so any side effects of Convert still
            /// happen; a null callback only drops the converted result.
            /// </summary>
            private void success(AchievementsProgressMaxOutput output) {
                T result = Convert(output);
                if (onSuccess != null) {
                    onSuccess(result);
                }
            }

            private bool inUse = false;
        }

        /// <summary>
        /// Argument message with a single field: identifier475 as field 1, filled from
        /// AchievementsProgressCompleteCaller.AchievementId.
        /// </summary>
        public class AchievementsProgressCompleteArgs : IMessage {
            private string achievementId;
            public string identifier475 {
                get => achievementId;
                set => achievementId = value;
            }

            /// <summary>
            /// A null identifier475 writes nothing, giving an empty message whose CalculateSize is
            /// 0.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (identifier475 != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier475);
                }
            }

            /// <summary>
            /// Field 1 is read as a string and throws on any other wire type; every other field
            /// number is skipped.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        if (wireType == WireType.LengthDelimited) {
                            identifier475 = reader.ReadString();
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "AchievementId");
                        }

                        break;
                    default:
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            /// <summary>
            /// Uses the same per-token caching as the other messages: only the first call with a
            /// given token inspects identifier475.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                if (identifier475 != null) {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier475);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Same layout and handling as AchievementsProgressMaxOutput: field 1 is the nested
        /// UserAchievement and field 2 the CompletedNow flag.
        /// </summary>
        public class AchievementsProgressCompleteOutput : IMessage {
            private UserAchievement achievement;
            private bool completedNow;
            public UserAchievement Achievement {
                get => achievement;
                set => achievement = value;
            }
            public bool CompletedNow {
                get => completedNow;
                set => completedNow = value;
            }

            /// <summary>
            /// Mirrors CalculateSize below: Achievement is written only when non-null and
            /// CompletedNow only when true.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (Achievement != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteMessage(Achievement, sizeCacheId);
                }

                if (CompletedNow) {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteBool(CompletedNow);
                }
            }

            /// <summary>
            /// A wrong wire type on field 1 or 2 throws with that field's number and name; unknown
            /// fields are skipped.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        if (wireType == WireType.LengthDelimited) {
                            Achievement = reader.ReadMessage<UserAchievement>(new UserAchievement());
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "Achievement");
                        }

                        break;
                    case 2:
                        if (wireType == WireType.Varint) {
                            CompletedNow = reader.ReadBool();
                        } else {
                            throw new MessageException.InvalidWireTypeException(2, "CompletedNow");
                        }

                        break;
                    default:
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            /// <summary>
            /// For a non-null Achievement and a false CompletedNow, only the field-1 tag and the
            /// nested message size are counted.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                if (Achievement != null) {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetMessageSize(Achievement, sizeCacheId);
                }

                if (CompletedNow) {
                    size += SizeCalculator.GetTagSize(2) + SizeCalculator.GetBoolSize(CompletedNow);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Caller for the complete request. It differs from AchievementsProgressMaxCaller only in
        /// sending AchievementId alone, under the number 286.
        /// </summary>
        public abstract class AchievementsProgressCompleteCaller<T> {
            public Channel Channel;
            private Callback<T> onSuccess;
            public string AchievementId;
            public abstract T Convert(AchievementsProgressCompleteOutput output);
            /// <summary>
            /// Synchronous path: the output from Channel.Call goes straight into Convert, and that
            /// result is returned.
            /// </summary>
            public T Call() {
                return
                    Convert(
                        Channel.Call<AchievementsProgressCompleteArgs, AchievementsProgressCompleteOutput, PlayerIOError>(
                                        286, new AchievementsProgressCompleteArgs
                                        {
                                            identifier475=AchievementId
                                        }
                                        )
                        );
            }

            /// <summary>
            /// One-shot like the other callers: the first call sets inUse, and every later call on
            /// this instance throws.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
                if (!inUse) {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<AchievementsProgressCompleteArgs, AchievementsProgressCompleteOutput, PlayerIOError>(
                                    286, new AchievementsProgressCompleteArgs
                                    {
                                        identifier475=AchievementId
                                    }, success, onError
                                    );
                } else {
                    throw new System.Exception("Caller already in use");
                }
            }

            /// <summary>
            /// Runs Convert before checking the callback, the same order as the other callers.
            /// </summary>
            private void success(AchievementsProgressCompleteOutput output) {
                T result = Convert(output);
                if (onSuccess != null) {
                    onSuccess(result);
                }
            }

            private bool inUse = false;
        }

        /// <summary>
        /// Empty argument message: it writes no bytes, skips every incoming field and measures 0.
        /// </summary>
        public class PlayerInsightRefreshArgs : IMessage {
            public void Serialize(MessageWriter writer, object sizeCacheId) {
            }

            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    reader.Skip(fieldNumber, wireType);
                }
            }

            /// <summary>
            /// The token is still recorded, though the size is 0 for any token.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Wraps one nested PlayerInsightState as field 1; PlayerInsightSetSegmentsOutput uses the
        /// same shape.
        /// </summary>
        public class PlayerInsightRefreshOutput : IMessage {
            private PlayerInsightState state;
            public PlayerInsightState identifier482 {
                get => state;
                set => state = value;
            }

            public void Serialize(MessageWriter writer, object sizeCacheId) {
                // A null identifier482 writes nothing, so the reply can be empty.
                if (identifier482 != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteMessage(identifier482, sizeCacheId);
                }
            }

            /// <summary>
            /// A new PlayerInsightState is created for each field-1 occurrence, and each one
            /// replaces identifier482.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        if (wireType == WireType.LengthDelimited) {
                            identifier482 = reader.ReadMessage<PlayerInsightState>(new PlayerInsightState());
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "State");
                        }

                        break;
                    default:
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            /// <summary>
            /// Adds the tag and the nested size only when identifier482 is set; otherwise the
            /// result is 0.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                if (identifier482 != null) {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetMessageSize(identifier482, sizeCacheId);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Caller that sends an empty PlayerInsightRefreshArgs under the number 301. It has no
        /// input fields, so only Channel needs setting.
        /// </summary>
        public abstract class PlayerInsightRefreshCaller<T> {
            public Channel Channel;
            private Callback<T> onSuccess;
            public abstract T Convert(PlayerInsightRefreshOutput output);
            public T Call() {
                return
                    Convert(
                        Channel.Call<PlayerInsightRefreshArgs, PlayerInsightRefreshOutput, PlayerIOError>(
                                        301, new PlayerInsightRefreshArgs
                                        {
                                        }
                                        )
                        );
            }

            /// <summary>
            /// The empty args message is built fresh here as in Call. Only the first CallAsync on
            /// an instance proceeds.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
                if (!inUse) {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<PlayerInsightRefreshArgs, PlayerInsightRefreshOutput, PlayerIOError>(
                                    301, new PlayerInsightRefreshArgs
                                    {
                                    }, success, onError
                                    );
                } else {
                    throw new System.Exception("Caller already in use");
                }
            }

            private void success(PlayerInsightRefreshOutput output) {
                T result = Convert(output);
                if (onSuccess != null) {
                    onSuccess(result);
                }
            }

            private bool inUse = false;
        }

        /// <summary>
        /// Argument message whose field 1 is repeated: each list entry becomes its own field-1
        /// string on the wire.
        /// </summary>
        public class PlayerInsightSetSegmentsArgs : IMessage {
            private System.Collections.Generic.List<string> segments;
            public System.Collections.Generic.List<string> identifier485 {
                get => segments;
                set => segments = value;
            }

            /// <summary>
            /// Null entries are skipped, so ["a", null, "b"] writes two field-1 strings.
            /// CalculateSize skips the same entries, keeping the two passes equal, and a null or
            /// empty list writes nothing.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (identifier485 != null && identifier485.Count > 0) {
                    for (int i = 0; i < identifier485.Count; i++) {
                        string segment = identifier485[i];
                        if (segment != null) {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteString(segment);
                        }
                    }
                }
            }

            /// <summary>
            /// Each field-1 occurrence appends one string, and the first one creates the list.
            /// Input with no field 1 leaves identifier485 null rather than empty, and reading into
            /// an instance that already has a list appends to it.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        if (wireType == WireType.LengthDelimited) {
                            if (identifier485 == null) {
                                identifier485 = new System.Collections.Generic.List<string>();
                            }

                            identifier485.Add(reader.ReadString());
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "Segments");
                        }

                        break;
                    default:
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            /// <summary>
            /// Sums one tag plus string size per non-null entry. For ["a", null, "b"] that is two
            /// terms, matching the two fields Serialize writes.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                if (identifier485 != null && identifier485.Count > 0) {
                    for (int i = 0; i < identifier485.Count; i++) {
                        string segment = identifier485[i];
                        if (segment != null) {
                            size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(segment);
                        }
                    }
                }

                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Reply for the set-segments request: one nested PlayerInsightState as field 1, read,
        /// written and measured like PlayerInsightRefreshOutput.
        /// </summary>
        public class PlayerInsightSetSegmentsOutput : IMessage {
            private PlayerInsightState state;
            public PlayerInsightState identifier487 {
                get => state;
                set => state = value;
            }

            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (identifier487 != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteMessage(identifier487, sizeCacheId);
                }
            }

            /// <summary>
            /// Field 1 must be length-delimited; each occurrence builds a new PlayerInsightState
            /// that replaces the previous one.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        if (wireType == WireType.LengthDelimited) {
                            identifier487 = reader.ReadMessage<PlayerInsightState>(new PlayerInsightState());
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "State");
                        }

                        break;
                    default:
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                if (identifier487 != null) {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetMessageSize(identifier487, sizeCacheId);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Caller that sends Segments under the number 304. The args message receives the same list
        /// object that Segments refers to.
        /// </summary>
        public abstract class PlayerInsightSetSegmentsCaller<T> {
            public Channel Channel;
            private Callback<T> onSuccess;
            public System.Collections.Generic.List<string> Segments;
            public abstract T Convert(PlayerInsightSetSegmentsOutput output);
            /// <summary>
            /// A null Segments gives an args message with no fields; Serialize then writes nothing.
            /// </summary>
            public T Call() {
                return
                    Convert(
                        Channel.Call<PlayerInsightSetSegmentsArgs, PlayerInsightSetSegmentsOutput, PlayerIOError>(
                                        304, new PlayerInsightSetSegmentsArgs
                                        {
                                            identifier485=Segments
                                        }
                                        )
                        );
            }

            /// <summary>
            /// Follows the same one-shot rule as the other callers, with the same args built as in
            /// Call.
            /// </summary>
            public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
                if (!inUse) {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<PlayerInsightSetSegmentsArgs, PlayerInsightSetSegmentsOutput, PlayerIOError>(
                                    304, new PlayerInsightSetSegmentsArgs
                                    {
                                        identifier485=Segments
                                    }, success, onError
                                    );
                } else {
                    throw new System.Exception("Caller already in use");
                }
            }

            private void success(PlayerInsightSetSegmentsOutput output) {
                T result = Convert(output);
                if (onSuccess != null) {
                    onSuccess(result);
                }
            }

            private bool inUse = false;
        }

        /// <summary>
        /// Two optional string fields, each written only when non-null: identifier490 as field 1
        /// and identifier491 as field 2, filled from the caller's InvitingUserId and
        /// InvitationChannel.
        /// </summary>
        public class PlayerInsightTrackInvitedByArgs : IMessage {
            private string invitingUserId;
            private string invitationChannel;
            public string identifier490 {
                get => invitingUserId;
                set => invitingUserId = value;
            }
            public string identifier491 {
                get => invitationChannel;
                set => invitationChannel = value;
            }

            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (identifier490 != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier490);
                }

                if (identifier491 != null) {
                    writer.WriteTag(2, WireType.LengthDelimited);
                    writer.WriteString(identifier491);
                }
            }

            /// <summary>
            /// Fields are matched by number, not position, so field 2 arriving before field 1 is
            /// read the same way.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        if (wireType == WireType.LengthDelimited) {
                            identifier490 = reader.ReadString();
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "InvitingUserId");
                        }

                        break;
                    case 2:
                        if (wireType == WireType.LengthDelimited) {
                            identifier491 = reader.ReadString();
                        } else {
                            throw new MessageException.InvalidWireTypeException(2, "InvitationChannel");
                        }

                        break;
                    default:
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            /// <summary>
            /// With only identifier490 set, the size is the field-1 tag plus its string size; field
            /// 2 adds nothing while identifier491 is null.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                if (identifier490 != null) {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier490);
                }

                if (identifier491 != null) {
                    size += SizeCalculator.GetTagSize(2) + SizeCalculator.GetStringSize(identifier491);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Empty reply message: it writes nothing, skips every incoming field and measures 0.
        /// </summary>
        public class PlayerInsightTrackInvitedByOutput : IMessage {
            public void Serialize(MessageWriter writer, object sizeCacheId) {
            }

            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    reader.Skip(fieldNumber, wireType);
                }
            }

            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// Non-generic caller for the invited-by request. Because the reply carries no fields, it
        /// has no Convert, Call returns nothing and the success callback takes no arguments.
        /// </summary>
        public class PlayerInsightTrackInvitedByCaller {
            public Channel Channel;
            private Callback onSuccess;
            public string InvitingUserId;
            public string InvitationChannel;
            /// <summary>
            /// The value returned by Channel.Call is discarded here.
            /// </summary>
            public void Call() {
                Channel.Call<PlayerInsightTrackInvitedByArgs, PlayerInsightTrackInvitedByOutput, PlayerIOError>(
                                307, new PlayerInsightTrackInvitedByArgs
                                {
                                    identifier490=InvitingUserId,
                                    identifier491=InvitationChannel
                                }
                                );
            }

            /// <summary>
            /// inUse blocks any second CallAsync on this instance, as in the generic callers.
            /// </summary>
            public void CallAsync(Callback onSuccess, Callback<PlayerIOError> onError) {
                if (!inUse) {
                    inUse = true;
                    this.onSuccess = onSuccess;
                    Channel.Call<PlayerInsightTrackInvitedByArgs, PlayerInsightTrackInvitedByOutput, PlayerIOError>(
                                    307, new PlayerInsightTrackInvitedByArgs
                                    {
                                        identifier490=InvitingUserId,
                                        identifier491=InvitationChannel
                                    }, success, onError
                                    );
                } else {
                    throw new System.Exception("Caller already in use");
                }
            }

            /// <summary>
            /// The output is ignored: success only signals completion, and a null onSuccess makes
            /// it a no-op.
            /// </summary>
            private void success(PlayerInsightTrackInvitedByOutput output) {
                if (onSuccess != null) {
                    onSuccess();
                }
            }

            private bool inUse = false;
        }

        /// <summary>
        /// Argument message holding a repeated nested ECommerce_EarnCurrencyEvent as field 1.
        /// </summary>
        public class PlayerInsightTrackEventsArgs : IMessage {
            private System.Collections.Generic.List<ECommerce_EarnCurrencyEvent> events;
            public System.Collections.Generic.List<ECommerce_EarnCurrencyEvent> identifier495 {
                get => events;
                set => events = value;
            }

            /// <summary>
            /// Each non-null event is written as its own length-delimited field 1 with the shared
            /// token. Null entries are skipped here and in CalculateSize alike.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (identifier495 != null && identifier495.Count > 0) {
                    for (int i = 0; i < identifier495.Count; i++) {
                        ECommerce_EarnCurrencyEvent item = identifier495[i];
                        if (item != null) {
                            writer.WriteTag(1, WireType.LengthDelimited);
                            writer.WriteMessage(item, sizeCacheId);
                        }
                    }
                }
            }

            /// <summary>
            /// A fresh ECommerce_EarnCurrencyEvent is built and appended for each field-1
            /// occurrence, so the list keeps the order the events arrived in.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        if (wireType == WireType.LengthDelimited) {
                            if (identifier495 == null) {
                                identifier495 = new System.Collections.Generic.List<ECommerce_EarnCurrencyEvent>();
                            }

                            identifier495.Add(reader.ReadMessage<ECommerce_EarnCurrencyEvent>(new ECommerce_EarnCurrencyEvent()));
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "Events");
                        }

                        break;
                    default:
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                // For two non-null events and one null entry, the size is two tags plus the two
                // nested message sizes.
                if (identifier495 != null && identifier495.Count > 0) {
                    for (int i = 0; i < identifier495.Count; i++) {
                        ECommerce_EarnCurrencyEvent item = identifier495[i];
                        if (item != null) {
                            size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetMessageSize(item, sizeCacheId);
                        }
                    }
                }

                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        /// <summary>
        /// A single event: a string as field 1 and an Int32 as field 2, each omitted when at its
        /// default.
        /// </summary>
        public class ECommerce_EarnCurrencyEvent : IMessage {
            private string eventType;
            private int eventValue;
            public string identifier497 {
                get => eventType;
                set => eventType = value;
            }
            public int identifier498 {
                get => eventValue;
                set => eventValue = value;
            }

            /// <summary>
            /// An identifier498 of 0 is not written, so after a round trip a zero value and an
            /// absent value read back the same.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
                if (identifier497 != null) {
                    writer.WriteTag(1, WireType.LengthDelimited);
                    writer.WriteString(identifier497);
                }

                if (identifier498 != 0) {
                    writer.WriteTag(2, WireType.Varint);
                    writer.WriteInt32(identifier498);
                }
            }

            /// <summary>
            /// Field 1 must be length-delimited and field 2 a varint; a mismatch throws with the
            /// field's number and name.
            /// </summary>
            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    switch (fieldNumber) {
                    case 1:
                        if (wireType == WireType.LengthDelimited) {
                            identifier497 = reader.ReadString();
                        } else {
                            throw new MessageException.InvalidWireTypeException(1, "EventType");
                        }

                        break;
                    case 2:
                        if (wireType == WireType.Varint) {
                            identifier498 = reader.ReadInt32();
                        } else {
                            throw new MessageException.InvalidWireTypeException(2, "Value");
                        }

                        break;
                    default:
                        reader.Skip(fieldNumber, wireType);
                        break;
                    }
                }
            }

            /// <summary>
            /// With identifier497 null and identifier498 set to 5, only the field-2 tag and the
            /// Int32 size of 5 are counted.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if (cachedSizeId == sizeCacheId) {
                    return cachedSize;
                }

                int size = 0;
                if (identifier497 != null) {
                    size += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier497);
                }

                if (identifier498 != 0) {
                    size += SizeCalculator.GetTagSize(2) + SizeCalculator.GetInt32Size(identifier498);
                }

                cachedSizeId = sizeCacheId;
                cachedSize = size;
                return size;
            }

            private object cachedSizeId = null;
            private int cachedSize = 0;
        }

        public partial class ECommerce_CurrencyDumpResponse : IMessage {
            /// <summary>
            /// Treats the message as having no fields: Serialize writes nothing, and Deserialize
            /// consumes and skips whatever fields arrive so the reader ends past them.
            /// </summary>
            public void Serialize(MessageWriter writer, object sizeCacheId) {
            }

            public void Deserialize(MessageReader reader) {
                int fieldNumber;
                WireType wireType;
                while (reader.ReadHeader(out fieldNumber, out wireType)) {
                    reader.Skip(fieldNumber, wireType);
                }
            }
        }
    }
}

/*
 * Request and response messages for four PayVault operations on Channel, plus one caller class per
 * operation that sends them. The message classes read numbered fields from a MessageReader, report
 * their encoded length through CalculateSize and, where shown, write the same fields through a
 * MessageWriter. CalculateSize remembers its last result against a caller-supplied token object,
 * so one sizing pass can be reused during the write that follows it. Each caller copies its public
 * input fields into a new Args message and passes it with a fixed number to Channel.Call. It then
 * hands the Output message to an abstract Convert, which produces the caller's result type T.
 * Channel and the input fields must be set before Call or CallAsync runs.
 */
namespace PlayerIOClient.Internal {
    
    public abstract partial class Channel {
        
        public partial class VaultItemsArgs : PlayerIOClient.Internal.MPB.IMessage {
            
            /// <summary>
            /// Token from the most recent CalculateSize call, compared by reference; it starts as
            /// null.
            /// </summary>
            private object cachedSizeId = null;
            
            /// <summary>
            /// Size computed for cachedSizeId; it is only meaningful together with that token.
            /// </summary>
            private int cachedSize = 0;
            
            /// <summary>
            /// Fills this instance from the reader until ReadHeader reports no more fields. Field 1
            /// is a repeated NewVaultItem list that grows by one entry per occurrence. Field 2 is a
            /// bool sent as a varint. Any other field number is skipped, so input carrying extra
            /// fields still parses. Existing contents are not cleared first, so reading into a
            /// reused instance appends to identifier326.
            /// </summary>
            public void Deserialize(
                        PlayerIOClient.Internal.MPB.MessageReader reader) {
                int num;
                PlayerIOClient.Internal.MPB.WireType type;
                // ReadHeader supplies the field number and wire type of the next field and returns
                // false at the end of the input, which ends the loop.
                while (reader.ReadHeader(out num, out type)) {
                    switch (num) {
                        case 1:
                            // A field number matched with the wrong wire type is not skipped. It
                            // throws InvalidWireTypeException carrying the number and field name,
                            // which aborts the whole read.
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                // The list is created only when the first item arrives, so a
                                // message with no field 1 leaves identifier326 null rather than
                                // empty.
                                if ((this.identifier326 == null)) {
                                    this.identifier326 = new System.Collections.Generic.List<NewVaultItem>();
                                }
                                // Each occurrence of field 1 decodes into a fresh NewVaultItem
                                // that is appended, so the wire order of items is kept.
                                this.identifier326.Add(
                                    reader.ReadMessage<NewVaultItem>(new NewVaultItem()));
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Items");
                        case 2:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.Varint)) {
                                // A repeated field 2 overwrites the earlier value, so the last one
                                // read wins.
                                this.identifier327 = reader.ReadBool();
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "StoreItems");
                        default:
                            // Unknown numbers are passed with their wire type so the reader can
                            // step over the payload without decoding it.
                            reader.Skip(num, type);
                            continue;
                    }
                }
            }
            
            /// <summary>
            /// Sums tag size plus payload size for each field that would be written. A repeat call
            /// with the same token object returns the cached number without walking the fields.
            /// Because of that, fields must not change between sizing and writing under one token,
            /// or the cached size goes stale.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                // The test is reference equality on object, so only the identical token instance
                // hits the cache; an equal-looking new object recomputes.
                if ((sizeCacheId == this.cachedSizeId)) {
                    return this.cachedSize;
                }
                int size = 0;
                if (((this.identifier326 != null) 
                            && (0 < this.identifier326.Count))) {
                    // Null entries in the list add nothing. For example, items [a, null, b] give 2
                    // × GetTagSize(1) plus the message sizes of a and b.
                    foreach (NewVaultItem message in this.identifier326) {
                        if ((message != null)) {
                            // The token is passed on to GetMessageSize so nested item sizes are
                            // taken under the same pass.
                            size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) 
                                        + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(message, sizeCacheId));
                        }
                    }
                }
                // A false identifier327 contributes nothing; only true adds the tag and bool
                // sizes.
                if (this.identifier327) {
                    size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) 
                                + PlayerIOClient.Internal.MPB.SizeCalculator.GetBoolSize(this.identifier327));
                }
                // The result is stored only after a full computation, so the cache always pairs a
                // token with the size computed for it.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        
        /// <summary>
        /// One item inside the item lists of the Args messages. It has an optional string in field
        /// 1 and a repeated ObjectProperty list in field 2, both length-delimited.
        /// </summary>
        public class NewVaultItem : PlayerIOClient.Internal.MPB.IMessage {
            
            /// <summary>
            /// Backing field for identifier329, written as field 1 only when non-null.
            /// </summary>
            private string itemKey;
            
            /// <summary>
            /// Backing field for identifier330, written as repeated field 2.
            /// </summary>
            private System.Collections.Generic.List<ObjectProperty> payload;
            
            private object cachedSizeId = null;
            
            private int cachedSize = 0;
            
            /// <summary>
            /// Plain get/set over itemKey with no validation; a null value means field 1 is omitted
            /// on write.
            /// </summary>
            public string identifier329 {
                get {
                    return this.itemKey;
                }
                set {
                    this.itemKey = value;
                }
            }
            
            /// <summary>
            /// Exposes the list itself, not a copy, so edits made through the getter change what is
            /// later sized and written.
            /// </summary>
            public System.Collections.Generic.List<ObjectProperty> identifier330 {
                get {
                    return this.payload;
                }
                set {
                    this.payload = value;
                }
            }
            
            /// <summary>
            /// Writes field 1 and then each field-2 entry, in the same order and under the same
            /// conditions CalculateSize uses, so the two agree on length. The sizeCacheId is handed
            /// to WriteMessage for the nested properties.
            /// </summary>
            public void Serialize(
                        PlayerIOClient.Internal.MPB.MessageWriter writer, 
                        object sizeCacheId) {
                // A null key writes nothing at all, while an empty string still writes the tag and
                // a zero-length string.
                if ((this.identifier329 != null)) {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.identifier329);
                }
                // A null list and an empty list both produce no output. Null entries inside the
                // list are skipped, so [p, null] writes a single field-2 entry.
                if (((this.identifier330 != null) 
                            && (0 < this.identifier330.Count))) {
                    foreach (ObjectProperty message in this.identifier330) {
                        if ((message != null)) {
                            writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Mirrors Serialize. The string in field 1 replaces any earlier value, and each
            /// field-2 occurrence appends a new ObjectProperty. Other field numbers are skipped,
            /// and a known number with the wrong wire type throws.
            /// </summary>
            public void Deserialize(
                        PlayerIOClient.Internal.MPB.MessageReader reader) {
                int num;
                PlayerIOClient.Internal.MPB.WireType type;
                while (reader.ReadHeader(out num, out type)) {
                    switch (num) {
                        case 1:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                // If field 1 appears twice, the second string replaces the first.
                                this.identifier329 = reader.ReadString();
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "ItemKey");
                        case 2:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                // The list is created on first use, so a message without field 2
                                // leaves identifier330 null.
                                if ((this.identifier330 == null)) {
                                    this.identifier330 = new System.Collections.Generic.List<ObjectProperty>();
                                }
                                this.identifier330.Add(
                                    reader.ReadMessage<ObjectProperty>(new ObjectProperty()));
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "Payload");
                        default:
                            // Unrecognised field numbers are skipped rather than rejected.
                            reader.Skip(num, type);
                            continue;
                    }
                }
            }
            
            /// <summary>
            /// Same conditions as Serialize. Example: a non-null key plus properties [p, q] gives
            /// GetTagSize(1) + GetStringSize(key) + GetTagSize(2) + GetMessageSize(p) +
            /// GetTagSize(2) + GetMessageSize(q).
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((sizeCacheId == this.cachedSizeId)) {
                    return this.cachedSize;
                }
                int size = 0;
                // The null check matches Serialize, so a null key adds zero bytes here too.
                if ((this.identifier329 != null)) {
                    size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) 
                                + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.identifier329));
                }
                if (((this.identifier330 != null) 
                            && (0 < this.identifier330.Count))) {
                    foreach (ObjectProperty message in this.identifier330) {
                        if ((message != null)) {
                            size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) 
                                        + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(message, sizeCacheId));
                        }
                    }
                }
                // Cache update comes last, after all fields have been summed.
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        
        /// <summary>
        /// Response for call 175, holding one optional VaultContents message in field 1.
        /// </summary>
        public class PayVaultBuyOutput : PlayerIOClient.Internal.MPB.IMessage {
            
            /// <summary>
            /// Backing field for identifier332; it stays null if the response has no field 1.
            /// </summary>
            private VaultContents vaultContents;
            
            private object cachedSizeId = null;
            
            private int cachedSize = 0;
            
            public VaultContents identifier332 {
                get {
                    return this.vaultContents;
                }
                set {
                    this.vaultContents = value;
                }
            }
            
            /// <summary>
            /// Writes field 1 only when a VaultContents is present; otherwise the encoded message
            /// is empty.
            /// </summary>
            public void Serialize(
                        PlayerIOClient.Internal.MPB.MessageWriter writer, 
                        object sizeCacheId) {
                if ((this.identifier332 != null)) {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteMessage(this.identifier332, sizeCacheId);
                }
            }
            
            /// <summary>
            /// A repeated field 1 replaces the earlier VaultContents rather than merging into it,
            /// since each occurrence decodes into a new instance.
            /// </summary>
            public void Deserialize(
                        PlayerIOClient.Internal.MPB.MessageReader reader) {
                int num;
                PlayerIOClient.Internal.MPB.WireType type;
                while (reader.ReadHeader(out num, out type)) {
                    switch (num) {
                        case 1:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                // A new VaultContents is created per occurrence and filled by
                                // ReadMessage.
                                this.identifier332 = reader.ReadMessage<VaultContents>(new VaultContents());
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "VaultContents");
                        default:
                            reader.Skip(num, type);
                            continue;
                    }
                }
            }
            
            /// <summary>
            /// Returns 0 for a null identifier332. Otherwise it is the field-1 tag size plus the
            /// nested message size under the same token.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((sizeCacheId == this.cachedSizeId)) {
                    return this.cachedSize;
                }
                int size = 0;
                if ((this.identifier332 != null)) {
                    size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) 
                                + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(this.identifier332, sizeCacheId));
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        
        /// <summary>
        /// Base for callers that send VaultItemsArgs and receive PayVaultBuyOutput. Subclasses
        /// supply Convert to turn the output into T. Set Channel, Items and StoreItems before
        /// calling.
        /// </summary>
        public abstract class PayVaultBuyCaller<T> {
            
            /// <summary>
            /// Channel that carries the request; it must be set before Call or CallAsync, which
            /// dereference it.
            /// </summary>
            public Channel Channel;
            
            /// <summary>
            /// Success callback kept from CallAsync so that success can reach it once the output
            /// arrives.
            /// </summary>
            private Callback<T> onSuccess;
            
            /// <summary>
            /// Items placed into identifier326 of each new request.
            /// </summary>
            public System.Collections.Generic.List<NewVaultItem> Items;
            
            /// <summary>
            /// Placed into identifier327. A false value adds nothing to the size, because
            /// CalculateSize counts it only when true.
            /// </summary>
            public bool StoreItems;
            
            /// <summary>
            /// Set by the first CallAsync, after which further CallAsync calls on this instance
            /// throw. Nothing in this class resets it, and the synchronous Call does not check it.
            /// </summary>
            private bool inUse = false;
            
            /// <summary>
            /// Turns the decoded response into the caller's result type; used by both Call and the
            /// async success path.
            /// </summary>
            public abstract T Convert(PayVaultBuyOutput output);
            
            /// <summary>
            /// Builds a new VaultItemsArgs from Items and StoreItems, passes it with 175 to
            /// Channel.Call, and returns Convert of the output. Errors come from Channel.Call
            /// itself, since there is no handling here.
            /// </summary>
            public T Call() {
                return this.Convert(this.Channel.Call<VaultItemsArgs, PayVaultBuyOutput, PlayerIOError>(
                            175, 
                            new VaultItemsArgs {
                                identifier326 = this.Items, 
                                identifier327 = this.StoreItems
                            }));
            }
            
            /// <summary>
            /// Starts the same request through the callback overload of Channel.Call. Success is
            /// routed through the private success method so Convert runs before onSuccess. onError
            /// is handed to Channel.Call unchanged.
            /// </summary>
            public void CallAsync(
                        Callback<T> onSuccess, 
                        Callback<PlayerIOError> onError) {
                // Guard against a second use of one caller instance.
                if ((this.inUse == false)) {
                    // Flag set before the request goes out, so a second CallAsync made while this
                    // one is pending also fails.
                    this.inUse = true;
                    // Stored before the call starts, so success has it available even if the
                    // channel answers at once.
                    this.onSuccess = onSuccess;
                    this.Channel.Call<VaultItemsArgs, PayVaultBuyOutput, PlayerIOError>(
                        175, 
                        new VaultItemsArgs {
                            identifier326 = this.Items, 
                            identifier327 = this.StoreItems
                        }, 
                        new Callback<PayVaultBuyOutput>(this.success), 
                        onError);
                    return;
                }
                // Reached only when inUse is already true; no request is sent in that case.
                throw new System.Exception("Caller already in use");
            }
            
            /// <summary>
            /// Callback given to Channel.Call. Convert runs first, and any exception from it
            /// propagates to whatever invoked this callback.
            /// </summary>
            private void success(PayVaultBuyOutput output) {
                T result = this.Convert(output);
                // A null onSuccess is allowed; Convert still runs but its result is discarded.
                if ((this.onSuccess != null)) {
                    this.onSuccess(result);
                }
            }
        }
        
        /// <summary>
        /// Request for call 178, carrying only a repeated NewVaultItem list in field 1.
        /// </summary>
        public class PayVaultGiveArgs : PlayerIOClient.Internal.MPB.IMessage {
            
            private System.Collections.Generic.List<NewVaultItem> items;
            
            private object cachedSizeId = null;
            
            private int cachedSize = 0;
            
            /// <summary>
            /// Exposes the list itself; PayVaultGiveCaller assigns its Items here.
            /// </summary>
            public System.Collections.Generic.List<NewVaultItem> identifier335 {
                get {
                    return this.items;
                }
                set {
                    this.items = value;
                }
            }
            
            /// <summary>
            /// Writes one field-1 entry per non-null item. A null or empty list writes nothing.
            /// </summary>
            public void Serialize(
                        PlayerIOClient.Internal.MPB.MessageWriter writer, 
                        object sizeCacheId) {
                if (((this.identifier335 != null) 
                            && (0 < this.identifier335.Count))) {
                    foreach (NewVaultItem message in this.identifier335) {
                        if ((message != null)) {
                            writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Each field-1 occurrence appends a new NewVaultItem. A wrong wire type throws, and
            /// other numbers are skipped.
            /// </summary>
            public void Deserialize(
                        PlayerIOClient.Internal.MPB.MessageReader reader) {
                int num;
                PlayerIOClient.Internal.MPB.WireType type;
                while (reader.ReadHeader(out num, out type)) {
                    switch (num) {
                        case 1:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                // Lazily created list, so identifier335 stays null when no items
                                // were read.
                                if ((this.identifier335 == null)) {
                                    this.identifier335 = new System.Collections.Generic.List<NewVaultItem>();
                                }
                                this.identifier335.Add(
                                    reader.ReadMessage<NewVaultItem>(new NewVaultItem()));
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Items");
                        default:
                            reader.Skip(num, type);
                            continue;
                    }
                }
            }
            
            /// <summary>
            /// Example: items [a, b] give 2 × GetTagSize(1) + GetMessageSize(a) +
            /// GetMessageSize(b); null entries add zero, matching Serialize.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((sizeCacheId == this.cachedSizeId)) {
                    return this.cachedSize;
                }
                int size = 0;
                if (((this.identifier335 != null) 
                            && (0 < this.identifier335.Count))) {
                    foreach (NewVaultItem message in this.identifier335) {
                        if ((message != null)) {
                            size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) 
                                        + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(message, sizeCacheId));
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        
        /// <summary>
        /// Response for call 178, holding one optional VaultContents in field 1. Its layout is the
        /// same as PayVaultBuyOutput.
        /// </summary>
        public class PayVaultGiveOutput : PlayerIOClient.Internal.MPB.IMessage {
            
            private VaultContents vaultContents;
            
            private object cachedSizeId = null;
            
            private int cachedSize = 0;
            
            /// <summary>
            /// Null until field 1 is read or the property is set.
            /// </summary>
            public VaultContents identifier337 {
                get {
                    return this.vaultContents;
                }
                set {
                    this.vaultContents = value;
                }
            }
            
            /// <summary>
            /// Field 1 is written only when identifier337 is non-null.
            /// </summary>
            public void Serialize(
                        PlayerIOClient.Internal.MPB.MessageWriter writer, 
                        object sizeCacheId) {
                if ((this.identifier337 != null)) {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteMessage(this.identifier337, sizeCacheId);
                }
            }
            
            /// <summary>
            /// The last field-1 occurrence wins, because each one replaces identifier337 with a
            /// newly read VaultContents.
            /// </summary>
            public void Deserialize(
                        PlayerIOClient.Internal.MPB.MessageReader reader) {
                int num;
                PlayerIOClient.Internal.MPB.WireType type;
                while (reader.ReadHeader(out num, out type)) {
                    switch (num) {
                        case 1:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                this.identifier337 = reader.ReadMessage<VaultContents>(new VaultContents());
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "VaultContents");
                        default:
                            reader.Skip(num, type);
                            continue;
                    }
                }
            }
            
            /// <summary>
            /// Zero when identifier337 is null; otherwise the tag size plus the nested size under
            /// the same token.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((sizeCacheId == this.cachedSizeId)) {
                    return this.cachedSize;
                }
                int size = 0;
                if ((this.identifier337 != null)) {
                    size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) 
                                + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(this.identifier337, sizeCacheId));
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        
        /// <summary>
        /// Base for callers that send PayVaultGiveArgs and receive PayVaultGiveOutput. It follows
        /// the same pattern as PayVaultBuyCaller but has only an Items input.
        /// </summary>
        public abstract class PayVaultGiveCaller<T> {
            
            public Channel Channel;
            
            private Callback<T> onSuccess;
            
            /// <summary>
            /// Assigned to identifier335 on each new request built by Call or CallAsync.
            /// </summary>
            public System.Collections.Generic.List<NewVaultItem> Items;
            
            /// <summary>
            /// Once true, CallAsync on this instance throws. Nothing here clears it, and Call
            /// ignores it.
            /// </summary>
            private bool inUse = false;
            
            /// <summary>
            /// Supplied by subclasses to map the decoded output to T.
            /// </summary>
            public abstract T Convert(PayVaultGiveOutput output);
            
            /// <summary>
            /// Sends a new PayVaultGiveArgs with 178 through Channel.Call and returns the converted
            /// result.
            /// </summary>
            public T Call() {
                return this.Convert(this.Channel.Call<PayVaultGiveArgs, PayVaultGiveOutput, PlayerIOError>(
                            178, 
                            new PayVaultGiveArgs {
                                identifier335 = this.Items
                            }));
            }
            
            /// <summary>
            /// Async form: it marks the instance as used, remembers onSuccess and sends the request
            /// with success as the output callback.
            /// </summary>
            public void CallAsync(
                        Callback<T> onSuccess, 
                        Callback<PlayerIOError> onError) {
                // A second call is refused before any request is built.
                if ((this.inUse == false)) {
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<PayVaultGiveArgs, PayVaultGiveOutput, PlayerIOError>(
                        178, 
                        new PayVaultGiveArgs {
                            identifier335 = this.Items
                        }, 
                        new Callback<PayVaultGiveOutput>(this.success), 
                        onError);
                    return;
                }
                // Thrown only on reuse; the first request is unaffected.
                throw new System.Exception("Caller already in use");
            }
            
            /// <summary>
            /// Runs Convert, then calls onSuccess if it is set. Exceptions from Convert are not
            /// caught here.
            /// </summary>
            private void success(PayVaultGiveOutput output) {
                T result = this.Convert(output);
                if ((this.onSuccess != null)) {
                    this.onSuccess(result);
                }
            }
        }
        
        /// <summary>
        /// Request for call 181: an optional provider string in field 1, repeated KeyValuePair
        /// entries in field 2 and repeated NewVaultItem entries in field 3.
        /// </summary>
        public class PayVaultPaymentInfoArgs : PlayerIOClient.Internal.MPB.IMessage {
            
            /// <summary>
            /// Backing field for identifier340 (field 1).
            /// </summary>
            private string provider;
            
            /// <summary>
            /// Backing field for identifier341 (repeated field 2).
            /// </summary>
            private System.Collections.Generic.List<KeyValuePair> purchaseArguments;
            
            /// <summary>
            /// Backing field for identifier342 (repeated field 3).
            /// </summary>
            private System.Collections.Generic.List<NewVaultItem> items;
            
            private object cachedSizeId = null;
            
            private int cachedSize = 0;
            
            public string identifier340 {
                get {
                    return this.provider;
                }
                set {
                    this.provider = value;
                }
            }
            
            public System.Collections.Generic.List<KeyValuePair> identifier341 {
                get {
                    return this.purchaseArguments;
                }
                set {
                    this.purchaseArguments = value;
                }
            }
            
            public System.Collections.Generic.List<NewVaultItem> identifier342 {
                get {
                    return this.items;
                }
                set {
                    this.items = value;
                }
            }
            
            /// <summary>
            /// Writes fields in ascending order 1, 2, 3. Each part is skipped when null or empty,
            /// and null list entries are skipped one by one. CalculateSize applies the same rules,
            /// so its total equals the bytes written here.
            /// </summary>
            public void Serialize(
                        PlayerIOClient.Internal.MPB.MessageWriter writer, 
                        object sizeCacheId) {
                // A null provider omits field 1 entirely.
                if ((this.identifier340 != null)) {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.identifier340);
                }
                // Each non-null pair becomes its own field-2 entry. A list of three pairs with one
                // null writes two entries.
                if (((this.identifier341 != null) 
                            && (0 < this.identifier341.Count))) {
                    foreach (KeyValuePair message in this.identifier341) {
                        if ((message != null)) {
                            writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
                // Items follow all pairs, because their loop runs after the field-2 loop.
                if (((this.identifier342 != null) 
                            && (0 < this.identifier342.Count))) {
                    foreach (NewVaultItem message in this.identifier342) {
                        if ((message != null)) {
                            writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Reads the three fields in any order they arrive. Field 1 replaces, while fields 2
            /// and 3 append to lists created on first use. Unknown numbers are skipped, and a known
            /// number with the wrong wire type throws.
            /// </summary>
            public void Deserialize(
                        PlayerIOClient.Internal.MPB.MessageReader reader) {
                int num;
                PlayerIOClient.Internal.MPB.WireType type;
                while (reader.ReadHeader(out num, out type)) {
                    switch (num) {
                        // A later field 1 overwrites an earlier provider string.
                        case 1:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                this.identifier340 = reader.ReadString();
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Provider");
                        // A new KeyValuePair is decoded and appended per occurrence, keeping the
                        // wire order.
                        case 2:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                if ((this.identifier341 == null)) {
                                    this.identifier341 = new System.Collections.Generic.List<KeyValuePair>();
                                }
                                this.identifier341.Add(
                                    reader.ReadMessage<KeyValuePair>(new KeyValuePair()));
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "PurchaseArguments");
                        // The same lazy creation as field 2, so identifier342 stays null if no
                        // items arrive.
                        case 3:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                if ((this.identifier342 == null)) {
                                    this.identifier342 = new System.Collections.Generic.List<NewVaultItem>();
                                }
                                this.identifier342.Add(
                                    reader.ReadMessage<NewVaultItem>(new NewVaultItem()));
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(3, "Items");
                        // Numbers other than 1, 2 and 3 fall through to Skip.
                        default:
                            reader.Skip(num, type);
                            continue;
                    }
                }
            }
            
            /// <summary>
            /// Example: provider set, pairs [k1, k2], items [a] give GetTagSize(1) +
            /// GetStringSize(provider) + 2 × GetTagSize(2) + sizes of k1 and k2 + GetTagSize(3) +
            /// GetMessageSize(a).
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((sizeCacheId == this.cachedSizeId)) {
                    return this.cachedSize;
                }
                int size = 0;
                if ((this.identifier340 != null)) {
                    size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) 
                                + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.identifier340));
                }
                if (((this.identifier341 != null) 
                            && (0 < this.identifier341.Count))) {
                    foreach (KeyValuePair message in this.identifier341) {
                        if ((message != null)) {
                            size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) 
                                        + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(message, sizeCacheId));
                        }
                    }
                }
                // The items part is added last, matching the field order of Serialize.
                if (((this.identifier342 != null) 
                            && (0 < this.identifier342.Count))) {
                    foreach (NewVaultItem message in this.identifier342) {
                        if ((message != null)) {
                            size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(3) 
                                        + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(message, sizeCacheId));
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        
        /// <summary>
        /// Response for call 181, holding only a repeated KeyValuePair list in field 1.
        /// </summary>
        public class PayVaultPaymentInfoOutput : PlayerIOClient.Internal.MPB.IMessage {
            
            private System.Collections.Generic.List<KeyValuePair> providerArguments;
            
            private object cachedSizeId = null;
            
            private int cachedSize = 0;
            
            /// <summary>
            /// Exposes the list itself; it stays null when the response carried no field 1.
            /// </summary>
            public System.Collections.Generic.List<KeyValuePair> identifier344 {
                get {
                    return this.providerArguments;
                }
                set {
                    this.providerArguments = value;
                }
            }
            
            /// <summary>
            /// One field-1 entry per non-null pair; a null or empty list writes nothing.
            /// </summary>
            public void Serialize(
                        PlayerIOClient.Internal.MPB.MessageWriter writer, 
                        object sizeCacheId) {
                if (((this.identifier344 != null) 
                            && (0 < this.identifier344.Count))) {
                    foreach (KeyValuePair message in this.identifier344) {
                        if ((message != null)) {
                            writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Appends each field-1 pair in arrival order. Other numbers are skipped, and a wrong
            /// wire type on field 1 throws.
            /// </summary>
            public void Deserialize(
                        PlayerIOClient.Internal.MPB.MessageReader reader) {
                int num;
                PlayerIOClient.Internal.MPB.WireType type;
                while (reader.ReadHeader(out num, out type)) {
                    switch (num) {
                        case 1:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                if ((this.identifier344 == null)) {
                                    this.identifier344 = new System.Collections.Generic.List<KeyValuePair>();
                                }
                                this.identifier344.Add(
                                    reader.ReadMessage<KeyValuePair>(new KeyValuePair()));
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "ProviderArguments");
                        default:
                            reader.Skip(num, type);
                            continue;
                    }
                }
            }
            
            /// <summary>
            /// Sum of tag plus message size for each non-null pair; zero for a null or empty list.
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((sizeCacheId == this.cachedSizeId)) {
                    return this.cachedSize;
                }
                int size = 0;
                if (((this.identifier344 != null) 
                            && (0 < this.identifier344.Count))) {
                    foreach (KeyValuePair message in this.identifier344) {
                        if ((message != null)) {
                            size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) 
                                        + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(message, sizeCacheId));
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        
        /// <summary>
        /// Base for callers that send PayVaultPaymentInfoArgs and receive
        /// PayVaultPaymentInfoOutput. Unlike the buy and give callers, it takes its key/value input
        /// as a dictionary and converts it per request.
        /// </summary>
        public abstract class PayVaultPaymentInfoCaller<T> {
            
            public Channel Channel;
            
            private Callback<T> onSuccess;
            
            /// <summary>
            /// Copied into identifier340 on each request.
            /// </summary>
            public string Provider;
            
            /// <summary>
            /// Converted by ConvertUtil.Convert into the KeyValuePair list assigned to
            /// identifier341. The conversion runs again on every Call and CallAsync.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> PurchaseArguments;
            
            /// <summary>
            /// Assigned to identifier342 on each request.
            /// </summary>
            public System.Collections.Generic.List<NewVaultItem> Items;
            
            private bool inUse = false;
            
            /// <summary>
            /// Supplied by subclasses to map PayVaultPaymentInfoOutput to T.
            /// </summary>
            public abstract T Convert(PayVaultPaymentInfoOutput output);
            
            /// <summary>
            /// Builds the args from Provider, the converted PurchaseArguments and Items, sends them
            /// with 181, and returns Convert of the output.
            /// </summary>
            public T Call() {
                return this.Convert(this.Channel.Call<PayVaultPaymentInfoArgs, PayVaultPaymentInfoOutput, PlayerIOError>(
                            181, 
                            new PayVaultPaymentInfoArgs {
                                identifier340 = this.Provider, 
                                identifier341 = ConvertUtil.Convert(this.PurchaseArguments), 
                                identifier342 = this.Items
                            }));
            }
            
            /// <summary>
            /// Same guard-then-send sequence as the other callers, using 181 and
            /// PayVaultPaymentInfoOutput.
            /// </summary>
            public void CallAsync(
                        Callback<T> onSuccess, 
                        Callback<PlayerIOError> onError) {
                // Rejects reuse before ConvertUtil.Convert or Channel.Call runs.
                if ((this.inUse == false)) {
                    this.inUse = true;
                    this.onSuccess = onSuccess;
                    this.Channel.Call<PayVaultPaymentInfoArgs, PayVaultPaymentInfoOutput, PlayerIOError>(
                        181, 
                        new PayVaultPaymentInfoArgs {
                            identifier340 = this.Provider, 
                            identifier341 = ConvertUtil.Convert(this.PurchaseArguments), 
                            identifier342 = this.Items
                        }, 
                        new Callback<PayVaultPaymentInfoOutput>(this.success), 
                        onError);
                    return;
                }
                throw new System.Exception("Caller already in use");
            }
            
            /// <summary>
            /// Convert first, then the optional onSuccess; a null onSuccess simply drops the
            /// result.
            /// </summary>
            private void success(PayVaultPaymentInfoOutput output) {
                T result = this.Convert(output);
                if ((this.onSuccess != null)) {
                    this.onSuccess(result);
                }
            }
        }
        
        /// <summary>
        /// Request for call 184: an optional provider string in field 1 and repeated KeyValuePair
        /// entries in field 2.
        /// </summary>
        public class PayVaultUsePaymentInfoArgs : PlayerIOClient.Internal.MPB.IMessage {
            
            private string provider;
            
            private System.Collections.Generic.List<KeyValuePair> providerArguments;
            
            private object cachedSizeId = null;
            
            private int cachedSize = 0;
            
            /// <summary>
            /// Backing field for field 1; null omits it on write.
            /// </summary>
            public string identifier347 {
                get {
                    return this.provider;
                }
                set {
                    this.provider = value;
                }
            }
            
            /// <summary>
            /// Exposes the list itself; CallerBase fills it from ProviderArguments.
            /// </summary>
            public System.Collections.Generic.List<KeyValuePair> identifier348 {
                get {
                    return this.providerArguments;
                }
                set {
                    this.providerArguments = value;
                }
            }
            
            /// <summary>
            /// Field 1 first, then one field-2 entry per non-null pair. This is the same order
            /// CalculateSize follows.
            /// </summary>
            public void Serialize(
                        PlayerIOClient.Internal.MPB.MessageWriter writer, 
                        object sizeCacheId) {
                if ((this.identifier347 != null)) {
                    writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteString(this.identifier347);
                }
                if (((this.identifier348 != null) 
                            && (0 < this.identifier348.Count))) {
                    foreach (KeyValuePair message in this.identifier348) {
                        if ((message != null)) {
                            writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Field 1 replaces any earlier value, and field 2 appends to a list created on first
            /// use. Unknown numbers are skipped, and wrong wire types throw.
            /// </summary>
            public void Deserialize(
                        PlayerIOClient.Internal.MPB.MessageReader reader) {
                int num;
                PlayerIOClient.Internal.MPB.WireType type;
                while (reader.ReadHeader(out num, out type)) {
                    switch (num) {
                        case 1:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                this.identifier347 = reader.ReadString();
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Provider");
                        case 2:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                if ((this.identifier348 == null)) {
                                    this.identifier348 = new System.Collections.Generic.List<KeyValuePair>();
                                }
                                this.identifier348.Add(
                                    reader.ReadMessage<KeyValuePair>(new KeyValuePair()));
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "ProviderArguments");
                        default:
                            reader.Skip(num, type);
                            continue;
                    }
                }
            }
            
            /// <summary>
            /// Example: a provider plus pairs [k] gives GetTagSize(1) + GetStringSize(provider) +
            /// GetTagSize(2) + GetMessageSize(k).
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((sizeCacheId == this.cachedSizeId)) {
                    return this.cachedSize;
                }
                int size = 0;
                if ((this.identifier347 != null)) {
                    size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) 
                                + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(this.identifier347));
                }
                if (((this.identifier348 != null) 
                            && (0 < this.identifier348.Count))) {
                    foreach (KeyValuePair message in this.identifier348) {
                        if ((message != null)) {
                            size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) 
                                        + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(message, sizeCacheId));
                        }
                    }
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        
        /// <summary>
        /// Response for call 184: a repeated KeyValuePair list in field 1 and an optional
        /// VaultContents in field 2.
        /// </summary>
        public class PayVaultUsePaymentInfoOutput : PlayerIOClient.Internal.MPB.IMessage {
            
            private System.Collections.Generic.List<KeyValuePair> providerResults;
            
            private VaultContents vaultContents;
            
            private object cachedSizeId = null;
            
            private int cachedSize = 0;
            
            /// <summary>
            /// Null until a field-1 pair is read or the property is set.
            /// </summary>
            public System.Collections.Generic.List<KeyValuePair> identifier350 {
                get {
                    return this.providerResults;
                }
                set {
                    this.providerResults = value;
                }
            }
            
            /// <summary>
            /// Null until field 2 is read; a repeated field 2 replaces the earlier value.
            /// </summary>
            public VaultContents identifier351 {
                get {
                    return this.vaultContents;
                }
                set {
                    this.vaultContents = value;
                }
            }
            
            /// <summary>
            /// Writes the pairs before the VaultContents, and CalculateSize sums them in the same
            /// order.
            /// </summary>
            public void Serialize(
                        PlayerIOClient.Internal.MPB.MessageWriter writer, 
                        object sizeCacheId) {
                if (((this.identifier350 != null) 
                            && (0 < this.identifier350.Count))) {
                    foreach (KeyValuePair message in this.identifier350) {
                        if ((message != null)) {
                            writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                            writer.WriteMessage(message, sizeCacheId);
                        }
                    }
                }
                // Field 2 is written only when a VaultContents is present.
                if ((this.identifier351 != null)) {
                    writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
                    writer.WriteMessage(this.identifier351, sizeCacheId);
                }
            }
            
            /// <summary>
            /// Reads the list and the nested VaultContents in whatever order they arrive. Other
            /// numbers are skipped, and a wrong wire type on field 1 or 2 throws.
            /// </summary>
            public void Deserialize(
                        PlayerIOClient.Internal.MPB.MessageReader reader) {
                int num;
                PlayerIOClient.Internal.MPB.WireType type;
                while (reader.ReadHeader(out num, out type)) {
                    switch (num) {
                        case 1:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                if ((this.identifier350 == null)) {
                                    this.identifier350 = new System.Collections.Generic.List<KeyValuePair>();
                                }
                                this.identifier350.Add(
                                    reader.ReadMessage<KeyValuePair>(new KeyValuePair()));
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "ProviderResults");
                        // Each field-2 occurrence decodes into a new VaultContents that replaces
                        // identifier351.
                        case 2:
                            if ((type == PlayerIOClient.Internal.MPB.WireType.LengthDelimited)) {
                                this.identifier351 = reader.ReadMessage<VaultContents>(new VaultContents());
                                continue;
                            }
                            throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "VaultContents");
                        default:
                            reader.Skip(num, type);
                            continue;
                    }
                }
            }
            
            /// <summary>
            /// Example: pairs [k1, null] and a VaultContents v give GetTagSize(1) + size of k1 +
            /// GetTagSize(2) + GetMessageSize(v).
            /// </summary>
            public int CalculateSize(object sizeCacheId) {
                if ((sizeCacheId == this.cachedSizeId)) {
                    return this.cachedSize;
                }
                int size = 0;
                if (((this.identifier350 != null) 
                            && (0 < this.identifier350.Count))) {
                    foreach (KeyValuePair message in this.identifier350) {
                        if ((message != null)) {
                            size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) 
                                        + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(message, sizeCacheId));
                        }
                    }
                }
                // Skipped when identifier351 is null, matching Serialize.
                if ((this.identifier351 != null)) {
                    size += (PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) 
                                + PlayerIOClient.Internal.MPB.SizeCalculator.GetMessageSize(this.identifier351, sizeCacheId));
                }
                this.cachedSizeId = sizeCacheId;
                this.cachedSize = size;
                return size;
            }
        }
        
        public abstract partial class CallerBase<T> {
            
            /// <summary>
            /// Channel that Call and CallAsync send through; it must be set beforehand.
            /// </summary>
            public Channel Channel;
            
            /// <summary>
            /// Holds the CallAsync success callback until success runs.
            /// </summary>
            private Callback<T> onSuccess;
            
            /// <summary>
            /// Copied into identifier347 on each request.
            /// </summary>
            public string Provider;
            
            /// <summary>
            /// Converted by ConvertUtil.Convert into identifier348 each time a request is built.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> ProviderArguments;
            
            /// <summary>
            /// Supplied by subclasses to map PayVaultUsePaymentInfoOutput to T.
            /// </summary>
            public abstract T Convert(PayVaultUsePaymentInfoOutput output);

			/// <summary>
			/// Sends Provider and the converted ProviderArguments with 184 through Channel.Call and
			/// returns the converted output.
			/// </summary>
			public T Call() {
				return this.Convert(this.Channel.Call<PayVaultUsePaymentInfoArgs, PayVaultUsePaymentInfoOutput, PlayerIOError>(
						184, 
						new PayVaultUsePaymentInfoArgs {
							identifier347 = this.Provider, 
							identifier348 = ConvertUtil.Convert(this.ProviderArguments)
						}));
			}
			
			/// <summary>
			/// Async form using 184. It relies on the inUse flag shared with the rest of this
			/// partial class to allow only one CallAsync per instance.
			/// </summary>
			public void CallAsync(
					Callback<T> onSuccess, 
					Callback<PlayerIOError> onError) {
				// Guard that runs before the request is built; the flag stays set once the first
				// call proceeds.
				if ((this.inUse == false)) {
					this.inUse = true;
					this.onSuccess = onSuccess;
					this.Channel.Call<PayVaultUsePaymentInfoArgs, PayVaultUsePaymentInfoOutput, PlayerIOError>(
							184, 
							new PayVaultUsePaymentInfoArgs {
								identifier347 = this.Provider, 
								identifier348 = ConvertUtil.Convert(this.ProviderArguments)
							}, 
							new Callback<PayVaultUsePaymentInfoOutput>(this.success), 
							onError);
					return;
				}
				// Reached on the second and later CallAsync calls, and no request is sent.
				throw new System.Exception("Caller already in use");
			}
			
			/// <summary>
			/// Converts the response and passes it to onSuccess when one was given. Errors from
			/// Convert propagate to the invoker of this callback.
			/// </summary>
			private void success(PayVaultUsePaymentInfoOutput output) {
				T result = this.Convert(output);
				if ((this.onSuccess != null)) {
					this.onSuccess(result);
				}
			}
		}
	}
}

/*
 * Defines the request and response messages for registering a game server with a cluster, plus a
 * base class that sends the request and turns the reply into a caller-chosen type. Each message
 * encodes itself as tagged fields through Serialize, decodes through Deserialize, and reports its
 * encoded length through CalculateSize. Serialize and CalculateSize test the same conditions field
 * by field, so the size reported always matches the bytes written for the same state.
 * RegisterMatchMakeGameServerBase copies its public fields into a fresh input message, hands it to
 * Channel.Call with the constant 504, and passes the resulting output to the abstract Convert.
 * That is the only route from the base class's fields to the wire.
 */
namespace PlayerIOClient.Internal;

public abstract partial class Channel
{
    public partial class RegisterMatchMakeGameServerInput : MPB.IMessage
    {
        /// <summary>
        /// Writes fields in ascending tag order and skips any field still at its default (null,
        /// false or zero), so a freshly constructed input writes nothing at all. Any condition
        /// changed here must be changed the same way in CalculateSize, or the two will disagree on
        /// the message length.
        /// </summary>
        public void Serialize(MPB.MessageWriter writer, object sizeCacheId)
        {
            // Only null leaves the key out; a non-null string is always written with the
            // LengthDelimited wire type that Deserialize expects for tag 1.
            if (ClusterAccessKey != null)
            {
                writer.WriteTag(1, MPB.WireType.LengthDelimited);
                writer.WriteString(ClusterAccessKey);
            }
            // A bool is sent only when true, so false and "not sent" look the same to the reader,
            // which leaves IsDevelopmentServer at false in both cases.
            if (IsDevelopmentServer != false)
            {
                writer.WriteTag(2, MPB.WireType.Varint);
                writer.WriteBool(IsDevelopmentServer);
            }
            // A null list and an empty list both write nothing, so after a round trip Deserialize
            // leaves Ports null in either case.
            if (Ports != null && Ports.Count > 0)
            {
                // Each port gets its own tag-3 key followed by a varint, not one packed block. For
                // example, Ports = [80, 443] writes key 3, 80, then key 3, 443, and the reader
                // appends them in that same order.
                foreach (var value in Ports)
                {
                    writer.WriteTag(3, MPB.WireType.Varint);
                    writer.WriteInt32(value);
                }
            }
            // Tags 4 and 5 follow the same null-omitted string rule as tag 1.
            if (MachineName != null)
            {
                writer.WriteTag(4, MPB.WireType.LengthDelimited);
                writer.WriteString(MachineName);
            }
            if (Version != null)
            {
                writer.WriteTag(5, MPB.WireType.LengthDelimited);
                writer.WriteString(Version);
            }
            // Numbering jumps from 5 to 10 here; Deserialize sends tags 6 to 9 to its default
            // branch and skips them.
            if (MachineId != null)
            {
                writer.WriteTag(10, MPB.WireType.LengthDelimited);
                writer.WriteString(MachineId);
            }
            // The os and cpu strings follow the same null-omitted rule, on tags 11 and 12.
            if (os != null)
            {
                writer.WriteTag(11, MPB.WireType.LengthDelimited);
                writer.WriteString(os);
            }
            if (cpu != null)
            {
                writer.WriteTag(12, MPB.WireType.LengthDelimited);
                writer.WriteString(cpu);
            }
            // Each uint from here on is written only when non-zero, so a value of 0 never reaches
            // the wire and is read back as the field's default of 0.
            if (cpuCores != 0)
            {
                writer.WriteTag(13, MPB.WireType.Varint);
                writer.WriteUInt32(cpuCores);
            }
            if (cpuLogicalCores != 0)
            {
                writer.WriteTag(14, MPB.WireType.Varint);
                writer.WriteUInt32(cpuLogicalCores);
            }
            if (cpuAddressWidth != 0)
            {
                writer.WriteTag(15, MPB.WireType.Varint);
                writer.WriteUInt32(cpuAddressWidth);
            }
            if (cpuMaxClockSpeed != 0)
            {
                writer.WriteTag(16, MPB.WireType.Varint);
                writer.WriteUInt32(cpuMaxClockSpeed);
            }
            if (ramMegabytes != 0)
            {
                writer.WriteTag(17, MPB.WireType.Varint);
                writer.WriteUInt32(ramMegabytes);
            }
            if (ramSpeed != 0)
            {
                writer.WriteTag(18, MPB.WireType.Varint);
                writer.WriteUInt32(ramSpeed);
            }
        }

        /// <summary>
        /// Reads key after key until ReadHeader reports no more and stores each known field as it
        /// arrives. Fields are never cleared first, so reading into an instance that already holds
        /// data overwrites only the fields present in the input and keeps the others.
        /// </summary>
        public void Deserialize(MPB.MessageReader reader)
        {
            int tag;
            MPB.WireType type;
            // The loop ends when ReadHeader returns false; a message with no fields leaves every
            // property untouched.
            while (reader.ReadHeader(out tag, out type))
            {
                // A scalar tag that appears twice is simply assigned twice, so the last value read
                // wins.
                switch (tag)
                {
                    case 1:
                        // The wire type has to match the one Serialize uses for the tag; a
                        // mismatch throws at once, and any fields already read before it stay set
                        // on the instance.
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            ClusterAccessKey = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(1, "ClusterAccessKey");
                        }
                    case 2:
                        // Tag 2 must arrive as a varint; the bool read from it replaces any
                        // earlier value.
                        if (type == MPB.WireType.Varint)
                        {
                            IsDevelopmentServer = reader.ReadBool();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(2, "IsDevelopmentServer");
                        }
                    case 3:
                        // A packed (LengthDelimited) port list is not accepted here; only one
                        // varint per tag-3 key is read.
                        if (type == MPB.WireType.Varint)
                        {
                            // The list is created on the first port seen, so Ports stays null when
                            // no tag 3 arrives. If Ports already held values, new ports are
                            // appended after them instead of replacing them.
                            if (Ports == null)
                            {
                                Ports = new System.Collections.Generic.List<int>();
                            }
                            Ports.Add(reader.ReadInt32());
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(3, "Ports");
                        }
                    case 4:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            MachineName = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(4, "MachineName");
                        }
                    case 5:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            Version = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(5, "Version");
                        }
                    // Tags 10 to 12 are strings and must be LengthDelimited, matching how
                    // Serialize writes them.
                    case 10:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            MachineId = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(10, "MachineId");
                        }
                    case 11:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            os = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(11, "os");
                        }
                    case 12:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            cpu = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(12, "cpu");
                        }
                    // Tags 13 to 18 are uint fields read as varints; each mismatch names its tag
                    // and field in the exception.
                    case 13:
                        if (type == MPB.WireType.Varint)
                        {
                            cpuCores = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(13, "cpuCores");
                        }
                    case 14:
                        if (type == MPB.WireType.Varint)
                        {
                            cpuLogicalCores = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(14, "cpuLogicalCores");
                        }
                    case 15:
                        if (type == MPB.WireType.Varint)
                        {
                            cpuAddressWidth = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(15, "cpuAddressWidth");
                        }
                    case 16:
                        if (type == MPB.WireType.Varint)
                        {
                            cpuMaxClockSpeed = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(16, "cpuMaxClockSpeed");
                        }
                    case 17:
                        if (type == MPB.WireType.Varint)
                        {
                            ramMegabytes = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(17, "ramMegabytes");
                        }
                    case 18:
                        if (type == MPB.WireType.Varint)
                        {
                            ramSpeed = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(18, "ramSpeed");
                        }
                    // Unknown tags, including the unused 6 to 9, are passed to Skip with their
                    // wire type so parsing can continue past them.
                    default:
                        reader.Skip(tag, type);
                        break;
                }
            }
        }

        /// <summary>
        /// Holds the last key passed to CalculateSize and the size computed for it. The size is
        /// reused only when the same key object comes back.
        /// </summary>
        private object cachedSizeId = null;
        private int cachedSize = 0;

        /// <summary>
        /// Returns the encoded length Serialize would produce, by adding key size plus value size
        /// for every field that Serialize would actually write.
        /// </summary>
        public int CalculateSize(object sizeCacheId)
        {
            // Both sides are typed object, so == compares references. A cached size is returned
            // without checking whether any field changed since it was stored, so callers must pass
            // a new key object after changing the message.
            if (cachedSizeId == sizeCacheId)
            {
                return cachedSize;
            }
            // Starts at zero, so a message with every field at its default reports size 0,
            // matching the nothing that Serialize writes.
            var size = 0;
            if (ClusterAccessKey != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(1) +
                    MPB.SizeCalculator.GetStringSize(ClusterAccessKey);
            }
            if (IsDevelopmentServer != false)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(2) +
                    MPB.SizeCalculator.GetBoolSize(IsDevelopmentServer);
            }
            // Adds one key and one varint per port, mirroring the per-element keys in Serialize;
            // with two ports the key size is counted twice.
            if (Ports != null && Ports.Count > 0)
            {
                foreach (var value in Ports)
                {
                    size +=
                        MPB.SizeCalculator.GetTagSize(3) +
                        MPB.SizeCalculator.GetInt32Size(value);
                }
            }
            if (MachineName != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(4) +
                    MPB.SizeCalculator.GetStringSize(MachineName);
            }
            if (Version != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(5) +
                    MPB.SizeCalculator.GetStringSize(Version);
            }
            if (MachineId != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(10) +
                    MPB.SizeCalculator.GetStringSize(MachineId);
            }
            if (os != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(11) +
                    MPB.SizeCalculator.GetStringSize(os);
            }
            if (cpu != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(12) +
                    MPB.SizeCalculator.GetStringSize(cpu);
            }
            // The non-zero checks repeat those in Serialize exactly, so a zero field adds nothing
            // here either.
            if (cpuCores != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(13) +
                    MPB.SizeCalculator.GetUInt32Size(cpuCores);
            }
            if (cpuLogicalCores != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(14) +
                    MPB.SizeCalculator.GetUInt32Size(cpuLogicalCores);
            }
            if (cpuAddressWidth != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(15) +
                    MPB.SizeCalculator.GetUInt32Size(cpuAddressWidth);
            }
            if (cpuMaxClockSpeed != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(16) +
                    MPB.SizeCalculator.GetUInt32Size(cpuMaxClockSpeed);
            }
            if (ramMegabytes != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(17) +
                    MPB.SizeCalculator.GetUInt32Size(ramMegabytes);
            }
            if (ramSpeed != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(18) +
                    MPB.SizeCalculator.GetUInt32Size(ramSpeed);
            }
            // The result is stored against this key, so a second call with the same object skips
            // the whole calculation.
            cachedSizeId = sizeCacheId;
            cachedSize = size;
            return size;
        }
    }

    /// <summary>
    /// The reply to the registration request, holding the server's settings and endpoint lists; it
    /// uses the same encode, decode and cached-size pattern as the input.
    /// </summary>
    public class RegisterMatchMakeGameServerOutput : MPB.IMessage
    {
        /// <summary>
        /// Writes tags 1 to 17 in order and leaves out null, false, zero and empty-list fields, the
        /// same as the input's Serialize. The sizeCacheId is passed on to nested endpoint messages
        /// so their sizes come from the same calculation as the outer one.
        /// </summary>
        public void Serialize(MPB.MessageWriter writer, object sizeCacheId)
        {
            if (InstanceId != null)
            {
                writer.WriteTag(1, MPB.WireType.LengthDelimited);
                writer.WriteString(InstanceId);
            }
            if (JoinedClusterName != null)
            {
                writer.WriteTag(2, MPB.WireType.LengthDelimited);
                writer.WriteString(JoinedClusterName);
            }
            if (MaxPlayersPerRoom != 0)
            {
                writer.WriteTag(3, MPB.WireType.Varint);
                writer.WriteUInt32(MaxPlayersPerRoom);
            }
            // Each uint setting goes out only when non-zero, so a setting of 0 is read back as the
            // default of 0.
            if (MaxCPUWatchTime != 0)
            {
                writer.WriteTag(4, MPB.WireType.Varint);
                writer.WriteUInt32(MaxCPUWatchTime);
            }
            if (MaxRoomMB != 0)
            {
                writer.WriteTag(5, MPB.WireType.Varint);
                writer.WriteUInt32(MaxRoomMB);
            }
            if (CodescanGameCode != false)
            {
                writer.WriteTag(6, MPB.WireType.Varint);
                writer.WriteBool(CodescanGameCode);
            }
            // The byte array goes out whole through WriteBytes; only a null array is left out.
            if (EncryptionKey != null)
            {
                writer.WriteTag(7, MPB.WireType.LengthDelimited);
                writer.WriteBytes(EncryptionKey);
            }
            // Each non-null endpoint becomes its own tag-8 entry. Null elements are skipped here
            // and in CalculateSize alike, so the counted size still matches what is written.
            if (ValidEndpoints != null && ValidEndpoints.Count > 0)
            {
                foreach (var value in ValidEndpoints)
                {
                    if (value != null)
                    {
                        writer.WriteTag(8, MPB.WireType.LengthDelimited);
                        // The same key used for the outer size is handed down, which lets the
                        // endpoint's own cached size line up with the GetMessageSize value added
                        // in CalculateSize.
                        writer.WriteMessage(value, sizeCacheId);
                    }
                }
            }
            if (DevelopmentServerRequiredVersion != null)
            {
                writer.WriteTag(9, MPB.WireType.LengthDelimited);
                writer.WriteString(DevelopmentServerRequiredVersion);
            }
            if (DevelopmentServerLatestVersion != null)
            {
                writer.WriteTag(10, MPB.WireType.LengthDelimited);
                writer.WriteString(DevelopmentServerLatestVersion);
            }
            if (DevelopmentServerDownloadUrl != null)
            {
                writer.WriteTag(11, MPB.WireType.LengthDelimited);
                writer.WriteString(DevelopmentServerDownloadUrl);
            }
            if (DevelopmentServerReleaseNotes != null)
            {
                writer.WriteTag(12, MPB.WireType.LengthDelimited);
                writer.WriteString(DevelopmentServerReleaseNotes);
            }
            // Null strings in the list are dropped without a trace, so a list [a, null, b] arrives
            // on the other side as [a, b].
            if (APIEndpoints != null && APIEndpoints.Count > 0)
            {
                foreach (var value in APIEndpoints)
                {
                    if (value != null)
                    {
                        writer.WriteTag(13, MPB.WireType.LengthDelimited);
                        writer.WriteString(value);
                    }
                }
            }
            // Tags 14 to 17 finish the message in the same omit-when-default way.
            if (MaxRoomCloseAPIRequests != 0)
            {
                writer.WriteTag(14, MPB.WireType.Varint);
                writer.WriteUInt32(MaxRoomCloseAPIRequests);
            }
            if (ApiServerName != null)
            {
                writer.WriteTag(15, MPB.WireType.LengthDelimited);
                writer.WriteString(ApiServerName);
            }
            if (ApiServerVersion != null)
            {
                writer.WriteTag(16, MPB.WireType.LengthDelimited);
                writer.WriteString(ApiServerVersion);
            }
            if (ActivityLog != null)
            {
                writer.WriteTag(17, MPB.WireType.LengthDelimited);
                writer.WriteString(ActivityLog);
            }
        }

        /// <summary>
        /// Decodes the reply key by key, with the same rules as the input: the last scalar value
        /// wins, repeated fields append, a wrong wire type throws and an unknown tag is skipped.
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
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            InstanceId = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(1, "InstanceId");
                        }
                    case 2:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            JoinedClusterName = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(2, "JoinedClusterName");
                        }
                    case 3:
                        if (type == MPB.WireType.Varint)
                        {
                            MaxPlayersPerRoom = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(3, "MaxPlayersPerRoom");
                        }
                    case 4:
                        if (type == MPB.WireType.Varint)
                        {
                            MaxCPUWatchTime = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(4, "MaxCPUWatchTime");
                        }
                    case 5:
                        if (type == MPB.WireType.Varint)
                        {
                            MaxRoomMB = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(5, "MaxRoomMB");
                        }
                    case 6:
                        if (type == MPB.WireType.Varint)
                        {
                            CodescanGameCode = reader.ReadBool();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(6, "CodescanGameCode");
                        }
                    case 7:
                        // Tag 7 is read as a raw byte array and replaces any earlier value.
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            EncryptionKey = reader.ReadBytes();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(7, "EncryptionKey");
                        }
                    case 8:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            // Lazily creates the list, so ValidEndpoints stays null when the reply
                            // holds no tag-8 entry.
                            if (ValidEndpoints == null)
                            {
                                ValidEndpoints = new System.Collections.Generic.List<Channel.ServerEndpointData>();
                            }
                            // Each entry decodes into a brand-new ServerEndpointData, so entries
                            // never share state, and they are added in the order they were
                            // received.
                            ValidEndpoints.Add(reader.ReadMessage(new Channel.ServerEndpointData()));
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(8, "ValidEndpoints");
                        }
                    case 9:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            DevelopmentServerRequiredVersion = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(9, "DevelopmentServerRequiredVersion");
                        }
                    case 10:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            DevelopmentServerLatestVersion = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(10, "DevelopmentServerLatestVersion");
                        }
                    case 11:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            DevelopmentServerDownloadUrl = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(11, "DevelopmentServerDownloadUrl");
                        }
                    case 12:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            DevelopmentServerReleaseNotes = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(12, "DevelopmentServerReleaseNotes");
                        }
                    case 13:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            // String list entries accumulate the same way; an empty string on the
                            // wire becomes an element, not a skipped one.
                            if (APIEndpoints == null)
                            {
                                APIEndpoints = new System.Collections.Generic.List<string>();
                            }
                            APIEndpoints.Add(reader.ReadString());
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(13, "APIEndpoints");
                        }
                    case 14:
                        if (type == MPB.WireType.Varint)
                        {
                            MaxRoomCloseAPIRequests = reader.ReadUInt32();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(14, "MaxRoomCloseAPIRequests");
                        }
                    case 15:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            ApiServerName = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(15, "ApiServerName");
                        }
                    case 16:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            ApiServerVersion = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(16, "ApiServerVersion");
                        }
                    case 17:
                        if (type == MPB.WireType.LengthDelimited)
                        {
                            ActivityLog = reader.ReadString();
                            break;
                        }
                        else
                        {
                            throw new MPB.MessageException.InvalidWireTypeException(17, "ActivityLog");
                        }
                    // Any tag not listed is skipped, so a reply with extra fields still decodes.
                    default:
                        reader.Skip(tag, type);
                        break;
                }
            }
        }

        private object cachedSizeId = null;
        private int cachedSize = 0;

        /// <summary>
        /// Works like the input's CalculateSize, reusing the stored size only when the same key
        /// object comes back, and otherwise summing the same fields that Serialize would write.
        /// </summary>
        public int CalculateSize(object sizeCacheId)
        {
            if (cachedSizeId == sizeCacheId)
            {
                return cachedSize;
            }
            var size = 0;
            if (InstanceId != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(1) +
                    MPB.SizeCalculator.GetStringSize(InstanceId);
            }
            if (JoinedClusterName != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(2) +
                    MPB.SizeCalculator.GetStringSize(JoinedClusterName);
            }
            if (MaxPlayersPerRoom != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(3) +
                    MPB.SizeCalculator.GetUInt32Size(MaxPlayersPerRoom);
            }
            if (MaxCPUWatchTime != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(4) +
                    MPB.SizeCalculator.GetUInt32Size(MaxCPUWatchTime);
            }
            if (MaxRoomMB != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(5) +
                    MPB.SizeCalculator.GetUInt32Size(MaxRoomMB);
            }
            if (CodescanGameCode != false)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(6) +
                    MPB.SizeCalculator.GetBoolSize(CodescanGameCode);
            }
            if (EncryptionKey != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(7) +
                    MPB.SizeCalculator.GetBytesSize(EncryptionKey);
            }
            // Each nested endpoint contributes its key plus its own computed message size, worked
            // out with the same key. Null entries are skipped exactly as in Serialize.
            if (ValidEndpoints != null && ValidEndpoints.Count > 0)
            {
                foreach (var value in ValidEndpoints)
                {
                    if (value != null)
                    {
                        size +=
                            MPB.SizeCalculator.GetTagSize(8) +
                            MPB.SizeCalculator.GetMessageSize(value, sizeCacheId);
                    }
                }
            }
            if (DevelopmentServerRequiredVersion != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(9) +
                    MPB.SizeCalculator.GetStringSize(DevelopmentServerRequiredVersion);
            }
            if (DevelopmentServerLatestVersion != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(10) +
                    MPB.SizeCalculator.GetStringSize(DevelopmentServerLatestVersion);
            }
            if (DevelopmentServerDownloadUrl != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(11) +
                    MPB.SizeCalculator.GetStringSize(DevelopmentServerDownloadUrl);
            }
            if (DevelopmentServerReleaseNotes != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(12) +
                    MPB.SizeCalculator.GetStringSize(DevelopmentServerReleaseNotes);
            }
            // Only non-null strings are counted, matching the filter in Serialize.
            if (APIEndpoints != null && APIEndpoints.Count > 0)
            {
                foreach (var value in APIEndpoints)
                {
                    if (value != null)
                    {
                        size +=
                            MPB.SizeCalculator.GetTagSize(13) +
                            MPB.SizeCalculator.GetStringSize(value);
                    }
                }
            }
            if (MaxRoomCloseAPIRequests != 0)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(14) +
                    MPB.SizeCalculator.GetUInt32Size(MaxRoomCloseAPIRequests);
            }
            if (ApiServerName != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(15) +
                    MPB.SizeCalculator.GetStringSize(ApiServerName);
            }
            if (ApiServerVersion != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(16) +
                    MPB.SizeCalculator.GetStringSize(ApiServerVersion);
            }
            if (ActivityLog != null)
            {
                size +=
                    MPB.SizeCalculator.GetTagSize(17) +
                    MPB.SizeCalculator.GetStringSize(ActivityLog);
            }
            // Storing the result under this key means a later Serialize with the same key can use
            // nested sizes without recomputing them.
            cachedSizeId = sizeCacheId;
            cachedSize = size;
            return size;
        }

        public string InstanceId { get; set; }

        public string JoinedClusterName { get; set; }

        public uint MaxPlayersPerRoom { get; set; }

        public uint MaxCPUWatchTime { get; set; }

        public uint MaxRoomMB { get; set; }

        public bool CodescanGameCode { get; set; }

        /// <summary>
        /// Set only when tag 7 is present; otherwise it remains null.
        /// </summary>
        public byte[] EncryptionKey { get; set; }

        /// <summary>
        /// Null when the reply carried no endpoints; callers must check for null before iterating
        /// over it.
        /// </summary>
        public System.Collections.Generic.List<Channel.ServerEndpointData> ValidEndpoints { get; set; }

        public string DevelopmentServerRequiredVersion { get; set; }

        public string DevelopmentServerLatestVersion { get; set; }

        public string DevelopmentServerDownloadUrl { get; set; }

        public string DevelopmentServerReleaseNotes { get; set; }

        /// <summary>
        /// Same null-when-absent rule as ValidEndpoints; any null elements a caller adds are
        /// dropped on Serialize.
        /// </summary>
        public System.Collections.Generic.List<string> APIEndpoints { get; set; }

        public uint MaxRoomCloseAPIRequests { get; set; }

        public string ApiServerName { get; set; }

        public string ApiServerVersion { get; set; }

        public string ActivityLog { get; set; }
    }

    public abstract partial class RegisterMatchMakeGameServerBase<T>
    {
        /// <summary>
        /// Must be assigned before Call, since Call invokes a method on it and a null reference
        /// throws NullReferenceException.
        /// </summary>
        public Channel Channel;

        private Callback<T> onSuccess;

        /// <summary>
        /// The public fields below copy the input message one for one; Call reads each of them once
        /// when it builds the request.
        /// </summary>
        public string ClusterAccessKey;

        public bool IsDevelopmentServer;

        /// <summary>
        /// Call passes this same list object into the request, not a copy, so the request sees the
        /// list exactly as it stands at that moment.
        /// </summary>
        public System.Collections.Generic.List<int> Ports;

        public string MachineName;

        public string Version;

        public string MachineId;

        public string os;

        public string cpu;

        public uint cpuCores;

        public uint cpuLogicalCores;

        public uint cpuAddressWidth;

        public uint cpuMaxClockSpeed;

        public uint ramMegabytes;

        public uint ramSpeed;

        /// <summary>
        /// Subclasses decide how the decoded reply becomes the caller's result type T; Call returns
        /// whatever this produces.
        /// </summary>
        public abstract T Convert(RegisterMatchMakeGameServerOutput output);

        /// <summary>
        /// Runs synchronously: it builds the input, gets a RegisterMatchMakeGameServerOutput back
        /// from Channel.Call and returns Convert of it. Nothing is cached between calls, so each
        /// call sends a fresh request built from the current field values.
        /// </summary>
        public T Call()
        {
            // The constant 504 and the new input go to Channel.Call together. The third type
            // argument names PlayerIOError as the error type for this call.
            return Convert(
                Channel.Call<RegisterMatchMakeGameServerInput, RegisterMatchMakeGameServerOutput, PlayerIOError>(504, new RegisterMatchMakeGameServerInput()
                {
                    ClusterAccessKey = ClusterAccessKey,
                    IsDevelopmentServer = IsDevelopmentServer,
                    Ports = Ports,
                    MachineName = MachineName,
                    Version = Version,
                    MachineId = MachineId,
                    os = os,
                    cpu = cpu,
                    cpuCores = cpuCores,
                    cpuLogicalCores = cpuLogicalCores,
                    cpuAddressWidth = cpuAddressWidth,
                    cpuMaxClockSpeed = cpuMaxClockSpeed,
                    ramMegabytes = ramMegabytes,
                    ramSpeed = ramSpeed,
                })
            );
        }
    }
}

/*
 * Defines message classes that write themselves to, and read themselves from, tagged
 * protocol-buffer-style fields through the MPB writer, reader and size calculator, plus generic
 * caller classes that use them. A caller copies its public fields into an argument message when it
 * is invoked and passes it to Channel.Call with a numeric request code. It then turns the reply
 * message into T through its abstract Convert. Each message keeps a private size cache keyed by
 * the sizeCacheId object it was last given. Each caller holds an inUse flag and a stored success
 * callback for its one asynchronous request.
 */
using System.Collections.Generic;

namespace PlayerIOClient.Internal {
	public abstract partial class Channel {
		public partial class GetServerStatsProxyUsedResources : PlayerIOClient.Internal.MPB.IMessage {
			/// <summary>
			/// These five properties read and write the backing fields as they are, with no checks;
			/// a value of 0 here means the matching field is left out by Serialize and
			/// CalculateSize.
			/// </summary>
			public uint identifier676 {
				get { return sw; }
				set { sw = value; }
			}
			public uint identifier677 {
				get { return sy; }
				set { sy = value; }
			}
			public uint identifier678 {
				get { return sz; }
				set { sz = value; }
			}
			public uint identifier679 {
				get { return ta; }
				set { ta = value; }
			}
			public uint identifier680 {
				get { return tb; }
				set { tb = value; }
			}
			
			/// <summary>
			/// Writes each field whose value is non-zero as a varint tag followed by its value, so
			/// a zero counter produces no bytes and decodes back as the field's default.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId) {
				if (identifier665 != 0u) {
					writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier665);
				}
				// identifier666 is a signed 64-bit value, so any non-zero value is written,
				// including a negative one; under standard protobuf varint rules a negative int64
				// takes ten bytes.
				if (identifier666 != 0) {
					writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteInt64(identifier666);
				}
				if (identifier667 != 0u) {
					writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier667);
				}
				if (identifier668 != 0u) {
					writer.WriteTag(4, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier668);
				}
				if (identifier669 != 0u) {
					// Fields are written in this fixed order (1, 2, 3, 4, 10, 11, 5, 6, 14, 15,
					// 16, 17, 7, 8, 12, 9), not by ascending tag number; Deserialize matches on
					// the tag, so the order does not affect reading it back.
					writer.WriteTag(10, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier669);
				}
				if (identifier670 != 0u) {
					writer.WriteTag(11, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier670);
				}
				if (identifier671 != 0u) {
					writer.WriteTag(5, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier671);
				}
				if (identifier672 != 0u) {
					writer.WriteTag(6, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier672);
				}
				if (identifier673 != 0u) {
					writer.WriteTag(14, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier673);
				}
				if (identifier674 != 0u) {
					writer.WriteTag(15, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier674);
				}
				if (identifier675 != 0u) {
					writer.WriteTag(16, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier675);
				}
				// identifier676 goes out under tag 17, which is also the tag Deserialize reads
				// into it and CalculateSize counts for it; all three places must change together.
				if (identifier676 != 0u) {
					writer.WriteTag(17, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier676);
				}
				if (identifier677 != 0u) {
					writer.WriteTag(7, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier677);
				}
				if (identifier678 != 0u) {
					writer.WriteTag(8, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier678);
				}
				if (identifier679 != 0u) {
					writer.WriteTag(12, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier679);
				}
				if (identifier680 != 0u) {
					writer.WriteTag(9, PlayerIOClient.Internal.MPB.WireType.Varint);
					writer.WriteUInt32(identifier680);
				}
			}
			
			/// <summary>
			/// Reads field headers until the reader reports no more, sets the property that matches
			/// each known tag, and throws on a known tag with a non-varint wire type. Nothing is
			/// cleared first, so reusing an instance keeps old values for absent fields, and a
			/// repeated tag is overwritten by its last occurrence.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader) {
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireType wireType;
				// ReadHeader returns false once the input is exhausted, which ends the loop; an
				// empty input leaves every field unchanged.
				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
						case 1:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier665 = reader.ReadUInt32();
						} else {
							// The second argument is the field name the exception reports, here
							// "GameId" for tag 1.
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "GameId");
						}
						break;
						case 2:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier666 = reader.ReadInt64();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "CodeTicks");
						}
						break;
						case 3:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier667 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(3, "ServerToClientBytesSent");
						}
						break;
						case 4:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier668 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(4, "ServerToClientBytesReceived");
						}
						break;
						case 10:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier669 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(10, "ServerToClientMessagesSent");
						}
						break;
						case 11:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier670 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(11, "ServerToClientMessagesReceived");
						}
						break;
						case 5:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier671 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(5, "ServerToWebserviceBytesSent");
						}
						break;
						case 6:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier672 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(6, "ServerToWebserviceBytesReceived");
						}
						break;
						case 14:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier673 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(14, "ServerToWebserviceRequests");
						}
						break;
						case 15:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier674 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(15, "ServerToWebserviceRequestsError");
						}
						break;
						case 16:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier675 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(16, "ServerToWebserviceRequestsFailed");
						}
						break;
						case 17:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier676 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(17, "ServerToWebserviceRequestsTime");
						}
						break;
						case 7:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier677 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(7, "ServerToExternalSiteBytesSent");
						}
						break;
						case 8:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier678 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(8, "ServerToExternalSiteBytesReceived");
						}
						break;
						case 12:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier679 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(12, "ServerToExternalSiteRequests");
						}
						break;
						case 9:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.Varint) {
							identifier680 = reader.ReadUInt32();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(9, "ServerCPUAborts");
						}
						break;
						// Unknown tags are skipped by field number and wire type rather than
						// rejected, so input carrying extra fields still decodes the known ones.
						default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}
			
			/// <summary>
			/// cachedSizeId is compared by reference with the id passed to CalculateSize;
			/// cachedSize is the total stored the last time that id changed.
			/// </summary>
			object cachedSizeId = null;
			int cachedSize = 0;

			/// <summary>
			/// Returns the encoded byte length that Serialize would produce, summing tag size plus
			/// value size for each non-zero field under the same tags and conditions Serialize
			/// uses.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				// A call with the same id object returns the stored total without reading the
				// fields, so a field changed since then is not reflected until a different id is
				// passed.
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				} else {
					cachedSizeId = sizeCacheId;
					cachedSize = 0;
					// For example, with identifier665 = 300 and every other field zero, the total
					// is the size of tag 1 plus the size of 300, which under standard protobuf
					// varint rules is 1 + 2 = 3 bytes.
					if (identifier665 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier665);
					}
					if (identifier666 != 0) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) + PlayerIOClient.Internal.MPB.SizeCalculator.GetInt64Size(identifier666);
					}
					if (identifier667 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(3) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier667);
					}
					if (identifier668 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(4) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier668);
					}
					if (identifier669 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(10) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier669);
					}
					if (identifier670 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(11) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier670);
					}
					if (identifier671 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(5) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier671);
					}
					if (identifier672 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(6) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier672);
					}
					if (identifier673 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(14) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier673);
					}
					if (identifier674 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(15) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier674);
					}
					if (identifier675 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(16) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier675);
					}
					// Under standard protobuf tag encoding, tags up to 15 fit in one byte while 16
					// and 17 need two, so a value of 5 in identifier676 would add 2 + 1 = 3 bytes.
					if (identifier676 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(17) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier676);
					}
					if (identifier677 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(7) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier677);
					}
					if (identifier678 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(8) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier678);
					}
					if (identifier679 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(12) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier679);
					}
					if (identifier680 != 0u) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(9) + PlayerIOClient.Internal.MPB.SizeCalculator.GetUInt32Size(identifier680);
					}
					return cachedSize;
				}
			}
		}
		/// <summary>
		/// Message holding one string under tag 1 and a list of strings under tag 2, each list
		/// entry carried as its own tag-2 field.
		/// </summary>
		public class ServerHeartbeatOutput : PlayerIOClient.Internal.MPB.IMessage {
			string state;
			public string identifier682 {
				get { return state; }
				set { state = value; }
			}
			List<string> apiEndpoints;
			public List<string> identifier683 {
				get { return apiEndpoints; }
				set { apiEndpoints = value; }
			}
			
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId) {
				// Only a null string is left out; an empty string is still written with its tag
				// and a zero length.
				if (identifier682 != null) {
					writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
					writer.WriteString(identifier682);
				}
				// A null or empty list writes nothing, and null entries inside the list are
				// skipped, so the decoded list can be shorter than the one serialized.
				if (identifier683 != null && identifier683.Count != 0) {
					foreach (string entry in identifier683) {
						if (entry != null) {
							writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
							writer.WriteString(entry);
						}
					}
				}
			}
			
			/// <summary>
			/// Same loop as the other Deserialize methods; tag 1 overwrites the string, while tag 2
			/// appends to the list.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader) {
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireType wireType;
				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
						case 1:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited) {
							identifier682 = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "State");
						}
						break;
						case 2:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited) {
							// The list is created on the first tag-2 entry and appended to
							// afterwards; if the instance already had a list, new entries are
							// added after the old ones, and if no tag 2 arrives the property stays
							// null.
							if (identifier683 == null) {
								identifier683 = new List<string>();
							}
							identifier683.Add(reader.ReadString());
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "APIEndpoints");
						}
						break;
						default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}
			
			object cachedSizeId = null;
			int cachedSize = 0;

			/// <summary>
			/// Mirrors Serialize exactly: the string counts only when non-null, and each non-null
			/// list entry adds its own tag plus length-prefixed string size.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				} else {
					cachedSizeId = sizeCacheId;
					cachedSize = 0;
					if (identifier682 != null) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(identifier682);
					}
					if (identifier683 != null && identifier683.Count != 0) {
						foreach (string entry in identifier683) {
							if (entry != null) {
								cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(entry);
							}
						}
					}
					return cachedSize;
				}
			}
		}
		/// <summary>
		/// Generic caller whose fields are copied into a fresh argument message on every Call or
		/// CallAsync, so changing them between calls changes what is sent; subclasses supply
		/// Convert to map the reply to T.
		/// </summary>
		public abstract class ServerHeartbeatCaller<T> {
			public Channel Channel;
			Callback<T> onSuccess;
			public string ServerId;
			public int AppDomains;
			public int ServerTypes;
			public int MachineCPU;
			public int ProcessCPU;
			public int MemoryUsage;
			public int AvaliableMemory;
			public int FreeMemory;
			/// <summary>
			/// Both lists are assigned to the argument message as references, not element by
			/// element.
			/// </summary>
			public List<Channel.GetServerStatsProxyRunningRoom> RunningRooms;
			public List<Channel.GetServerStatsProxyUsedResources> UsedResources;
			public uint APIRequests;
			public uint APIRequestsError;
			public uint APIRequestsFailed;
			public uint APIRequestsExecuting;
			public uint APIRequestsQueued;
			public uint APIRequestsTime;
			public long ServerUnixTimeUtc;
			
			/// <summary>
			/// Implemented by subclasses to turn the decoded reply into the caller's result type;
			/// it runs for both Call and the asynchronous success path.
			/// </summary>
			public abstract T Convert(PlayerIOClient.Internal.Channel.ServerHeartbeatOutput output);
			
			/// <summary>
			/// Blocking form: builds the argument message, passes it to Channel.Call with request
			/// code 510, and hands the returned reply straight to Convert.
			/// </summary>
			public T Call() {
				return Convert(Channel.Call<PlayerIOClient.Internal.Channel.GetServerStatsOutput, PlayerIOClient.Internal.Channel.ServerHeartbeatOutput, PlayerIOError>(510, new PlayerIOClient.Internal.Channel.GetServerStatsOutput {
					ServerId = ServerId,
					AppDomains = AppDomains,
					ServerTypes = ServerTypes,
					MachineCPU = MachineCPU,
					ProcessCPU = ProcessCPU,
					MemoryUsage = MemoryUsage,
					AvaliableMemory = AvaliableMemory,
					FreeMemory = FreeMemory,
					RunningRooms = RunningRooms,
					UsedResources = UsedResources,
					APIRequests = APIRequests,
					APIRequestsError = APIRequestsError,
					APIRequestsFailed = APIRequestsFailed,
					APIRequestsExecuting = APIRequestsExecuting,
					APIRequestsQueued = APIRequestsQueued,
					APIRequestsTime = APIRequestsTime,
					ServerUnixTimeUtc = ServerUnixTimeUtc
				}));
			}
			
			/// <summary>
			/// Set by the first CallAsync and not cleared anywhere in this class, so a second
			/// CallAsync on the same instance throws.
			/// </summary>
			bool inUse = false;

			/// <summary>
			/// Non-blocking form: records onSuccess, sends the same argument message as Call, and
			/// routes the reply to success and failures to onError, which is handed to Channel.Call
			/// as given.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					inUse = true;
					// The callback is kept in a field because Channel.Call is given success, which
					// reads it later when the reply arrives.
					this.onSuccess = onSuccess;
					Channel.Call<PlayerIOClient.Internal.Channel.GetServerStatsOutput, PlayerIOClient.Internal.Channel.ServerHeartbeatOutput, PlayerIOError>(510, new PlayerIOClient.Internal.Channel.GetServerStatsOutput {
						ServerId = ServerId,
						AppDomains = AppDomains,
						ServerTypes = ServerTypes,
						MachineCPU = MachineCPU,
						ProcessCPU = ProcessCPU,
						MemoryUsage = MemoryUsage,
						AvaliableMemory = AvaliableMemory,
						FreeMemory = FreeMemory,
						RunningRooms = RunningRooms,
						UsedResources = UsedResources,
						APIRequests = APIRequests,
						APIRequestsError = APIRequestsError,
						APIRequestsFailed = APIRequestsFailed,
						APIRequestsExecuting = APIRequestsExecuting,
						APIRequestsQueued = APIRequestsQueued,
						APIRequestsTime = APIRequestsTime,
						ServerUnixTimeUtc = ServerUnixTimeUtc
					}, success, onError);
				} else {
					// Thrown instead of starting a second request, which would replace the stored
					// onSuccess.
					throw new System.Exception("Caller already in use");
				}	
			}
			
			/// <summary>
			/// Reply handler passed to Channel.Call; Convert runs even when no callback was
			/// supplied, and its result is delivered only if onSuccess is non-null.
			/// </summary>
			void success(PlayerIOClient.Internal.Channel.ServerHeartbeatOutput output) {
				var value = Convert(output);
				if (onSuccess != null) {
					onSuccess(value);
				}
			}
		}
		/// <summary>
		/// Argument message with three optional strings under tags 1 to 3; a null property is left
		/// out of the encoding and its size.
		/// </summary>
		public class GetGameAssemblyUrlArgs : PlayerIOClient.Internal.MPB.IMessage {
			string clusterAccessKey;
			public string identifier686 {
				get { return clusterAccessKey; }
				set { clusterAccessKey = value; }
			}
			string gameCodeId;
			public string identifier687 {
				get { return gameCodeId; }
				set { gameCodeId = value; }
			}
			string machineId;
			public string identifier688 {
				get { return machineId; }
				set { machineId = value; }
			}
			
			/// <summary>
			/// Writes each non-null string as a length-delimited field under its own tag; an empty
			/// string is still written.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId) {
				if (identifier686 != null) {
					writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
					writer.WriteString(identifier686);
				}
				if (identifier687 != null) {
					writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
					writer.WriteString(identifier687);
				}
				if (identifier688 != null) {
					writer.WriteTag(3, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
					writer.WriteString(identifier688);
				}
			}
			
			/// <summary>
			/// Strings arriving under tags 1 to 3 overwrite the matching property; a
			/// non-length-delimited wire type on those tags throws, and other tags are skipped.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader) {
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireType wireType;
				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
						case 1:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited) {
							identifier686 = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "ClusterAccessKey");
						}
						break;
						case 2:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited) {
							identifier687 = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "GameCodeId");
						}
						break;
						case 3:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited) {
							identifier688 = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(3, "MachineId");
						}
						break;
						default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}
			
			object cachedSizeId = null;
			int cachedSize = 0;

			/// <summary>
			/// The total counts tag plus string size for each non-null property, matching what
			/// Serialize writes; the same sizeCacheId returns the stored total.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				} else {
					cachedSizeId = sizeCacheId;
					cachedSize = 0;
					if (identifier686 != null) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(identifier686);
					}
					if (identifier687 != null) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(identifier687);
					}
					if (identifier688 != null) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(3) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(identifier688);
					}
					return cachedSize;
				}
			}
		}
		/// <summary>
		/// Reply message holding a list of strings, each sent as a separate tag-1 field.
		/// </summary>
		public class GetGameAssemblyUrlOutput : PlayerIOClient.Internal.MPB.IMessage {
			List<string> fileUrls;
			public List<string> identifier690 {
				get { return fileUrls; }
				set { fileUrls = value; }
			}
			
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId) {
				// Null entries are skipped and a null or empty list writes no bytes at all.
				if (identifier690 != null && identifier690.Count != 0) {
					foreach (string entry in identifier690) {
						if (entry != null) {
							writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
							writer.WriteString(entry);
						}
					}
				}
			}
			
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader) {
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireType wireType;
				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
						case 1:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited) {
							// The list stays null when no tag 1 arrives and grows by one entry per
							// occurrence, keeping the order in which they were read.
							if (identifier690 == null) {
								identifier690 = new List<string>();
							}
							identifier690.Add(reader.ReadString());
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "FileUrls");
						}
						break;
						default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}
			
			object cachedSizeId = null;
			int cachedSize = 0;

			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				} else {
					cachedSizeId = sizeCacheId;
					cachedSize = 0;
					if (identifier690 != null && identifier690.Count != 0) {
						foreach (string entry in identifier690) {
							if (entry != null) {
								cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(entry);
							}
						}
					}
					return cachedSize;
				}
			}
		}
		/// <summary>
		/// Caller with the same Call and CallAsync pattern as the heartbeat caller, but request
		/// code 513 and a three-string argument message.
		/// </summary>
		public abstract class GetGameAssemblyUrlCaller<T> {
			public Channel Channel;
			Callback<T> onSuccess;
			public string ClusterAccessKey;
			public string GameCodeId;
			public string MachineId;
			
			public abstract T Convert(PlayerIOClient.Internal.Channel.GetGameAssemblyUrlOutput output);
			
			public T Call() {
				// ClusterAccessKey, GameCodeId and MachineId map to tags 1, 2 and 3 of the
				// argument message in that order.
				return Convert(Channel.Call<PlayerIOClient.Internal.Channel.GetGameAssemblyUrlArgs, PlayerIOClient.Internal.Channel.GetGameAssemblyUrlOutput, PlayerIOError>(513, new PlayerIOClient.Internal.Channel.GetGameAssemblyUrlArgs {
					identifier686 = ClusterAccessKey,
					identifier687 = GameCodeId,
					identifier688 = MachineId
				}));
			}
			
			bool inUse = false;

			/// <summary>
			/// As with the other caller, inUse makes the instance single-use for asynchronous
			/// calls; a second call throws before any request is sent.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<PlayerIOClient.Internal.Channel.GetGameAssemblyUrlArgs, PlayerIOClient.Internal.Channel.GetGameAssemblyUrlOutput, PlayerIOError>(513, new PlayerIOClient.Internal.Channel.GetGameAssemblyUrlArgs {
						identifier686 = ClusterAccessKey,
						identifier687 = GameCodeId,
						identifier688 = MachineId
					}, success, onError);
				} else {
					throw new System.Exception("Caller already in use");
				}	
			}
			
			/// <summary>
			/// Converts the reply first and then calls the stored callback only when one was given.
			/// </summary>
			void success(PlayerIOClient.Internal.Channel.GetGameAssemblyUrlOutput output) {
				var value = Convert(output);
				if (onSuccess != null) {
					onSuccess(value);
				}
			}
		}
		/// <summary>
		/// Argument message carrying two strings, the username field under tag 1 and the password
		/// field under tag 2; a null value is simply left out.
		/// </summary>
		public class DevServerLoginArgs : PlayerIOClient.Internal.MPB.IMessage {
			string username;
			public string identifier693 {
				get { return username; }
				set { username = value; }
			}
			string password;
			public string identifier694 {
				get { return password; }
				set { password = value; }
			}
			
			/// <summary>
			/// Each non-null string is written as a length-delimited field, with the username first
			/// and the password second.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId) {
				if (identifier693 != null) {
					writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
					writer.WriteString(identifier693);
				}
				if (identifier694 != null) {
					writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
					writer.WriteString(identifier694);
				}
			}
			
			/// <summary>
			/// Tags 1 and 2 set the username and password properties; a wrong wire type on either
			/// tag throws, and any other tag is skipped.
			/// </summary>
			public void Deserialize(PlayerIOClient.Internal.MPB.MessageReader reader) {
				int fieldNumber;
				PlayerIOClient.Internal.MPB.WireType wireType;
				while (reader.ReadHeader(out fieldNumber, out wireType)) {
					switch (fieldNumber) {
						case 1:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited) {
							identifier693 = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(1, "Username");
						}
						break;
						case 2:
						if (wireType == PlayerIOClient.Internal.MPB.WireType.LengthDelimited) {
							identifier694 = reader.ReadString();
						} else {
							throw new PlayerIOClient.Internal.MPB.MessageException.InvalidWireTypeException(2, "Password");
						}
						break;
						default:
						reader.Skip(fieldNumber, wireType);
						break;
					}
				}
			}
			
			object cachedSizeId = null;
			int cachedSize = 0;

			/// <summary>
			/// The total counts only non-null strings, the same condition Serialize uses, so the
			/// size and the written bytes agree.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				} else {
					cachedSizeId = sizeCacheId;
					cachedSize = 0;
					if (identifier693 != null) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(1) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(identifier693);
					}
					if (identifier694 != null) {
						cachedSize += PlayerIOClient.Internal.MPB.SizeCalculator.GetTagSize(2) + PlayerIOClient.Internal.MPB.SizeCalculator.GetStringSize(identifier694);
					}
					return cachedSize;
				}
			}
		}
		public partial class DevServerLoginOutput : PlayerIOClient.Internal.MPB.IMessage {
			/// <summary>
			/// Two string fields exposed through identifier696 and identifier697 with no conversion
			/// or checks.
			/// </summary>
			string firstValue;
			public string identifier696 {
				get { return firstValue; }
				set { firstValue = value; }
			}
			string secondValue;
			public string identifier697 {
				get { return secondValue; }
				set { secondValue = value; }
			}
			
			/// <summary>
			/// Writes identifier696 under tag 1 and identifier697 under tag 2 as length-delimited
			/// strings, leaving out either one when it is null.
			/// </summary>
			public void Serialize(PlayerIOClient.Internal.MPB.MessageWriter writer, object sizeCacheId) {
				if (identifier696 != null) {
					writer.WriteTag(1, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
					writer.WriteString(identifier696);
				}
				if (identifier697 != null) {
					writer.WriteTag(2, PlayerIOClient.Internal.MPB.WireType.LengthDelimited);
					writer.WriteString(identifier697);
				}
			}
		}
	}
}

/*
 * Defines the messages that carry server statistics over the channel and the call that registers a
 * match-make game server. RegisterMatchMakeGameServerBase<T> packs its properties into a
 * RegisterMatchMakeGameServerInput, sends it through Channel.Call as method 504, and passes the
 * reply through Convert to the caller's success callback. GetServerStatsOutput encodes itself as
 * tagged fields with the MPB writer and reader, nesting running-room and used-resources records as
 * length-delimited sub-messages. Each running room in turn nests Channel.KeyValuePair entries
 * through the alias declared here. In GetServerStatsOutput and GetServerStatsProxyRunningRoom,
 * Serialize and CalculateSize test the same fields, and CalculateSize keeps the last size computed
 * for a given sizeCacheId object.
 */
using GetServerStatsProxyRoomData = PlayerIOClient.Internal.Channel.KeyValuePair;
using System;
using System.Collections.Generic;

namespace PlayerIOClient.Internal {
	public abstract partial class Channel {

		public abstract partial class RegisterMatchMakeGameServerBase<T> {

			/// <summary>
			/// Set by CallAsync before the request goes out. While it is true, any further
			/// CallAsync on the same instance throws rather than replacing the stored onSuccess
			/// callback.
			/// </summary>
			private bool inUse = false;

			/// <summary>
			/// Calls the method
			/// </summary>
			public void CallAsync (Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					// Set before Channel.Call, so a second call made while the request is pending,
					// or after it, reaches the throw below instead of issuing another request.
					inUse = true;
					// Kept in a field because Channel.Call is handed the private success method
					// rather than the caller's callback; success reads this field when the reply
					// arrives.
					this.onSuccess = onSuccess;
					Channel.Call<RegisterMatchMakeGameServerInput, RegisterMatchMakeGameServerOutput, PlayerIOError>(504, new RegisterMatchMakeGameServerInput() {ClusterAccessKey  = ClusterAccessKey, IsDevelopmentServer  = IsDevelopmentServer, Ports  = Ports, MachineName  = MachineName, Version  = Version, MachineId  = MachineId, os  = os, cpu  = cpu, cpuCores  = cpuCores, cpuLogicalCores  = cpuLogicalCores, cpuAddressWidth  = cpuAddressWidth, cpuMaxClockSpeed  = cpuMaxClockSpeed, ramMegabytes  = ramMegabytes, ramSpeed  = ramSpeed}, success, onError);
				} else {
					// Thrown synchronously to whoever called CallAsync; it is not routed through
					// onError.
					throw new Exception ("Caller already in use");
				}
			}

			/// <summary>
			/// Reply handler given to Channel.Call. It maps the wire output to T through Convert
			/// and hands the result to the stored callback.
			/// </summary>
			private void success(RegisterMatchMakeGameServerOutput output){
				// Convert runs even when onSuccess is null, so its work, and any exception it
				// throws, happens regardless of whether anyone is listening.
				T convert = Convert(output);
				if (onSuccess != null) {
					onSuccess(convert);
				}
			}
		
		}

		/// <summary>
		/// Server statistics reply. The wire fields are numbered 2 to 9 and 11 to 19. Numbers 1 and
		/// 10 have no case in Deserialize, so they are skipped like any unknown field.
		/// </summary>
		public class GetServerStatsOutput : global::PlayerIOClient.Internal.MPB.IMessage {
		
			/// <summary>
			/// Null means absent: Serialize and CalculateSize leave field 2 out entirely.
			/// </summary>
			private string serverId;

			///<summary>Server ID</summary>
			public string ServerId {
				get { return serverId; }
				set { serverId = value; }
			}
		
			/// <summary>
			/// Zero is the default and is never written. A decoded message therefore reads 0
			/// whether the sender held zero or never set the field; the other numeric fields behave
			/// the same way.
			/// </summary>
			private int appDomains = 0;

			///<summary>AppDomains hosting rooms</summary>
			public int AppDomains {
				get { return appDomains; }
				set { appDomains = value; }
			}
		
			private int serverTypes = 0;

			///<summary>Type of rooms being run</summary>
			public int ServerTypes {
				get { return serverTypes; }
				set { serverTypes = value; }
			}
		
			private int machineCPU = 0;

			///<summary>CPU usage of the machine</summary>
			public int MachineCPU {
				get { return machineCPU; }
				set { machineCPU = value; }
			}
		
			private int processCPU = 0;

			///<summary>CPU usage of the game server process</summary>
			public int ProcessCPU {
				get { return processCPU; }
				set { processCPU = value; }
			}
		
			private int memoryUsage = 0;

			///<summary>Memory of the game server process</summary>
			public int MemoryUsage {
				get { return memoryUsage; }
				set { memoryUsage = value; }
			}
		
			private int avaliableMemory = 0;

			///<summary>Avaliable memory</summary>
			public int AvaliableMemory {
				get { return avaliableMemory; }
				set { avaliableMemory = value; }
			}
		
			private int freeMemory = 0;

			///<summary>Free memory</summary>
			public int FreeMemory {
				get { return freeMemory; }
				set { freeMemory = value; }
			}
		
			/// <summary>
			/// Null until it is assigned or until Deserialize meets the first field 11. A null list
			/// and an empty list serialize identically, because neither writes anything.
			/// </summary>
			private List<GetServerStatsProxyRunningRoom> runningRooms;
	
			///<summary>Running rooms</summary>
			public List<GetServerStatsProxyRunningRoom> RunningRooms {
				get { return runningRooms; }
				set { runningRooms = value; }
			}
		
			private List<GetServerStatsProxyUsedResources> usedResources;
	
			/// <summary>
			/// Repeated field 12, holding nested used-resources records. It is written, read and
			/// sized the same way as RunningRooms.
			/// </summary>
			public List<GetServerStatsProxyUsedResources> UsedResources {
				get { return usedResources; }
				set { usedResources = value; }
			}
		
			/// <summary>
			/// The API request counters, fields 13 to 18, are unsigned and are written with
			/// WriteUInt32.
			/// </summary>
			private uint aPIRequests = 0;

			///<summary>API requests</summary>
			public uint APIRequests {
				get { return aPIRequests; }
				set { aPIRequests = value; }
			}
		
			private uint aPIRequestsError = 0;

			///<summary>API requests, errors</summary>
			public uint APIRequestsError {
				get { return aPIRequestsError; }
				set { aPIRequestsError = value; }
			}
		
			private uint aPIRequestsFailed = 0;

			///<summary>API requests, failed</summary>
			public uint APIRequestsFailed {
				get { return aPIRequestsFailed; }
				set { aPIRequestsFailed = value; }
			}
		
			private uint aPIRequestsExecuting = 0;

			///<summary>API requests, currently executing</summary>
			public uint APIRequestsExecuting {
				get { return aPIRequestsExecuting; }
				set { aPIRequestsExecuting = value; }
			}
		
			private uint aPIRequestsQueued = 0;

			/// <summary>
			/// Field 17, an unsigned varint like the other request counters.
			/// </summary>
			public uint APIRequestsQueued {
				get { return aPIRequestsQueued; }
				set { aPIRequestsQueued = value; }
			}
		
			private uint aPIRequestsTime = 0;

			///<summary>API requests time</summary>
			public uint APIRequestsTime {
				get { return aPIRequestsTime; }
				set { aPIRequestsTime = value; }
			}
		
			/// <summary>
			/// Signed 64-bit value written with WriteInt64 as field 19. Any nonzero value is
			/// written, negative ones included.
			/// </summary>
			private long serverUnixTimeUtc = 0;

			///<summary>Current server unix time</summary>
			public long ServerUnixTimeUtc {
				get { return serverUnixTimeUtc; }
				set { serverUnixTimeUtc = value; }
			}

			/// <summary>
			/// Writes each set field as a tag followed by its value, in ascending field order. A
			/// string is set when non-null, a list when non-null and non-empty, and a number when
			/// nonzero. These conditions must stay in step with CalculateSize, or the size it
			/// reports will no longer match the bytes written here.
			/// </summary>
			public void Serialize(MPB.MessageWriter writer, object sizeCacheId) {
				if (ServerId != null) {
					writer.WriteTag(2, MPB.WireType.LengthDelimited);
					writer.WriteString(ServerId);
				}
				if (AppDomains != 0) {
					writer.WriteTag(3, MPB.WireType.Varint);
					writer.WriteInt32(AppDomains);
				}
				if (ServerTypes != 0) {
					writer.WriteTag(4, MPB.WireType.Varint);
					writer.WriteInt32(ServerTypes);
				}
				if (MachineCPU != 0) {
					writer.WriteTag(5, MPB.WireType.Varint);
					writer.WriteInt32(MachineCPU);
				}
				if (ProcessCPU != 0) {
					writer.WriteTag(6, MPB.WireType.Varint);
					writer.WriteInt32(ProcessCPU);
				}
				if (MemoryUsage != 0) {
					writer.WriteTag(7, MPB.WireType.Varint);
					writer.WriteInt32(MemoryUsage);
				}
				if (AvaliableMemory != 0) {
					writer.WriteTag(8, MPB.WireType.Varint);
					writer.WriteInt32(AvaliableMemory);
				}
				if (FreeMemory != 0) {
					writer.WriteTag(9, MPB.WireType.Varint);
					writer.WriteInt32(FreeMemory);
				}
				if (RunningRooms != null && RunningRooms.Count > 0) {
					foreach (var value in RunningRooms) {
						// Null entries are dropped silently. Example: a list of three rooms whose
						// middle entry is null writes two tag-11 records.
						if (value != null) {
							writer.WriteTag(11, MPB.WireType.LengthDelimited);
							// Passes the same sizeCacheId that CalculateSize gave to
							// GetMessageSize for this entry.
							writer.WriteMessage(value, sizeCacheId);
						}
					}
				}
				if (UsedResources != null && UsedResources.Count > 0) {
					foreach (var value in UsedResources) {
						if (value != null) {
							writer.WriteTag(12, MPB.WireType.LengthDelimited);
							writer.WriteMessage(value, sizeCacheId);
						}
					}
				}
				if (APIRequests != 0) {
					writer.WriteTag(13, MPB.WireType.Varint);
					writer.WriteUInt32(APIRequests);
				}
				if (APIRequestsError != 0) {
					writer.WriteTag(14, MPB.WireType.Varint);
					writer.WriteUInt32(APIRequestsError);
				}
				if (APIRequestsFailed != 0) {
					writer.WriteTag(15, MPB.WireType.Varint);
					writer.WriteUInt32(APIRequestsFailed);
				}
				if (APIRequestsExecuting != 0) {
					writer.WriteTag(16, MPB.WireType.Varint);
					writer.WriteUInt32(APIRequestsExecuting);
				}
				if (APIRequestsQueued != 0) {
					writer.WriteTag(17, MPB.WireType.Varint);
					writer.WriteUInt32(APIRequestsQueued);
				}
				if (APIRequestsTime != 0) {
					writer.WriteTag(18, MPB.WireType.Varint);
					writer.WriteUInt32(APIRequestsTime);
				}
				if (ServerUnixTimeUtc != 0) {
					writer.WriteTag(19, MPB.WireType.Varint);
					writer.WriteInt64(ServerUnixTimeUtc);
				}
			}

			/// <summary>
			/// Reads field headers until ReadHeader returns false and assigns each known field. A
			/// known field arriving with the wrong wire type throws InvalidWireTypeException.
			/// Scalars overwrite on every occurrence, so the last value read wins. Repeated fields
			/// append to any list already present, so decoding into a used instance adds to its old
			/// entries.
			/// </summary>
			public void Deserialize(MPB.MessageReader reader) {
				int field;
				MPB.WireType type;
				while(reader.ReadHeader(out field, out type)) {
					switch(field) {
						case 2: 
							if (type == MPB.WireType.LengthDelimited) {
								ServerId = reader.ReadString();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(2, "ServerId");
							}
							break;
						case 3: 
							if (type == MPB.WireType.Varint) {
								AppDomains = reader.ReadInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(3, "AppDomains");
							}
							break;
						case 4: 
							if (type == MPB.WireType.Varint) {
								ServerTypes = reader.ReadInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(4, "ServerTypes");
							}
							break;
						case 5: 
							if (type == MPB.WireType.Varint) {
								MachineCPU = reader.ReadInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(5, "MachineCPU");
							}
							break;
						case 6: 
							if (type == MPB.WireType.Varint) {
								ProcessCPU = reader.ReadInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(6, "ProcessCPU");
							}
							break;
						case 7: 
							if (type == MPB.WireType.Varint) {
								MemoryUsage = reader.ReadInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(7, "MemoryUsage");
							}
							break;
						case 8: 
							if (type == MPB.WireType.Varint) {
								AvaliableMemory = reader.ReadInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(8, "AvaliableMemory");
							}
							break;
						case 9: 
							if (type == MPB.WireType.Varint) {
								FreeMemory = reader.ReadInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(9, "FreeMemory");
							}
							break;
						case 11: 
							if (type == MPB.WireType.LengthDelimited) {
								// The list is created only on the first field-11 record. Each
								// record is read into a freshly constructed room, so two records
								// yield a two-item list in the order they were read.
								if (RunningRooms == null) {
									RunningRooms = new List<GetServerStatsProxyRunningRoom>();
								}
								RunningRooms.Add(reader.ReadMessage<GetServerStatsProxyRunningRoom>(new GetServerStatsProxyRunningRoom()));
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(11, "RunningRooms");
							}
							break;
						case 12: 
							if (type == MPB.WireType.LengthDelimited) {
								if (UsedResources == null) {
									UsedResources = new List<GetServerStatsProxyUsedResources>();
								}
								UsedResources.Add(reader.ReadMessage<GetServerStatsProxyUsedResources>(new GetServerStatsProxyUsedResources()));
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(12, "UsedResources");
							}
							break;
						case 13: 
							if (type == MPB.WireType.Varint) {
								APIRequests = reader.ReadUInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(13, "APIRequests");
							}
							break;
						case 14: 
							if (type == MPB.WireType.Varint) {
								APIRequestsError = reader.ReadUInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(14, "APIRequestsError");
							}
							break;
						case 15: 
							if (type == MPB.WireType.Varint) {
								APIRequestsFailed = reader.ReadUInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(15, "APIRequestsFailed");
							}
							break;
						case 16: 
							if (type == MPB.WireType.Varint) {
								APIRequestsExecuting = reader.ReadUInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(16, "APIRequestsExecuting");
							}
							break;
						case 17: 
							if (type == MPB.WireType.Varint) {
								APIRequestsQueued = reader.ReadUInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(17, "APIRequestsQueued");
							}
							break;
						case 18: 
							if (type == MPB.WireType.Varint) {
								APIRequestsTime = reader.ReadUInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(18, "APIRequestsTime");
							}
							break;
						case 19: 
							if (type == MPB.WireType.Varint) {
								ServerUnixTimeUtc = reader.ReadInt64();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(19, "ServerUnixTimeUtc");
							}
							break;
						// Unknown field numbers, including 1 and 10, are skipped according to
						// their wire type, so extra fields in the input do not stop decoding.
						default: 
							reader.Skip(field, type); 
							break;
					}
				}
			}

			/// <summary>
			/// Memo for CalculateSize: the last cache key it saw and the size computed for that
			/// key. Keys are compared by reference, not by value.
			/// </summary>
			private object cachedSizeId = null;
			private int cachedSize = 0;

			/// <summary>
			/// Returns the encoded byte length of this message's fields, using the same field
			/// conditions as Serialize. A later call with the same key object returns the stored
			/// size without recounting, even if fields changed in between. A different key object
			/// forces a fresh count.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {

				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int size = 0;
				if (ServerId != null) {
					size += MPB.SizeCalculator.GetTagSize(2) + MPB.SizeCalculator.GetStringSize(ServerId);
				}
				if (AppDomains != 0) {
					size += MPB.SizeCalculator.GetTagSize(3) + MPB.SizeCalculator.GetInt32Size(AppDomains);
				}
				if (ServerTypes != 0) {
					size += MPB.SizeCalculator.GetTagSize(4) + MPB.SizeCalculator.GetInt32Size(ServerTypes);
				}
				if (MachineCPU != 0) {
					size += MPB.SizeCalculator.GetTagSize(5) + MPB.SizeCalculator.GetInt32Size(MachineCPU);
				}
				if (ProcessCPU != 0) {
					size += MPB.SizeCalculator.GetTagSize(6) + MPB.SizeCalculator.GetInt32Size(ProcessCPU);
				}
				if (MemoryUsage != 0) {
					size += MPB.SizeCalculator.GetTagSize(7) + MPB.SizeCalculator.GetInt32Size(MemoryUsage);
				}
				if (AvaliableMemory != 0) {
					size += MPB.SizeCalculator.GetTagSize(8) + MPB.SizeCalculator.GetInt32Size(AvaliableMemory);
				}
				if (FreeMemory != 0) {
					size += MPB.SizeCalculator.GetTagSize(9) + MPB.SizeCalculator.GetInt32Size(FreeMemory);
				}
				// Example: two non-null rooms add GetTagSize(11) twice plus each room's own size.
				// A null entry adds nothing, which matches Serialize dropping it.
				if (RunningRooms != null && RunningRooms.Count > 0) {
					foreach (var value in RunningRooms) {
						if (value != null) {
							size += MPB.SizeCalculator.GetTagSize(11) + MPB.SizeCalculator.GetMessageSize(value, sizeCacheId);
						}
					}
				}
				if (UsedResources != null && UsedResources.Count > 0) {
					foreach (var value in UsedResources) {
						if (value != null) {
							size += MPB.SizeCalculator.GetTagSize(12) + MPB.SizeCalculator.GetMessageSize(value, sizeCacheId);
						}
					}
				}
				if (APIRequests != 0) {
					size += MPB.SizeCalculator.GetTagSize(13) + MPB.SizeCalculator.GetUInt32Size(APIRequests);
				}
				if (APIRequestsError != 0) {
					size += MPB.SizeCalculator.GetTagSize(14) + MPB.SizeCalculator.GetUInt32Size(APIRequestsError);
				}
				if (APIRequestsFailed != 0) {
					size += MPB.SizeCalculator.GetTagSize(15) + MPB.SizeCalculator.GetUInt32Size(APIRequestsFailed);
				}
				if (APIRequestsExecuting != 0) {
					size += MPB.SizeCalculator.GetTagSize(16) + MPB.SizeCalculator.GetUInt32Size(APIRequestsExecuting);
				}
				if (APIRequestsQueued != 0) {
					size += MPB.SizeCalculator.GetTagSize(17) + MPB.SizeCalculator.GetUInt32Size(APIRequestsQueued);
				}
				if (APIRequestsTime != 0) {
					size += MPB.SizeCalculator.GetTagSize(18) + MPB.SizeCalculator.GetUInt32Size(APIRequestsTime);
				}
				if (ServerUnixTimeUtc != 0) {
					size += MPB.SizeCalculator.GetTagSize(19) + MPB.SizeCalculator.GetInt64Size(ServerUnixTimeUtc);
				}

				// The cache is updated only after the full sum. If a nested size throws, the
				// previous key and size stay in place.
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
			
		}
	
		/// <summary>
		/// One running room inside GetServerStatsOutput, carried there as a field-11 nested
		/// message. Its own fields are 1 to 5: room data as nested key-value messages, user ids as
		/// repeated unsigned varints, and player tokens as repeated strings.
		/// </summary>
		public class GetServerStatsProxyRunningRoom : global::PlayerIOClient.Internal.MPB.IMessage {
		
			private string extendedRoomId;

			/// <summary>
			/// Field 1. Null means absent and nothing is written.
			/// </summary>
			public string ExtendedRoomId {
				get { return extendedRoomId; }
				set { extendedRoomId = value; }
			}
		
			private int onlineCount = 0;

			///<summary>Online player count</summary>
			public int OnlineCount {
				get { return onlineCount; }
				set { onlineCount = value; }
			}
		
			/// <summary>
			/// Entries are Channel.KeyValuePair through the alias at the top of the file. Each
			/// entry is written as a nested message under tag 3.
			/// </summary>
			private List<GetServerStatsProxyRoomData> roomData;
	
			///<summary>Room data</summary>
			public List<GetServerStatsProxyRoomData> RoomData {
				get { return roomData; }
				set { roomData = value; }
			}
		
			/// <summary>
			/// Each id is written under its own tag 4 as a varint. Deserialize rejects field 4
			/// arriving with any other wire type, including length-delimited.
			/// </summary>
			private List<uint> onlineUserIds;
	
			///<summary>User ids for online players</summary>
			public List<uint> OnlineUserIds {
				get { return onlineUserIds; }
				set { onlineUserIds = value; }
			}
		
			private List<string> onlinePlayerTokens;
	
			///<summary>Tokens for online players</summary>
			public List<string> OnlinePlayerTokens {
				get { return onlinePlayerTokens; }
				set { onlinePlayerTokens = value; }
			}
		
			/// <summary>
			/// Same scheme as GetServerStatsOutput.Serialize: only set fields are written, in
			/// ascending field numbers, and null list entries are dropped.
			/// </summary>
			public void Serialize(MPB.MessageWriter writer, object sizeCacheId) {
				if (ExtendedRoomId != null) {
					writer.WriteTag(1, MPB.WireType.LengthDelimited);
					writer.WriteString(ExtendedRoomId);
				}
				if (OnlineCount != 0) {
					writer.WriteTag(2, MPB.WireType.Varint);
					writer.WriteInt32(OnlineCount);
				}
				if (RoomData != null && RoomData.Count > 0) {
					foreach (var value in RoomData) {
						if (value != null) {
							writer.WriteTag(3, MPB.WireType.LengthDelimited);
							writer.WriteMessage(value, sizeCacheId);
						}
					}
				}
				if (OnlineUserIds != null && OnlineUserIds.Count > 0) {
					// A uint entry cannot be null, so every id is written, zeros included. This
					// differs from the scalar fields, which are skipped when zero.
					foreach (var value in OnlineUserIds) {
						writer.WriteTag(4, MPB.WireType.Varint);
						writer.WriteUInt32(value);
					}
				}
				if (OnlinePlayerTokens != null && OnlinePlayerTokens.Count > 0) {
					foreach (var value in OnlinePlayerTokens) {
						// Null tokens are dropped, so the decoded list can be shorter than the
						// list that was serialized.
						if (value != null) {
							writer.WriteTag(5, MPB.WireType.LengthDelimited);
							writer.WriteString(value);
						}
					}
				}
			}

			/// <summary>
			/// Same loop as GetServerStatsOutput.Deserialize. Fields 3, 4 and 5 append to lists
			/// created on their first occurrence.
			/// </summary>
			public void Deserialize(MPB.MessageReader reader) {
				int field;
				MPB.WireType type;
				while(reader.ReadHeader(out field, out type)) {
					switch(field) {
						case 1: 
							if (type == MPB.WireType.LengthDelimited) {
								ExtendedRoomId = reader.ReadString();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(1, "ExtendedRoomId");
							}
							break;
						case 2: 
							if (type == MPB.WireType.Varint) {
								OnlineCount = reader.ReadInt32();
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(2, "OnlineCount");
							}
							break;
						case 3: 
							if (type == MPB.WireType.LengthDelimited) {
								if (RoomData == null) {
									RoomData = new List<GetServerStatsProxyRoomData>();
								}
								RoomData.Add(reader.ReadMessage<GetServerStatsProxyRoomData>(new GetServerStatsProxyRoomData()));
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(3, "RoomData");
							}
							break;
						case 4: 
							if (type == MPB.WireType.Varint) {
								if (OnlineUserIds == null) {
									OnlineUserIds = new List<uint>();
								}
								// Example: three field-4 varints 7, 0 and 7 give OnlineUserIds [7,
								// 0, 7]. Duplicates and zeros are kept.
								OnlineUserIds.Add(reader.ReadUInt32());
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(4, "OnlineUserIds");
							}
							break;
						case 5: 
							if (type == MPB.WireType.LengthDelimited) {
								if (OnlinePlayerTokens == null) {
									OnlinePlayerTokens = new List<string>();
								}
								OnlinePlayerTokens.Add(reader.ReadString());
							} else {
								throw new MPB.MessageException.InvalidWireTypeException(5, "OnlinePlayerTokens");
							}
							break;
						default: 
							reader.Skip(field, type); 
							break;
					}
				}
			}

			private object cachedSizeId = null;
			private int cachedSize = 0;

			/// <summary>
			/// Mirrors Serialize field by field and memoizes by reference on sizeCacheId, exactly
			/// as GetServerStatsOutput.CalculateSize does.
			/// </summary>
			public int CalculateSize(object sizeCacheId) {

				if (cachedSizeId == sizeCacheId) {
					return cachedSize;
				}

				int size = 0;
				if (ExtendedRoomId != null) {
					size += MPB.SizeCalculator.GetTagSize(1) + MPB.SizeCalculator.GetStringSize(ExtendedRoomId);
				}
				if (OnlineCount != 0) {
					size += MPB.SizeCalculator.GetTagSize(2) + MPB.SizeCalculator.GetInt32Size(OnlineCount);
				}
				if (RoomData != null && RoomData.Count > 0) {
					foreach (var value in RoomData) {
						if (value != null) {
							size += MPB.SizeCalculator.GetTagSize(3) + MPB.SizeCalculator.GetMessageSize(value, sizeCacheId);
						}
					}
				}
				if (OnlineUserIds != null && OnlineUserIds.Count > 0) {
					foreach (var value in OnlineUserIds) {
						// One tag is counted per id, matching the one tag per value in Serialize.
						// Zero ids still count because they are still written.
						size += MPB.SizeCalculator.GetTagSize(4) + MPB.SizeCalculator.GetUInt32Size(value);
					}
				}
				if (OnlinePlayerTokens != null && OnlinePlayerTokens.Count > 0) {
					foreach (var value in OnlinePlayerTokens) {
						if (value != null) {
							size += MPB.SizeCalculator.GetTagSize(5) + MPB.SizeCalculator.GetStringSize(value);
						}
					}
				}

				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}

		}
	
		public partial class GetServerStatsProxyUsedResources : global::PlayerIOClient.Internal.MPB.IMessage {
		
			/// <summary>
			/// Backing fields for the used-resource values, all starting at zero. stepCount is the
			/// only signed 64-bit one among them.
			/// </summary>
			private uint stepBooster = 0;
			private long stepCount = 0;
			private uint pebbles = 0;
			private uint economyBonus = 0;
			private uint gold = 0;
			private uint diamonds = 0;
			private uint rubies = 0;
			private uint trophies = 0;
			private uint scrolls = 0;
			private uint gems = 0;
			private uint coins = 0;
			private uint sw = 0;
			private uint sy = 0;
			private uint sz = 0;
			private uint ta = 0;
			private uint tb = 0;

			///<summary>Used resource, item 1: stepBooster.</summary>
			public uint identifier665 {
				// Plain get and set on stepBooster with no range check. The same holds for each
				// identifier property below, each of which wraps exactly one field.
				get { return stepBooster; }
				set { stepBooster = value; }
			}

			///<summary>Used resource, item 2: stepCount.</summary>
			public long identifier666 {
				// Typed long, unlike its uint neighbours, because it wraps the 64-bit stepCount
				// field. Assigning its value to a uint needs an explicit cast.
				get { return stepCount; }
				set { stepCount = value; }
			}

			///<summary>Used resource, item 3: pebbles.</summary>
			public uint identifier667 {
				get { return pebbles; }
				set { pebbles = value; }
			}

			///<summary>Used resource, item 4: economyBonus.</summary>
			public uint identifier668 {
				get { return economyBonus; }
				set { economyBonus = value; }
			}

			///<summary>Used resource, item 5: gold.</summary>
			public uint identifier669 {
				get { return gold; }
				set { gold = value; }
			}

			///<summary>Used resource, item 6: diamonds.</summary>
			public uint identifier670 {
				get { return diamonds; }
				set { diamonds = value; }
			}

			///<summary>Used resource, item 7: rubies.</summary>
			public uint identifier671 {
				get { return rubies; }
				set { rubies = value; }
			}

			///<summary>Used resource, item 8: trophies.</summary>
			public uint identifier672 {
				get { return trophies; }
				set { trophies = value; }
			}

			///<summary>Used resource, item 9: scrolls.</summary>
			public uint identifier673 {
				get { return scrolls; }
				set { scrolls = value; }
			}

			///<summary>Used resource, item 10: gems.</summary>
			public uint identifier674 {
				get { return gems; }
				set { gems = value; }
			}

			///<summary>Used resource, item 11: coins.</summary>
			public uint identifier675 {
				// The last pass-through, over coins. Like the others, it accepts any uint,
				// including zero.
				get { return coins; }
				set { coins = value; }
			}
		}
	}
}

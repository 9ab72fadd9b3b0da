/*
 * Defines the achievement messages sent over a Channel and the call objects that send them. Each
 * message class writes its non-default fields as tagged entries. It reads them back in a loop that
 * skips unknown tags and rejects a known tag with the wrong wire type. It also computes its
 * encoded size, caching the result against a caller-supplied object. Each *Call<T> class builds a
 * request message from its public fields, sends it through Channel.Call under a fixed numeric id,
 * and passes the reply through the abstract Convert. Nested messages, such as UserAchievement
 * inside UserAchievementsByUser, are written, read and sized by the inner message itself.
 */
using Search = PlayerIOClient.Internal.Channel.AchievementsRefreshArgs;
using SearchResult = PlayerIOClient.Internal.Channel.AchievementsRefreshOutput;
using ConnectionService = PlayerIOClient.Internal.Channel;
using MessageP54B = PlayerIOClient.Internal.MPB.IMessage;
using MessageWriterP54B = PlayerIOClient.Internal.MPB.MessageWriter;
using MessageReaderP54B = PlayerIOClient.Internal.MPB.MessageReader;
using WireTypeP54B = PlayerIOClient.Internal.MPB.WireType;
using WireFormatP54B = PlayerIOClient.Internal.MPB.SizeCalculator;
using UnityEngine;
using System;
using System.Collections.Generic;

using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal {
	public abstract partial class Channel {

		#region Achievement: UserAchievement/1.ConvertToUserAchievement

		public partial class UserAchievement : MessageP54B {
			/// <summary>
			/// Fields at their default (null string, zero number) are left out entirely, so a
			/// reader that finds no tag keeps its own default. For example, ProgressGoal 10 with
			/// Progress 0 writes tag 5 but no tag 6. The conditions here must stay in step with
			/// CalculateSize, which applies the same checks to the same seven fields.
			/// </summary>
			public void Serialize(MessageWriterP54B writer, object sizeCacheId) {
				if (Identifier != null) { writer.WriteTag(1, WireTypeP54B.LengthDelimited); writer.WriteString(Identifier); }
				if (Title != null) { writer.WriteTag(2, WireTypeP54B.LengthDelimited); writer.WriteString(Title); }
				if (Description != null) { writer.WriteTag(3, WireTypeP54B.LengthDelimited); writer.WriteString(Description); }
				if (ImageUrl != null) { writer.WriteTag(4, WireTypeP54B.LengthDelimited); writer.WriteString(ImageUrl); }
				if (ProgressGoal != 0u) { writer.WriteTag(5, WireTypeP54B.Varint); writer.WriteUInt32(ProgressGoal); }
				if (Progress != 0u) { writer.WriteTag(6, WireTypeP54B.Varint); writer.WriteUInt32(Progress); }
				if (LastUpdated != 0L) { writer.WriteTag(7, WireTypeP54B.Varint); writer.WriteInt64(LastUpdated); }
			}

			/// <summary>
			/// Reads tag and wire-type pairs until ReadHeader returns false, and throws
			/// InvalidWireTypeException naming the field if a known tag has the wrong wire type.
			/// Fields are assigned without being reset first. A tag repeated in the stream keeps
			/// its last value, and a field absent from the stream keeps what the instance already
			/// held. Tags this class does not know are passed to Skip instead of failing the read.
			/// </summary>
			public void Deserialize(MessageReaderP54B reader) {
				int tag;
				WireTypeP54B wt;
				while (reader.ReadHeader(out tag, out wt)) {
					switch (tag) {
						case 1: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(1, "Identifier"); } Identifier = reader.ReadString(); break;
						case 2: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(2, "Title"); } Title = reader.ReadString(); break;
						case 3: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(3, "Description"); } Description = reader.ReadString(); break;
						case 4: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(4, "ImageUrl"); } ImageUrl = reader.ReadString(); break;
						case 5: if (wt != WireTypeP54B.Varint) { throw new MessageException.InvalidWireTypeException(5, "ProgressGoal"); } ProgressGoal = reader.ReadUInt32(); break;
						case 6: if (wt != WireTypeP54B.Varint) { throw new MessageException.InvalidWireTypeException(6, "Progress"); } Progress = reader.ReadUInt32(); break;
						case 7: if (wt != WireTypeP54B.Varint) { throw new MessageException.InvalidWireTypeException(7, "LastUpdated"); } LastUpdated = reader.ReadInt64(); break;
						default: reader.Skip(tag, wt); break;
					}
				}
			}

			/// <summary>
			/// One-entry size cache: cachedSizeId holds the object the size was last computed for.
			/// The comparison is by reference, so after changing fields a caller must pass a
			/// different id to get a fresh size; reusing the old id returns the earlier value.
			/// </summary>
			object cachedSizeId = null; int cachedSize = 0;
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) { return cachedSize; }
				int size = 0;
				if (Identifier != null) { size += WireFormatP54B.GetTagSize(1) + WireFormatP54B.GetStringSize(Identifier); }
				if (Title != null) { size += WireFormatP54B.GetTagSize(2) + WireFormatP54B.GetStringSize(Title); }
				if (Description != null) { size += WireFormatP54B.GetTagSize(3) + WireFormatP54B.GetStringSize(Description); }
				if (ImageUrl != null) { size += WireFormatP54B.GetTagSize(4) + WireFormatP54B.GetStringSize(ImageUrl); }
				if (ProgressGoal != 0u) { size += WireFormatP54B.GetTagSize(5) + WireFormatP54B.GetUInt32Size(ProgressGoal); }
				if (Progress != 0u) { size += WireFormatP54B.GetTagSize(6) + WireFormatP54B.GetUInt32Size(Progress); }
				if (LastUpdated != 0L) { size += WireFormatP54B.GetTagSize(7) + WireFormatP54B.GetInt64Size(LastUpdated); }
				// The id is stored only after the full sum is known, so the cache never holds a
				// partial size.
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		#endregion
		#region Achievement: Message/271.AchievementsRefreshCall

		/// <summary>
		/// Sends request 271 built from LastVersion and turns the reply into T through the
		/// subclass's Convert. Channel must be assigned before Call or CallAsync is used.
		/// </summary>
		public abstract class AchievementsRefreshCall<T> {
			public ConnectionService Channel;
			Callback<T> onSuccess;
			public string LastVersion;

			/// <summary>
			/// Subclasses map the raw reply to T; it runs on both the blocking and the asynchronous
			/// path.
			/// </summary>
			public abstract T Convert(SearchResult output);

			/// <summary>
			/// Blocking form: the request is built from LastVersion at the moment of the call and
			/// the converted reply is returned directly. It neither checks nor sets inUse.
			/// </summary>
			public T Call() {
				return Convert(Channel.Call<Search, SearchResult, PlayerIOError>(271, new Search() { identifier432 = LastVersion }));
			}

			/// <summary>
			/// Guards CallAsync: it is set by the first asynchronous call and cleared nowhere in
			/// this class, so each instance starts at most one asynchronous call and a second
			/// attempt throws.
			/// </summary>
			bool inUse = false;

			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					inUse = true;
					// The callback is kept on the instance because Channel is given the private
					// success method, which reads it when the reply arrives.
					this.onSuccess = onSuccess;
					Channel.Call<Search, SearchResult, PlayerIOError>(271, new Search() { identifier432 = LastVersion }, success, onError);
				} else {
					throw new Exception("Caller already in use");
				}
			}

			/// <summary>
			/// Completion path for CallAsync: converts the reply first, then invokes the stored
			/// callback if one was given. A null onSuccess still runs Convert.
			/// </summary>
			void success(SearchResult output) {
				T outputObject = Convert(output);
				if (onSuccess != null) { onSuccess(outputObject); }
			}
		}

		#endregion

		#region Achievement: Users/1.ProvideUsers

		/// <summary>
		/// Request message holding a list of user ids as repeated field 1, one tag per id.
		/// </summary>
		public class Users : MessageP54B {
			private List<string> md; public List<string> UserIds { get { return md; } set { md = value; } }

			/// <summary>
			/// Null and empty lists write nothing, and null entries are skipped. For example, ["a",
			/// null, "b"] is written as two tag-1 strings and reads back as ["a", "b"].
			/// </summary>
			public void Serialize(MessageWriterP54B writer, object sizeCacheId) {
				if (UserIds != null && UserIds.Count > 0) {
					foreach (string val in UserIds) {
						if (val != null) { writer.WriteTag(1, WireTypeP54B.LengthDelimited); writer.WriteString(val); }
					}
				}
			}

			/// <summary>
			/// Each tag-1 entry is appended in stream order. The list is created on the first
			/// entry, so a message with no ids reads back with UserIds null rather than empty.
			/// Reading into an instance that already has a list appends to that list.
			/// </summary>
			public void Deserialize(MessageReaderP54B reader) {
				int tag;
				WireTypeP54B wt;
				while (reader.ReadHeader(out tag, out wt)) {
					switch (tag) {
						case 1: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(1, "UserIds"); } if (md == null) { md = new List<string>(); } md.Add(reader.ReadString()); break;
						default: reader.Skip(tag, wt); break;
					}
				}
			}

			object cachedSizeId = null; int cachedSize = 0;
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) { return cachedSize; }
				int size = 0;
				// Uses the same null and empty checks as Serialize, so only the entries that are
				// actually written are counted.
				if (UserIds != null && UserIds.Count > 0) {
					foreach (string val in UserIds) {
						if (val != null) { size += WireFormatP54B.GetTagSize(1) + WireFormatP54B.GetStringSize(val); }
					}
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		#endregion
		#region Achievement: UserAchievements/1.UserAchievements

		/// <summary>
		/// Reply to request 274: one UserAchievementsByUser per entry, each written as a nested
		/// length-delimited message under tag 1.
		/// </summary>
		public class UserAchievements : MessageP54B {
			private List<UserAchievementsByUser> me; public List<UserAchievementsByUser> Users { get { return me; } set { me = value; } }

			/// <summary>
			/// The same sizeCacheId is handed to WriteMessage for every entry, matching the id used
			/// when this message was sized.
			/// </summary>
			public void Serialize(MessageWriterP54B writer, object sizeCacheId) {
				if (Users != null && Users.Count > 0) {
					foreach (UserAchievementsByUser val in Users) {
						if (val != null) { writer.WriteTag(1, WireTypeP54B.LengthDelimited); writer.WriteMessage(val, sizeCacheId); }
					}
				}
			}

			public void Deserialize(MessageReaderP54B reader) {
				int tag;
				WireTypeP54B wt;
				while (reader.ReadHeader(out tag, out wt)) {
					switch (tag) {
						// A fresh UserAchievementsByUser is created for each entry, filled by
						// ReadMessage, then appended, so entries keep the order in which they
						// arrived.
						case 1: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(1, "UserAchievements"); } if (me == null) { me = new List<UserAchievementsByUser>(); } me.Add(reader.ReadMessage<UserAchievementsByUser>(new UserAchievementsByUser())); break;
						default: reader.Skip(tag, wt); break;
					}
				}
			}

			object cachedSizeId = null; int cachedSize = 0;
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) { return cachedSize; }
				int size = 0;
				if (Users != null && Users.Count > 0) {
					foreach (UserAchievementsByUser val in Users) {
						// Inner sizes are requested with the same id, so each nested message fills
						// its own cache during this pass and answers from it if asked again with
						// that id.
						if (val != null) { size += WireFormatP54B.GetTagSize(1) + WireFormatP54B.GetMessageSize(val, sizeCacheId); }
					}
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		#endregion
		#region Achievement: UserAchievements/1.UserAchievementsByUser

		/// <summary>
		/// Pairs one user id (tag 1) with that user's achievements (repeated tag 2, each a nested
		/// UserAchievement).
		/// </summary>
		public class UserAchievementsByUser : MessageP54B {
			private string mf; public string UserId { get { return mf; } set { mf = value; } }
			private List<UserAchievement> mg; public List<UserAchievement> Achievements { get { return mg; } set { mg = value; } }

			/// <summary>
			/// The id is written before the achievements, but a reader accepts either order because
			/// it dispatches on tag.
			/// </summary>
			public void Serialize(MessageWriterP54B writer, object sizeCacheId) {
				if (UserId != null) { writer.WriteTag(1, WireTypeP54B.LengthDelimited); writer.WriteString(UserId); }
				if (Achievements != null && Achievements.Count > 0) {
					foreach (UserAchievement val in Achievements) {
						if (val != null) { writer.WriteTag(2, WireTypeP54B.LengthDelimited); writer.WriteMessage(val, sizeCacheId); }
					}
				}
			}

			public void Deserialize(MessageReaderP54B reader) {
				int tag;
				WireTypeP54B wt;
				while (reader.ReadHeader(out tag, out wt)) {
					switch (tag) {
						case 1: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(1, "UserId"); } mf = reader.ReadString(); break;
						// Achievements are appended in stream order into a list created on first
						// use, so a user with none reads back with Achievements null.
						case 2: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(2, "Achievements"); } if (mg == null) { mg = new List<UserAchievement>(); } mg.Add(reader.ReadMessage<UserAchievement>(new UserAchievement())); break;
						default: reader.Skip(tag, wt); break;
					}
				}
			}

			object cachedSizeId = null; int cachedSize = 0;
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) { return cachedSize; }
				int size = 0;
				if (UserId != null) { size += WireFormatP54B.GetTagSize(1) + WireFormatP54B.GetStringSize(UserId); }
				if (Achievements != null && Achievements.Count > 0) {
					foreach (UserAchievement val in Achievements) {
						if (val != null) { size += WireFormatP54B.GetTagSize(2) + WireFormatP54B.GetMessageSize(val, sizeCacheId); }
					}
				}
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		#endregion
		#region Achievement: Message/274.AchievementsLoadCall

		/// <summary>
		/// Sends request 274 with UserIds wrapped in a Users message and converts the
		/// UserAchievements reply through Convert.
		/// </summary>
		public abstract class AchievementsLoadCall<T> {
			public ConnectionService Channel;
			Callback<T> onSuccess;
			public List<string> UserIds;

			public abstract T Convert(UserAchievements output);

			public T Call() {
				// The request holds the same list object as UserIds. A null list gives an empty
				// message, because Users.Serialize writes nothing for null.
				return Convert(Channel.Call<Users, UserAchievements, PlayerIOError>(274, new Users() { UserIds = UserIds }));
			}

			/// <summary>
			/// Same single-use guard as the other call classes: the first CallAsync sets it and
			/// nothing in this class clears it.
			/// </summary>
			bool inUse = false;

			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<Users, UserAchievements, PlayerIOError>(274, new Users() { UserIds = UserIds }, success, onError);
				} else {
					throw new Exception("Caller already in use");
				}
			}

			/// <summary>
			/// Runs when CallAsync completes: Convert first, then the stored callback if it is not
			/// null.
			/// </summary>
			void success(UserAchievements output) {
				T outputObject = Convert(output);
				if (onSuccess != null) { onSuccess(outputObject); }
			}
		}

		#endregion

		#region Achievement: AchievementProgress/1.ProvideAchievementProgress

		/// <summary>
		/// Request for call 277: an achievement id under tag 1 and a signed progress value under
		/// tag 2.
		/// </summary>
		public class AchievementProgress : MessageP54B {
			private string mf; public string AchievementId { get { return mf; } set { mf = value; } }
			private int mg; public int Progress { get { return mg; } set { mg = value; } }

			public void Serialize(MessageWriterP54B writer, object sizeCacheId) {
				if (AchievementId != null) { writer.WriteTag(1, WireTypeP54B.LengthDelimited); writer.WriteString(AchievementId); }
				// A Progress of 0 is omitted, and the reader's default is also 0, so the value
				// survives a round trip even though no tag is sent. The int is widened to long for
				// the comparison with 0L, which gives the same result as comparing with 0.
				if (Progress != 0L) { writer.WriteTag(2, WireTypeP54B.Varint); writer.WriteInt32(Progress); }
			}

			public void Deserialize(MessageReaderP54B reader) {
				int tag;
				WireTypeP54B wt;
				while (reader.ReadHeader(out tag, out wt)) {
					switch (tag) {
						case 1: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(1, "AchievementId"); } mf = reader.ReadString(); break;
						// Tag 2 is read as a signed 32-bit varint, matching the WriteInt32 in
						// Serialize.
						case 2: if (wt != WireTypeP54B.Varint) { throw new MessageException.InvalidWireTypeException(2, "Progress"); } mg = reader.ReadInt32(); break;
						default: reader.Skip(tag, wt); break;
					}
				}
			}

			object cachedSizeId = null; int cachedSize = 0;
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) { return cachedSize; }
				int size = 0;
				if (AchievementId != null) { size += WireFormatP54B.GetTagSize(1) + WireFormatP54B.GetStringSize(AchievementId); }
				// The same zero test as Serialize keeps the size equal to the bytes written.
				if (Progress != 0L) { size += WireFormatP54B.GetTagSize(2) + WireFormatP54B.GetInt32Size(Progress); }
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		#endregion
		#region Achievement: NewAchievementProgress/1.NewAchievementProgress

		/// <summary>
		/// Reply to call 277: the updated achievement as a nested message under tag 1 and a flag
		/// under tag 2.
		/// </summary>
		public class NewAchievementProgress : MessageP54B {
			private UserAchievement mf; public UserAchievement Achievement { get { return mf; } set { mf = value; } }
			private bool mg; public bool CompletedNow { get { return mg; } set { mg = value; } }

			public void Serialize(MessageWriterP54B writer, object sizeCacheId) {
				if (Achievement != null) { writer.WriteTag(1, WireTypeP54B.LengthDelimited); writer.WriteMessage(Achievement, sizeCacheId); }
				// CompletedNow is written only when true, so false is conveyed by the tag being
				// absent.
				if (CompletedNow != false) { writer.WriteTag(2, WireTypeP54B.Varint); writer.WriteBool(CompletedNow); }
			}

			public void Deserialize(MessageReaderP54B reader) {
				int tag;
				WireTypeP54B wt;
				while (reader.ReadHeader(out tag, out wt)) {
					switch (tag) {
						// A repeated tag 1 replaces the earlier achievement with a newly read
						// UserAchievement rather than merging into it.
						case 1: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(1, "Achievement"); } mf = reader.ReadMessage<UserAchievement>(new UserAchievement()); break;
						case 2: if (wt != WireTypeP54B.Varint) { throw new MessageException.InvalidWireTypeException(2, "CompletedNow"); } mg = reader.ReadBool(); break;
						default: reader.Skip(tag, wt); break;
					}
				}
			}

			object cachedSizeId = null; int cachedSize = 0;
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) { return cachedSize; }
				int size = 0;
				// The nested achievement is sized with the same id passed in, so its own cache is
				// filled here.
				if (Achievement != null) { size += WireFormatP54B.GetTagSize(1) + WireFormatP54B.GetMessageSize(Achievement, sizeCacheId); }
				if (CompletedNow != false) { size += WireFormatP54B.GetTagSize(2) + WireFormatP54B.GetBoolSize(CompletedNow); }
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		#endregion
		#region Achievement: Message/277.AchievementProgressSetCall

		/// <summary>
		/// Copies AchievementId and Progress into a new request on each call. Changing the fields
		/// afterwards does not alter a request that was already built.
		/// </summary>
		public abstract class AchievementProgressSetCall<T> {
			public ConnectionService Channel;
			Callback<T> onSuccess;
			public string AchievementId;
			public int Progress;

			public abstract T Convert(NewAchievementProgress output);

			public T Call() {
				return Convert(Channel.Call<AchievementProgress, NewAchievementProgress, PlayerIOError>(277, new AchievementProgress() { AchievementId = AchievementId, Progress = Progress }));
			}

			/// <summary>
			/// Single-use guard for CallAsync: once set it is never cleared here, so a second
			/// asynchronous call on this instance throws.
			/// </summary>
			bool inUse = false;

			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<AchievementProgress, NewAchievementProgress, PlayerIOError>(277, new AchievementProgress() { AchievementId = AchievementId, Progress = Progress }, success, onError);
				} else {
					throw new Exception("Caller already in use");
				}
			}

			/// <summary>
			/// Converts the reply before calling the stored callback; with no callback, the
			/// converted result is discarded.
			/// </summary>
			void success(NewAchievementProgress output) {
				T outputObject = Convert(output);
				if (onSuccess != null) { onSuccess(outputObject); }
			}
		}

		#endregion

		#region Achievement: AchievementProgressDelta/1.ProvideAchievementProgressDelta

		/// <summary>
		/// Request for call 280, with the same layout as AchievementProgress: a string at tag 1 and
		/// a signed int at tag 2, here named ProgressDelta.
		/// </summary>
		public class AchievementProgressDelta : MessageP54B {
			private string mf; public string AchievementId { get { return mf; } set { mf = value; } }
			private int mg; public int ProgressDelta { get { return mg; } set { mg = value; } }

			public void Serialize(MessageWriterP54B writer, object sizeCacheId) {
				if (AchievementId != null) { writer.WriteTag(1, WireTypeP54B.LengthDelimited); writer.WriteString(AchievementId); }
				// A ProgressDelta of 0 writes no tag; negative values go through WriteInt32 like
				// positive ones.
				if (ProgressDelta != 0L) { writer.WriteTag(2, WireTypeP54B.Varint); writer.WriteInt32(ProgressDelta); }
			}

			public void Deserialize(MessageReaderP54B reader) {
				int tag;
				WireTypeP54B wt;
				while (reader.ReadHeader(out tag, out wt)) {
					switch (tag) {
						case 1: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(1, "AchievementId"); } mf = reader.ReadString(); break;
						// Tag 2 is read as a signed 32-bit varint, matching WriteInt32 on the
						// writing side.
						case 2: if (wt != WireTypeP54B.Varint) { throw new MessageException.InvalidWireTypeException(2, "ProgressDelta"); } mg = reader.ReadInt32(); break;
						default: reader.Skip(tag, wt); break;
					}
				}
			}

			object cachedSizeId = null; int cachedSize = 0;
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) { return cachedSize; }
				int size = 0;
				if (AchievementId != null) { size += WireFormatP54B.GetTagSize(1) + WireFormatP54B.GetStringSize(AchievementId); }
				// The same zero test as Serialize, so an omitted delta adds nothing to the size.
				if (ProgressDelta != 0L) { size += WireFormatP54B.GetTagSize(2) + WireFormatP54B.GetInt32Size(ProgressDelta); }
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		#endregion
		#region Achievement: NewAchievementProgressDelta/1.NewAchievementProgressDelta

		/// <summary>
		/// Reply for call 280, laid out like NewAchievementProgress: a nested achievement at tag 1
		/// and a completion flag at tag 2.
		/// </summary>
		public class NewAchievementProgressDelta : MessageP54B {
			private UserAchievement mn; public UserAchievement Achievement { get { return mn; } set { mn = value; } }
			private bool mo; public bool CompletedNow { get { return mo; } set { mo = value; } }

			public void Serialize(MessageWriterP54B writer, object sizeCacheId) {
				if (Achievement != null) { writer.WriteTag(1, WireTypeP54B.LengthDelimited); writer.WriteMessage(Achievement, sizeCacheId); }
				// The flag is written only when true; absence reads back as false.
				if (CompletedNow != false) { writer.WriteTag(2, WireTypeP54B.Varint); writer.WriteBool(CompletedNow); }
			}

			public void Deserialize(MessageReaderP54B reader) {
				int tag;
				WireTypeP54B wt;
				while (reader.ReadHeader(out tag, out wt)) {
					switch (tag) {
						// A repeated tag 1 replaces the stored achievement with a freshly read
						// one.
						case 1: if (wt != WireTypeP54B.LengthDelimited) { throw new MessageException.InvalidWireTypeException(1, "Achievement"); } mn = reader.ReadMessage<UserAchievement>(new UserAchievement()); break;
						case 2: if (wt != WireTypeP54B.Varint) { throw new MessageException.InvalidWireTypeException(2, "CompletedNow"); } mo = reader.ReadBool(); break;
						default: reader.Skip(tag, wt); break;
					}
				}
			}

			object cachedSizeId = null; int cachedSize = 0;
			public int CalculateSize(object sizeCacheId) {
				if (cachedSizeId == sizeCacheId) { return cachedSize; }
				int size = 0;
				if (Achievement != null) { size += WireFormatP54B.GetTagSize(1) + WireFormatP54B.GetMessageSize(Achievement, sizeCacheId); }
				if (CompletedNow != false) { size += WireFormatP54B.GetTagSize(2) + WireFormatP54B.GetBoolSize(CompletedNow); }
				cachedSizeId = sizeCacheId;
				cachedSize = size;
				return size;
			}
		}

		#endregion
		#region Achievement: Message/280.AchievementProgressAddCall

		/// <summary>
		/// Sends call 280 with AchievementId and ProgressDelta and converts the
		/// NewAchievementProgressDelta reply through Convert.
		/// </summary>
		public abstract class AchievementProgressAddCall<T> {
			public ConnectionService Channel;
			Callback<T> onSuccess;
			public string AchievementId;
			public int ProgressDelta;

			public abstract T Convert(NewAchievementProgressDelta output);

			public T Call() {
				return Convert(Channel.Call<AchievementProgressDelta, NewAchievementProgressDelta, PlayerIOError>(280, new AchievementProgressDelta() { AchievementId = AchievementId, ProgressDelta = ProgressDelta }));
			}

			/// <summary>
			/// Single-use guard, set by the first CallAsync and not cleared in this class.
			/// </summary>
			bool inUse = false;

			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError) {
				if (!inUse) {
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<AchievementProgressDelta, NewAchievementProgressDelta, PlayerIOError>(280, new AchievementProgressDelta() { AchievementId = AchievementId, ProgressDelta = ProgressDelta }, success, onError);
				} else {
					throw new Exception("Caller already in use");
				}
			}

			/// <summary>
			/// Completion path: Convert runs first, then the stored callback if one was supplied.
			/// </summary>
			void success(NewAchievementProgressDelta output) {
				T outputObject = Convert(output);
				if (onSuccess != null) { onSuccess(outputObject); }
			}
		}

		#endregion

		#region Achievement: AchievementProgressMax/1.ProvideAchievementProgressMax

		public partial class AchievementProgressMax : MessageP54B {
			private string mp; public string identifier468 { get { return mp; } set { mp = value; } }
			private int mq; public int identifier469 { get { return mq; } set { mq = value; } }

			/// <summary>
			/// Writes identifier468 as a length-delimited string under tag 1 when it is not null,
			/// and identifier469 as a varint under tag 2 when it is not zero.
			/// </summary>
			public void Serialize(MessageWriterP54B writer, object sizeCacheId) {
				if (identifier468 != null) { writer.WriteTag(1, WireTypeP54B.LengthDelimited); writer.WriteString(identifier468); }
				if (identifier469 != 0) { writer.WriteTag(2, WireTypeP54B.Varint); writer.WriteInt32(identifier469); }
			}
		}

		#endregion
	}
}

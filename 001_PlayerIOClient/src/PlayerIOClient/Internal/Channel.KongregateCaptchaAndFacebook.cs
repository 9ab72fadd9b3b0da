/*
 * Request and response messages for a Kongregate connect call, a captcha fetch and a Facebook
 * OAuth connect, with caller classes that send them over a Channel. Each message class writes its
 * set fields as numbered, wire-typed entries through MessageWriter, reads them back with
 * MessageReader, and reports its encoded length through CalculateSize, which caches the result
 * against a caller-supplied token. A caller copies its public fields into an args message, passes
 * it with a request number to Channel.Call, and hands the typed output to its abstract Convert.
 * Call blocks and returns the converted result. CallAsync routes the output through a private
 * success handler into the stored callback, and sends errors straight to onError.
 */
using PlayerIOClient.Internal.MPB;
using System;

namespace PlayerIOClient.Internal
{
	public abstract partial class Channel
	{

		public partial class KongregateConnectArgs : IMessage
		{
			/// <summary>
			/// Writes fields in ascending number order (1 to 6) and skips unset ones: null strings,
			/// and lists that are null or empty. A reader that finds a field missing keeps its
			/// default, so an unset field and a null field decode the same way.
			/// </summary>
			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (identifier554 != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(identifier554);
				}
				if (identifier555 != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(identifier555);
				}
				if (identifier556 != null)
				{
					writer.WriteTag(3, WireType.LengthDelimited);
					writer.WriteString(identifier556);
				}
				// Each list item becomes its own tag-4 entry. Null items are dropped, so a list of
				// "a", null, "b" decodes as two items, "a" and "b".
				if (identifier557 != null && identifier557.Count > 0)
				{
					foreach (var sItem in identifier557)
					{
						if (sItem != null)
						{
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteString(sItem);
						}
					}
				}
				if (identifier558 != null)
				{
					writer.WriteTag(5, WireType.LengthDelimited);
					writer.WriteString(identifier558);
				}
				// Each nested entry is written through WriteMessage with the same sizeCacheId, so
				// nested sizes are measured against the same token as this message.
				if (identifier559 != null && identifier559.Count > 0)
				{
					foreach (var sItem in identifier559)
					{
						if (sItem != null)
						{
							writer.WriteTag(6, WireType.LengthDelimited);
							writer.WriteMessage(sItem, sizeCacheId);
						}
					}
				}
			}

			/// <summary>
			/// Reads headers until ReadHeader returns false and dispatches on the field number.
			/// Existing values are never cleared first, so decoding into a used instance overwrites
			/// scalar fields and appends to lists that are already filled.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int num;
				WireType tag;
				while (reader.ReadHeader(out num, out tag))
				{
					switch (num)
					{
						case 1:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier554 = reader.ReadString();
								}
								else
								{
									// A known field number with an unexpected wire type aborts the
									// whole decode. The field name passed to the exception only
									// labels the error.
									throw new MessageException.InvalidWireTypeException(1, "GameId");
								}
								break;
							}
						case 2:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier555 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(2, "UserId");
								}
								break;
							}
						case 3:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier556 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(3, "GameAuthToken");
								}
								break;
							}
						case 4:
							{
								if (tag == WireType.LengthDelimited)
								{
									// The list is created on the first tag-4 entry, so a message
									// with no such entries leaves the property null rather than
									// empty.
									if (identifier557 == null) identifier557 = new System.Collections.Generic.List<string>();
									identifier557.Add(reader.ReadString());
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(4, "PlayerInsightSegments");
								}
								break;
							}
						case 5:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier558 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(5, "ClientAPI");
								}
								break;
							}
						case 6:
							{
								if (tag == WireType.LengthDelimited)
								{
									if (identifier559 == null) identifier559 = new System.Collections.Generic.List<KeyValuePair>();
									identifier559.Add(reader.ReadMessage<Channel.KeyValuePair>(new Channel.KeyValuePair()));
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(6, "ClientInfo");
								}
								break;
							}
						// Unknown field numbers are skipped instead of rejected, so messages
						// carrying extra fields still decode.
						default:
							reader.Skip(num, tag);
							break;
					}
				}
			}

			/// <summary>
			/// Memo for CalculateSize: the token the last size was computed for, and that size.
			/// </summary>
			object cachedSizeId = null;
			int cachedSize = 0;

			public int CalculateSize(object sizeCacheId)
			{
				// The cache is matched by reference equality on the token only. If fields change
				// after a size is computed, a later call with the same token returns the old size,
				// so each new measurement pass needs a fresh token object.
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int num = 0;
				if (identifier554 != null)
				{
					num += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier554);
				}
				if (identifier555 != null)
				{
					num += SizeCalculator.GetTagSize(2) + SizeCalculator.GetStringSize(identifier555);
				}
				if (identifier556 != null)
				{
					num += SizeCalculator.GetTagSize(3) + SizeCalculator.GetStringSize(identifier556);
				}
				if (identifier557 != null && identifier557.Count > 0)
				{
					foreach (var sItem in identifier557)
					{
						if (sItem != null)
						{
							num += SizeCalculator.GetTagSize(4) + SizeCalculator.GetStringSize(sItem);
						}
					}
				}
				if (identifier558 != null)
				{
					num += SizeCalculator.GetTagSize(5) + SizeCalculator.GetStringSize(identifier558);
				}
				if (identifier559 != null && identifier559.Count > 0)
				{
					foreach (var sItem in identifier559)
					{
						if (sItem != null)
						{
							num += SizeCalculator.GetTagSize(6) + SizeCalculator.GetMessageSize(sItem, sizeCacheId);
						}
					}
				}

				// The token and total are stored only after every field has been counted, so a
				// throw part way through leaves the previous cache entry as it was.
				cachedSizeId = sizeCacheId;
				cachedSize = num;
				return num;
			}


		}


		/// <summary>
		/// Response to the Kongregate connect request. Field 3 is a varint bool and field 5 is a
		/// nested PlayerInsightState message, and every other field is a string.
		/// </summary>
		public class KongregateConnectOutput : IMessage
		{
			/// <summary>
			/// Backing fields for the identifier561 to identifier565 properties, in field-number
			/// order 1 to 5.
			/// </summary>
			string partialField1;
			string partialField2;
			bool partialField3;
			string partialField4;
			PlayerInsightState partialField5;
			public string identifier561
			{
				get { return partialField1; }
				set { partialField1 = value; }
			}
			public string identifier562
			{
				get { return partialField2; }
				set { partialField2 = value; }
			}
			public bool identifier563
			{
				get { return partialField3; }
				set { partialField3 = value; }
			}
			public string identifier564
			{
				get { return partialField4; }
				set { partialField4 = value; }
			}
			public PlayerInsightState identifier565
			{
				get { return partialField5; }
				set { partialField5 = value; }
			}

			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (identifier561 != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(identifier561);
				}
				if (identifier562 != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(identifier562);
				}
				// False is never written, so a decoder sees the field as absent and keeps its
				// default of false. Only true takes up space.
				if (identifier563 != false)
				{
					writer.WriteTag(3, WireType.Varint);
					writer.WriteBool(identifier563);
				}
				if (identifier564 != null)
				{
					writer.WriteTag(4, WireType.LengthDelimited);
					writer.WriteString(identifier564);
				}
				// The nested state is written as one length-delimited entry using the same size
				// token as this message.
				if (identifier565 != null)
				{
					writer.WriteTag(5, WireType.LengthDelimited);
					writer.WriteMessage(identifier565, sizeCacheId);
				}
			}

			public void Deserialize(MessageReader reader)
			{
				int num;
				WireType tag;
				while (reader.ReadHeader(out num, out tag))
				{
					switch (num)
					{
						case 1:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier561 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(1, "Token");
								}
								break;
							}
						case 2:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier562 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(2, "UserId");
								}
								break;
							}
						case 3:
							{
								if (tag == WireType.Varint)
								{
									identifier563 = reader.ReadBool();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(3, "ShowBranding");
								}
								break;
							}
						case 4:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier564 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(4, "GameFSRedirectMap");
								}
								break;
							}
						case 5:
							{
								if (tag == WireType.LengthDelimited)
								{
									// Each tag-5 entry decodes into a new PlayerInsightState that
									// replaces the previous one. Repeated entries do not merge;
									// the last one wins.
									identifier565 = reader.ReadMessage<Channel.PlayerInsightState>(new Channel.PlayerInsightState());
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(5, "PlayerInsightState");
								}
								break;
							}
						default:
							reader.Skip(num, tag);
							break;
					}
				}
			}

			object cachedSizeId = null;
			int cachedSize = 0;

			/// <summary>
			/// Adds up the same fields under the same conditions as Serialize, so the total matches
			/// the bytes written. The bool test must stay in step with Serialize's, or the size
			/// will be off by that field.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int num = 0;
				if (identifier561 != null)
				{
					num += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier561);
				}
				if (identifier562 != null)
				{
					num += SizeCalculator.GetTagSize(2) + SizeCalculator.GetStringSize(identifier562);
				}
				if (identifier563 != false)
				{
					num += SizeCalculator.GetTagSize(3) + SizeCalculator.GetBoolSize(identifier563);
				}
				if (identifier564 != null)
				{
					num += SizeCalculator.GetTagSize(4) + SizeCalculator.GetStringSize(identifier564);
				}
				if (identifier565 != null)
				{
					num += SizeCalculator.GetTagSize(5) + SizeCalculator.GetMessageSize(identifier565, sizeCacheId);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = num;
				return num;
			}


		}
		/// <summary>
		/// Base for Kongregate connect requests: set Channel and the input fields, implement
		/// Convert, then call Call or CallAsync. Channel must be set before either call, because
		/// both use it directly.
		/// </summary>
		public abstract class KongregateConnectCaller<T>
		{
			public Channel Channel;
			public string GameId;
			public string UserId;
			public string GameAuthToken;
			public System.Collections.Generic.List<string> PlayerInsightSegments;
			public string ClientAPI;
			public System.Collections.Generic.Dictionary<string, string> ClientInfo;
			/// <summary>
			/// Turns the raw response into the caller's result type. Call and the async success
			/// path both use it.
			/// </summary>
			public abstract T Convert(KongregateConnectOutput output);

			/// <summary>
			/// Builds the args from the current field values at the moment of the call and passes
			/// them, with the number 412, to Channel.Call. ClientInfo goes through
			/// ConvertUtil.Convert before it is placed in the message.
			/// </summary>
			public T Call()
			{
				return Convert(Channel.Call<KongregateConnectArgs, KongregateConnectOutput, PlayerIOError>(412, new KongregateConnectArgs
				{
					identifier554 = GameId,
					identifier555 = UserId,
					identifier556 = GameAuthToken,
					identifier557 = PlayerInsightSegments,
					identifier558 = ClientAPI,
					identifier559 = ConvertUtil.Convert(ClientInfo)
				}));
			}
			/// <summary>
			/// Guard set by CallAsync. Nothing in this class resets it, so every CallAsync after
			/// the first on the same instance throws. Use one caller instance per asynchronous
			/// request.
			/// </summary>
			bool inUse = false;
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				// The check and the set are two separate steps with no lock around them.
				if (!inUse)
				{
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<Channel.KongregateConnectArgs, Channel.KongregateConnectOutput, PlayerIOError>(412, new KongregateConnectArgs
					{
						identifier554 = GameId,
						identifier555 = UserId,
						identifier556 = GameAuthToken,
						identifier557 = PlayerInsightSegments,
						identifier558 = ClientAPI,
						identifier559 = ConvertUtil.Convert(ClientInfo)
					}, new Callback<Channel.KongregateConnectOutput>(success), onError);
				}
				else
				{
					throw new Exception("Caller already in use");
				}
			}

			/// <summary>
			/// Saved by CallAsync and read by success when the channel reports a result.
			/// </summary>
			Callback<T> onSuccess;
			/// <summary>
			/// Runs Convert before the null check, so Convert still runs when no success callback
			/// was given.
			/// </summary>
			void success(Channel.KongregateConnectOutput output)
			{
				var result = Convert(output);
				if (onSuccess != null) onSuccess(result);
			}
		}

		/// <summary>
		/// Captcha request: a string in field 1 and two int32 varints in fields 2 and 3, filled
		/// from GameId, Width and Height by SimpleGetCaptchaCaller.
		/// </summary>
		public class SimpleGetCaptchaArgs : IMessage
		{
			string partialField1;
			int partialField2;
			int partialField3;
			public string identifier568
			{
				get { return partialField1; }
				set { partialField1 = value; }
			}
			public int identifier569
			{
				get { return partialField2; }
				set { partialField2 = value; }
			}
			public int identifier570
			{
				get { return partialField3; }
				set { partialField3 = value; }
			}

			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (identifier568 != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(identifier568);
				}
				// Zero is treated as unset. With Width 0 and Height 120, only tag 3 and its varint
				// are written, and the decoder leaves identifier569 at 0.
				if (identifier569 != 0)
				{
					writer.WriteTag(2, WireType.Varint);
					writer.WriteInt32(identifier569);
				}
				if (identifier570 != 0)
				{
					writer.WriteTag(3, WireType.Varint);
					writer.WriteInt32(identifier570);
				}
			}

			/// <summary>
			/// Fields 2 and 3 must arrive as varints, while field 1 must be length-delimited. Any
			/// other pairing throws, and unknown numbers are skipped.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int num;
				WireType tag;
				while (reader.ReadHeader(out num, out tag))
				{
					switch (num)
					{
						case 1:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier568 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(1, "GameId");
								}
								break;
							}
						case 2:
							{
								if (tag == WireType.Varint)
								{
									identifier569 = reader.ReadInt32();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(2, "Width");
								}
								break;
							}
						case 3:
							{
								if (tag == WireType.Varint)
								{
									identifier570 = reader.ReadInt32();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(3, "Height");
								}
								break;
							}
						default:
							reader.Skip(num, tag);
							break;
					}
				}
			}

			object cachedSizeId = null;
			int cachedSize = 0;

			/// <summary>
			/// Follows Serialize's zero checks, so a zero width or height adds nothing to the
			/// total.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int num = 0;
				if (identifier568 != null)
				{
					num += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier568);
				}
				if (identifier569 != 0)
				{
					num += SizeCalculator.GetTagSize(2) + SizeCalculator.GetInt32Size(identifier569);
				}
				if (identifier570 != 0)
				{
					num += SizeCalculator.GetTagSize(3) + SizeCalculator.GetInt32Size(identifier570);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = num;
				return num;
			}


		}


		/// <summary>
		/// Captcha response holding two strings, fields 1 and 2, which the decoder labels
		/// CaptchaKey and CaptchaImageUrl in its errors.
		/// </summary>
		public class SimpleGetCaptchaOutput : IMessage
		{
			string partialField1;
			string partialField2;
			public string identifier572
			{
				get { return partialField1; }
				set { partialField1 = value; }
			}
			public string identifier573
			{
				get { return partialField2; }
				set { partialField2 = value; }
			}

			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (identifier572 != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(identifier572);
				}
				if (identifier573 != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(identifier573);
				}
			}

			public void Deserialize(MessageReader reader)
			{
				int num;
				WireType tag;
				while (reader.ReadHeader(out num, out tag))
				{
					switch (num)
					{
						case 1:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier572 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(1, "CaptchaKey");
								}
								break;
							}
						case 2:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier573 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(2, "CaptchaImageUrl");
								}
								break;
							}
						default:
							reader.Skip(num, tag);
							break;
					}
				}
			}

			object cachedSizeId = null;
			int cachedSize = 0;

			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int num = 0;
				if (identifier572 != null)
				{
					num += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier572);
				}
				if (identifier573 != null)
				{
					num += SizeCalculator.GetTagSize(2) + SizeCalculator.GetStringSize(identifier573);
				}

				cachedSizeId = sizeCacheId;
				cachedSize = num;
				return num;
			}


		}
		/// <summary>
		/// Same calling pattern as KongregateConnectCaller, but uses the number 415 and needs only
		/// GameId, Width and Height. Width and Height are ints, so leaving them unset sends nothing
		/// for those fields.
		/// </summary>
		public abstract class SimpleGetCaptchaCaller<T>
		{
			public Channel Channel;
			public string GameId;
			public int Width;
			public int Height;
			public abstract T Convert(SimpleGetCaptchaOutput output);

			/// <summary>
			/// Blocks until Channel.Call returns, then converts the response. How errors surface on
			/// this path is decided by Channel.Call.
			/// </summary>
			public T Call()
			{
				return Convert(Channel.Call<SimpleGetCaptchaArgs, SimpleGetCaptchaOutput, PlayerIOError>(415, new SimpleGetCaptchaArgs
				{
					identifier568 = GameId,
					identifier569 = Width,
					identifier570 = Height
				}));
			}
			bool inUse = false;
			/// <summary>
			/// Each instance accepts one asynchronous request. The error callback is passed to the
			/// channel untouched, and only success results go through Convert.
			/// </summary>
			public void CallAsync(Callback<T> onSuccess, Callback<PlayerIOError> onError)
			{
				if (!inUse)
				{
					inUse = true;
					this.onSuccess = onSuccess;
					Channel.Call<Channel.SimpleGetCaptchaArgs, Channel.SimpleGetCaptchaOutput, PlayerIOError>(415, new SimpleGetCaptchaArgs
					{
						identifier568 = GameId,
						identifier569 = Width,
						identifier570 = Height
					}, new Callback<Channel.SimpleGetCaptchaOutput>(success), onError);
				}
				else
				{
					throw new Exception("Caller already in use");
				}
			}

			Callback<T> onSuccess;
			void success(Channel.SimpleGetCaptchaOutput output)
			{
				var result = Convert(output);
				if (onSuccess != null) onSuccess(result);
			}
		}

		/// <summary>
		/// Facebook OAuth connect request. Its layout matches KongregateConnectArgs field for
		/// field: strings in 1, 2, 3 and 5, repeated strings in 4, and repeated KeyValuePair
		/// messages in 6.
		/// </summary>
		public class FacebookOAuthConnectArgs : IMessage
		{
			string partialField1;
			string partialField2;
			string partialField3;
			System.Collections.Generic.List<string> partialField4;
			string partialField5;
			System.Collections.Generic.List<Channel.KeyValuePair> partialField6;
			public string identifier576
			{
				get { return partialField1; }
				set { partialField1 = value; }
			}
			public string identifier577
			{
				get { return partialField2; }
				set { partialField2 = value; }
			}
			public string identifier578
			{
				get { return partialField3; }
				set { partialField3 = value; }
			}
			public System.Collections.Generic.List<string> identifier579
			{
				get { return partialField4; }
				set { partialField4 = value; }
			}
			public string identifier580
			{
				get { return partialField5; }
				set { partialField5 = value; }
			}
			public System.Collections.Generic.List<Channel.KeyValuePair> identifier581
			{
				get { return partialField6; }
				set { partialField6 = value; }
			}

			public void Serialize(MessageWriter writer, object sizeCacheId)
			{
				if (identifier576 != null)
				{
					writer.WriteTag(1, WireType.LengthDelimited);
					writer.WriteString(identifier576);
				}
				if (identifier577 != null)
				{
					writer.WriteTag(2, WireType.LengthDelimited);
					writer.WriteString(identifier577);
				}
				if (identifier578 != null)
				{
					writer.WriteTag(3, WireType.LengthDelimited);
					writer.WriteString(identifier578);
				}
				// Empty and null lists are both left out, so on decode they both come back as a
				// null property.
				if (identifier579 != null && identifier579.Count > 0)
				{
					foreach (var sItem in identifier579)
					{
						if (sItem != null)
						{
							writer.WriteTag(4, WireType.LengthDelimited);
							writer.WriteString(sItem);
						}
					}
				}
				if (identifier580 != null)
				{
					writer.WriteTag(5, WireType.LengthDelimited);
					writer.WriteString(identifier580);
				}
				if (identifier581 != null && identifier581.Count > 0)
				{
					foreach (var sItem in identifier581)
					{
						if (sItem != null)
						{
							writer.WriteTag(6, WireType.LengthDelimited);
							writer.WriteMessage(sItem, sizeCacheId);
						}
					}
				}
			}

			/// <summary>
			/// Decodes into the existing instance without resetting it. Lists that already hold
			/// items from an earlier use get the new entries appended after them.
			/// </summary>
			public void Deserialize(MessageReader reader)
			{
				int num;
				WireType tag;
				while (reader.ReadHeader(out num, out tag))
				{
					switch (num)
					{
						case 1:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier576 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(1, "GameId");
								}
								break;
							}
						case 2:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier577 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(2, "AccessToken");
								}
								break;
							}
						case 3:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier578 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(3, "PartnerId");
								}
								break;
							}
						case 4:
							{
								if (tag == WireType.LengthDelimited)
								{
									// The list is created lazily on the first tag-4 entry and then
									// gets one item per entry, in wire order.
									if (identifier579 == null) identifier579 = new System.Collections.Generic.List<string>();
									identifier579.Add(reader.ReadString());
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(4, "PlayerInsightSegments");
								}
								break;
							}
						case 5:
							{
								if (tag == WireType.LengthDelimited)
								{
									identifier580 = reader.ReadString();
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(5, "ClientAPI");
								}
								break;
							}
						case 6:
							{
								if (tag == WireType.LengthDelimited)
								{
									if (identifier581 == null) identifier581 = new System.Collections.Generic.List<KeyValuePair>();
									identifier581.Add(reader.ReadMessage<Channel.KeyValuePair>(new Channel.KeyValuePair()));
								}
								else
								{
									throw new MessageException.InvalidWireTypeException(6, "ClientInfo");
								}
								break;
							}
						default:
							reader.Skip(num, tag);
							break;
					}
				}
			}

			object cachedSizeId = null;
			int cachedSize = 0;

			/// <summary>
			/// Mirrors Serialize condition for condition, including skipping null list items, so
			/// the size matches what is written for the same token.
			/// </summary>
			public int CalculateSize(object sizeCacheId)
			{
				if (cachedSizeId == sizeCacheId) return cachedSize;
				int num = 0;
				if (identifier576 != null)
				{
					num += SizeCalculator.GetTagSize(1) + SizeCalculator.GetStringSize(identifier576);
				}
				if (identifier577 != null)
				{
					num += SizeCalculator.GetTagSize(2) + SizeCalculator.GetStringSize(identifier577);
				}
				if (identifier578 != null)
				{
					num += SizeCalculator.GetTagSize(3) + SizeCalculator.GetStringSize(identifier578);
				}
				if (identifier579 != null && identifier579.Count > 0)
				{
					foreach (var sItem in identifier579)
					{
						if (sItem != null)
						{
							num += SizeCalculator.GetTagSize(4) + SizeCalculator.GetStringSize(sItem);
						}
					}
				}
				if (identifier580 != null)
				{
					num += SizeCalculator.GetTagSize(5) + SizeCalculator.GetStringSize(identifier580);
				}
				if (identifier581 != null && identifier581.Count > 0)
				{
					foreach (var sItem in identifier581)
					{
						if (sItem != null)
						{
							num += SizeCalculator.GetTagSize(6) + SizeCalculator.GetMessageSize(sItem, sizeCacheId);
						}
					}
				}

				cachedSizeId = sizeCacheId;
				cachedSize = num;
				return num;
			}


		}


		public partial class Auth_newLoginCompleteMessage : IMessage
		{
			/// <summary>
			/// Backing fields for the properties below, kept in the same partialFieldN style as the
			/// other messages.
			/// </summary>
			string partialField1;
			string partialField2;
			bool partialField3;
			string partialField4;
			string partialField5;
			string partialField6;
			PlayerInsightState partialField7;
			/// <summary>
			/// Plain get/set wrappers with no checks. Values are stored exactly as assigned, null
			/// included.
			/// </summary>
			public string Token
			{
				get { return partialField1; }
				set { partialField1 = value; }
			}
			public string UserId
			{
				get { return partialField2; }
				set { partialField2 = value; }
			}
			public bool ShowBranding
			{
				get { return partialField3; }
				set { partialField3 = value; }
			}
			public string GameFSRedirectMap
			{
				get { return partialField4; }
				set { partialField4 = value; }
			}
			public string FacebookUserId
			{
				get { return partialField5; }
				set { partialField5 = value; }
			}
			public string PartnerId
			{
				get { return partialField6; }
				set { partialField6 = value; }
			}
		}
	}


}

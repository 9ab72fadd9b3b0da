// Stand-in for LitJSON's JsonData (LitJSON, public domain): a parsed JSON value as the game reads it.
// Parsing and writing are handed on to System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace LitJson
{
	internal enum JsonType { Object, Array, String, Int, Long, Double, Boolean }

	public class JsonData
	{
		internal JsonType type;
		internal Dictionary<string, JsonData> obj;
		internal List<JsonData> arr;
		internal object value;

		public int Count
		{
			get
			{
				if (type == JsonType.Object) return obj.Count;
				if (type == JsonType.Array) return arr.Count;
				throw new InvalidOperationException("Instance of JsonData is not a collection");
			}
		}

		public ICollection<string> Keys
		{
			get
			{
				if (type != JsonType.Object) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
				return obj.Keys;
			}
		}

		public JsonData this[string prop]
		{
			get
			{
				if (type != JsonType.Object) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
				return obj[prop];
			}
		}

		public JsonData this[int index]
		{
			get
			{
				if (type == JsonType.Array) return arr[index];
				if (type == JsonType.Object) return new List<JsonData>(obj.Values)[index];
				throw new InvalidOperationException("Instance of JsonData is not a list");
			}
		}

		public static explicit operator string(JsonData data)
		{
			if (data.type != JsonType.String) throw new InvalidCastException("Instance of JsonData doesn't hold a string");
			return (string)data.value;
		}

		public static explicit operator int(JsonData data)
		{
			if (data.type != JsonType.Int) throw new InvalidCastException("Instance of JsonData doesn't hold an int");
			return (int)data.value;
		}

		public static explicit operator bool(JsonData data)
		{
			if (data.type != JsonType.Boolean) throw new InvalidCastException("Instance of JsonData doesn't hold a boolean");
			return (bool)data.value;
		}

		public string ToJson()
		{
			return JsonMapper.ToJson(this);
		}

		public override string ToString()
		{
			switch (type)
			{
				case JsonType.Object: return "JsonData object";
				case JsonType.Array: return "JsonData array";
				case JsonType.Double: return ((double)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
				default: return value.ToString();
			}
		}

		internal static JsonData FromElement(JsonElement e)
		{
			JsonData d = new JsonData();
			switch (e.ValueKind)
			{
				case JsonValueKind.Null:
				case JsonValueKind.Undefined:
					return null;
				case JsonValueKind.Object:
					d.type = JsonType.Object;
					d.obj = new Dictionary<string, JsonData>();
					foreach (JsonProperty p in e.EnumerateObject()) d.obj[p.Name] = FromElement(p.Value);
					break;
				case JsonValueKind.Array:
					d.type = JsonType.Array;
					d.arr = new List<JsonData>();
					foreach (JsonElement item in e.EnumerateArray()) d.arr.Add(FromElement(item));
					break;
				case JsonValueKind.String:
					d.type = JsonType.String;
					d.value = e.GetString();
					break;
				case JsonValueKind.Number:
					int i; long l;
					if (e.TryGetInt32(out i)) { d.type = JsonType.Int; d.value = i; }
					else if (e.TryGetInt64(out l)) { d.type = JsonType.Long; d.value = l; }
					else { d.type = JsonType.Double; d.value = e.GetDouble(); }
					break;
				default:
					d.type = JsonType.Boolean;
					d.value = e.GetBoolean();
					break;
			}
			return d;
		}

		internal void Write(Utf8JsonWriter w)
		{
			switch (type)
			{
				case JsonType.Object:
					w.WriteStartObject();
					foreach (KeyValuePair<string, JsonData> p in obj)
					{
						w.WritePropertyName(p.Key);
						if (p.Value == null) w.WriteNullValue(); else p.Value.Write(w);
					}
					w.WriteEndObject();
					break;
				case JsonType.Array:
					w.WriteStartArray();
					foreach (JsonData item in arr)
					{
						if (item == null) w.WriteNullValue(); else item.Write(w);
					}
					w.WriteEndArray();
					break;
				case JsonType.String: w.WriteStringValue((string)value); break;
				case JsonType.Int: w.WriteNumberValue((int)value); break;
				case JsonType.Long: w.WriteNumberValue((long)value); break;
				case JsonType.Double: w.WriteNumberValue((double)value); break;
				case JsonType.Boolean: w.WriteBooleanValue((bool)value); break;
			}
		}
	}
}

// Stand-in for LitJSON's JsonMapper (LitJSON, public domain): JSON text <-> JsonData and plain objects by reflection
// (public properties, then public fields; dictionaries with string keys; arrays and lists; DateTime as invariant text).
// Parsing and writing are handed on to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace LitJson
{
	public class JsonMapper
	{
		static readonly JsonWriterOptions writerOptions = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static JsonData ToObject(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				return JsonData.FromElement(doc.RootElement);
			}
		}

		public static T ToObject<T>(string json)
		{
			return (T)ReadValue(typeof(T), ToObject(json));
		}

		public static string ToJson(object obj)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (Utf8JsonWriter w = new Utf8JsonWriter(ms, writerOptions))
				{
					WriteValue(obj, w);
				}
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}

		static void WriteValue(object obj, Utf8JsonWriter w)
		{
			if (obj == null) { w.WriteNullValue(); return; }
			if (obj is JsonData) { ((JsonData)obj).Write(w); return; }
			if (obj is string) { w.WriteStringValue((string)obj); return; }
			if (obj is bool) { w.WriteBooleanValue((bool)obj); return; }
			if (obj is double || obj is float || obj is decimal) { w.WriteNumberValue(Convert.ToDouble(obj, CultureInfo.InvariantCulture)); return; }
			if (obj is Enum) { w.WriteNumberValue(Convert.ToInt64(obj, CultureInfo.InvariantCulture)); return; }
			if (obj is int || obj is long || obj is short || obj is byte || obj is sbyte || obj is ushort || obj is uint) { w.WriteNumberValue(Convert.ToInt64(obj, CultureInfo.InvariantCulture)); return; }
			if (obj is ulong) { w.WriteNumberValue((ulong)obj); return; }
			if (obj is char) { w.WriteStringValue(obj.ToString()); return; }
			if (obj is DateTime) { w.WriteStringValue(Convert.ToString((DateTime)obj, DateTimeFormatInfo.InvariantInfo)); return; }
			if (obj is IDictionary)
			{
				w.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)obj)
				{
					w.WritePropertyName((string)entry.Key);
					WriteValue(entry.Value, w);
				}
				w.WriteEndObject();
				return;
			}
			if (obj is IList)
			{
				w.WriteStartArray();
				foreach (object item in (IList)obj) WriteValue(item, w);
				w.WriteEndArray();
				return;
			}
			Type type = obj.GetType();
			w.WriteStartObject();
			foreach (PropertyInfo p in type.GetProperties())
			{
				if (!p.CanRead || p.GetIndexParameters().Length > 0) continue;
				w.WritePropertyName(p.Name);
				WriteValue(p.GetValue(obj, null), w);
			}
			foreach (FieldInfo f in type.GetFields())
			{
				w.WritePropertyName(f.Name);
				WriteValue(f.GetValue(obj), w);
			}
			w.WriteEndObject();
		}

		static object ReadValue(Type type, JsonData data)
		{
			if (type == typeof(JsonData)) return data;
			if (data == null)
			{
				if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
					throw new JsonException(string.Format("Can't assign null to an instance of type {0}", type));
				return null;
			}
			Type underlying = Nullable.GetUnderlyingType(type);
			if (underlying != null) type = underlying;

			switch (data.type)
			{
				case JsonType.Object:
					return ReadObject(type, data);
				case JsonType.Array:
					return ReadArray(type, data);
				default:
					if (type.IsAssignableFrom(data.value.GetType())) return data.value;
					if (type == typeof(DateTime)) return Convert.ToDateTime((string)data.value, DateTimeFormatInfo.InvariantInfo);
					if (type.IsEnum) return Enum.ToObject(type, data.value);
					return Convert.ChangeType(data.value, type, CultureInfo.InvariantCulture);
			}
		}

		static object ReadArray(Type type, JsonData data)
		{
			if (type.IsArray)
			{
				Type elem = type.GetElementType();
				Array array = Array.CreateInstance(elem, data.arr.Count);
				for (int i = 0; i < data.arr.Count; i++) array.SetValue(ReadValue(elem, data.arr[i]), i);
				return array;
			}
			IList list = (IList)Activator.CreateInstance(type);
			Type itemType = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
			foreach (JsonData item in data.arr) list.Add(ReadValue(itemType, item));
			return list;
		}

		static object ReadObject(Type type, JsonData data)
		{
			object instance = Activator.CreateInstance(type);
			if (instance is IDictionary)
			{
				Type valueType = type.IsGenericType ? type.GetGenericArguments()[1] : typeof(object);
				foreach (KeyValuePair<string, JsonData> p in data.obj)
					((IDictionary)instance)[p.Key] = ReadValue(valueType, p.Value);
				return instance;
			}
			foreach (KeyValuePair<string, JsonData> p in data.obj)
			{
				PropertyInfo prop = type.GetProperty(p.Key);
				if (prop != null && prop.CanWrite)
				{
					prop.SetValue(instance, ReadValue(prop.PropertyType, p.Value), null);
					continue;
				}
				FieldInfo field = type.GetField(p.Key);
				if (field != null) field.SetValue(instance, ReadValue(field.FieldType, p.Value));
			}
			return instance;
		}
	}
}

// Stand-in for Xamarin's System.Json (JsonValue, JsonObject, JsonArray, JsonPrimitive, JsonType), see README:
// stubs/ThirdParty. Parsing and writing hand on to System.Text.Json; the values behave as Xamarin's do.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace System.Json
{
	public enum JsonType
	{
		String,
		Number,
		Object,
		Array,
		Boolean,
	}

	public abstract class JsonValue : IEnumerable
	{
		public abstract JsonType JsonType { get; }

		public virtual int Count {
			get { throw new InvalidOperationException(); }
		}

		public virtual JsonValue this[string key] {
			get { throw new InvalidOperationException(); }
		}

		public virtual JsonValue this[int index] {
			get { throw new InvalidOperationException(); }
		}

		public virtual bool ContainsKey(string key)
		{
			throw new InvalidOperationException();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			throw new InvalidOperationException();
		}

		public static JsonValue Parse(string jsonString)
		{
			if (jsonString == null)
				throw new ArgumentNullException(nameof(jsonString));
			using (var document = JsonDocument.Parse(jsonString))
				return From(document.RootElement);
		}

		static JsonValue From(JsonElement element)
		{
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				var obj = new JsonObject();
				foreach (var property in element.EnumerateObject())
					obj.Add(property.Name, From(property.Value));
				return obj;
			case JsonValueKind.Array:
				var array = new JsonArray();
				foreach (var item in element.EnumerateArray())
					array.Add(From(item));
				return array;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				if (element.TryGetInt32(out var i))
					return new JsonPrimitive(i);
				if (element.TryGetInt64(out var l))
					return new JsonPrimitive(l);
				if (element.TryGetDecimal(out var m))
					return new JsonPrimitive(m);
				return new JsonPrimitive(element.GetDouble());
			case JsonValueKind.True:
			case JsonValueKind.False:
				return element.GetBoolean();
			default:
				return null;
			}
		}

		internal abstract void Write(Utf8JsonWriter writer);

		internal static void Write(Utf8JsonWriter writer, JsonValue value)
		{
			if (value == null)
				writer.WriteNullValue();
			else
				value.Write(writer);
		}

		public override string ToString()
		{
			using (var stream = new MemoryStream()) {
				using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
					Write(writer);
				return Text.Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		public static implicit operator JsonValue(string value) { return new JsonPrimitive(value); }
		public static implicit operator JsonValue(bool value) { return new JsonPrimitive(value); }

		public static explicit operator string(JsonValue value) { return value == null ? null : (string) ((JsonPrimitive) value).Value; }
		public static explicit operator int(JsonValue value) { return Convert.ToInt32(Primitive(value), NumberFormatInfo.InvariantInfo); }
		public static explicit operator long(JsonValue value) { return Convert.ToInt64(Primitive(value), NumberFormatInfo.InvariantInfo); }

		static object Primitive(JsonValue value)
		{
			if (value == null)
				throw new ArgumentNullException(nameof(value));
			return ((JsonPrimitive) value).Value;
		}
	}

	public class JsonPrimitive : JsonValue
	{
		internal readonly object Value;

		internal JsonPrimitive(object value)
		{
			Value = value;
		}

		public override JsonType JsonType {
			get { return Value is string ? JsonType.String : Value is bool ? JsonType.Boolean : JsonType.Number; }
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			switch (Value) {
			case null: writer.WriteNullValue(); break;
			case string s: writer.WriteStringValue(s); break;
			case bool b: writer.WriteBooleanValue(b); break;
			case int i: writer.WriteNumberValue(i); break;
			case long l: writer.WriteNumberValue(l); break;
			case decimal m: writer.WriteNumberValue(m); break;
			default: writer.WriteNumberValue((double) Value); break;
			}
		}
	}

	public class JsonObject : JsonValue, IEnumerable<KeyValuePair<string, JsonValue>>
	{
		readonly Dictionary<string, JsonValue> map = new Dictionary<string, JsonValue>();

		public JsonObject(params KeyValuePair<string, JsonValue>[] items)
		{
			foreach (var item in items)
				Add(item.Key, item.Value);
		}

		public override JsonType JsonType {
			get { return JsonType.Object; }
		}

		public override int Count {
			get { return map.Count; }
		}

		public ICollection<string> Keys {
			get { return map.Keys; }
		}

		public override JsonValue this[string key] {
			get { return map[key]; }
		}

		public void Add(string key, JsonValue value)
		{
			map.Add(key, value);
		}

		public override bool ContainsKey(string key)
		{
			return map.ContainsKey(key);
		}

		public IEnumerator<KeyValuePair<string, JsonValue>> GetEnumerator()
		{
			return map.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartObject();
			foreach (var item in map) {
				writer.WritePropertyName(item.Key);
				Write(writer, item.Value);
			}
			writer.WriteEndObject();
		}
	}

	public class JsonArray : JsonValue, IEnumerable<JsonValue>
	{
		readonly List<JsonValue> list = new List<JsonValue>();

		public override JsonType JsonType {
			get { return JsonType.Array; }
		}

		public override int Count {
			get { return list.Count; }
		}

		public override JsonValue this[int index] {
			get { return list[index]; }
		}

		public void Add(JsonValue item)
		{
			list.Add(item);
		}

		public IEnumerator<JsonValue> GetEnumerator()
		{
			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartArray();
			foreach (var item in list)
				Write(writer, item);
			writer.WriteEndArray();
		}
	}
}

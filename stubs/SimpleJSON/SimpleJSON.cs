// Stand-in for the SimpleJSON library, handing the parsing on to System.Text.Json. A missing key
// or index gives a node that equals null yet reads as 0 and "", as SimpleJSON's lazy nodes do.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		/// <summary>The parsed node, or null for text that is not JSON.</summary>
		public static JSONNode Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text)) return null;
			try { return new JSONNode(JsonDocument.Parse(text).RootElement); }
			catch (JsonException) { return null; }
		}
	}

	public class JSONNode
	{
		readonly JsonElement element;
		readonly bool missing;

		internal JSONNode(JsonElement element) { this.element = element; missing = element.ValueKind == JsonValueKind.Null; }
		JSONNode() { missing = true; }

		public JSONNode this[string key]
		{
			// Indexing a string or number gives a missing node here, where SimpleJSON's value
			// nodes give null.
			get { return !missing && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement v) ? new JSONNode(v) : new JSONNode(); }
		}

		public JSONNode this[int index]
		{
			get { return !missing && element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength() ? new JSONNode(element[index]) : new JSONNode(); }
		}

		public int Count
		{
			get
			{
				if (missing) return 0;
				if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
				int n = 0;
				if (element.ValueKind == JsonValueKind.Object) foreach (var p in element.EnumerateObject()) n++;
				return n;
			}
		}

		public string Value
		{
			get
			{
				if (missing) return "";
				switch (element.ValueKind)
				{
					case JsonValueKind.String: return element.GetString();
					case JsonValueKind.Number: case JsonValueKind.True: case JsonValueKind.False: return element.GetRawText();
					// An object or array reads here as its raw JSON text, where SimpleJSON's
					// objects and arrays read as an empty string.
					default: return element.GetRawText();
				}
			}
		}

		public int AsInt
		{
			get
			{
				double d;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
			}
		}

		public static explicit operator string(JSONNode node) { return node == null ? null : node.Value; }

		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = a is null || a.missing;
			if (b is null) return aNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o; }
		public override int GetHashCode() { return element.GetHashCode(); }
	}
}

// Stand-in for the JsonFx library's JsonWriter and JsonReader, handing the work on to
// System.Text.Json: public fields and properties, lists and arrays.
using System.Text.Json;

namespace JsonFx.Json
{
	static class Options
	{
		internal static readonly JsonSerializerOptions Fields = new JsonSerializerOptions { IncludeFields = true };
	}

	public static class JsonWriter
	{
		public static string Serialize(object value) { return JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), Options.Fields); }
	}

	public static class JsonReader
	{
		public static T Deserialize<T>(string value) { return JsonSerializer.Deserialize<T>(value, Options.Fields); }
	}
}

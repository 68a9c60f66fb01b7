// Replacement for the JsonFx.Json library: JsonReader and JsonWriter hand on to System.Text.Json,
// public fields included.
using System.Text.Json;

namespace JsonFx.Json
{
	static class JsonOptions
	{
		internal static readonly JsonSerializerOptions Fields = new JsonSerializerOptions { IncludeFields = true };
	}

	public class JsonReader
	{
		public static T Deserialize<T>(string value) { return JsonSerializer.Deserialize<T>(value, JsonOptions.Fields); }
	}

	public class JsonWriter
	{
		public static string Serialize(object value) { return JsonSerializer.Serialize(value, value.GetType(), JsonOptions.Fields); }
	}
}

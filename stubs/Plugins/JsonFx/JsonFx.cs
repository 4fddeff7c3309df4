// Stand-in for JsonFx (JsonWriter.Serialize, JsonReader.Deserialize), handing on to System.Text.Json.
// Objects read back as Dictionary<string, object> with strings, numbers (int, long or double),
// booleans, arrays and null, as JsonFx gives them.
using System.Collections.Generic;
using System.Text.Json;

namespace JsonFx.Json
{
	public static class JsonWriter
	{
		public static string Serialize(object value) { return JsonSerializer.Serialize(value); }
	}

	public static class JsonReader
	{
		public static T Deserialize<T>(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return (T)Convert(document.RootElement);
			}
		}

		private static object Convert(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> members = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject()) members[property.Name] = Convert(property.Value);
				return members;
			case JsonValueKind.Array:
				List<object> items = new List<object>();
				foreach (JsonElement item in element.EnumerateArray()) items.Add(Convert(item));
				return items.ToArray();
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				int i;
				long l;
				if (element.TryGetInt32(out i)) return i;
				if (element.TryGetInt64(out l)) return l;
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}

// Stand-in for the Unity engine's JsonUtility: System.Text.Json with public fields, enums by name
// or by number.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class JsonUtility
	{
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
		{
			IncludeFields = true,
			Converters = { new JsonStringEnumConverter() }
		};

		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Options);
	}
}

// Stand-in for the Unity engine's JsonUtility: System.Text.Json with public fields, enums by name
// or by number. References to engine objects are not read or written (null), as JsonUtility
// cannot make scene objects from text.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class JsonUtility
	{
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
		{
			IncludeFields = true,
			Converters = { new JsonStringEnumConverter(), new NoObjects() }
		};

		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Options);

		class NoObjects : JsonConverterFactory
		{
			public override bool CanConvert(Type t) => typeof(Object).IsAssignableFrom(t);
			public override JsonConverter CreateConverter(Type t, JsonSerializerOptions o) =>
				(JsonConverter)Activator.CreateInstance(typeof(Skip<>).MakeGenericType(t));
		}

		class Skip<T> : JsonConverter<T> where T : Object
		{
			public override T Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions o)
			{
				reader.Skip();
				return null;
			}

			public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions o) => writer.WriteNullValue();
		}
	}
}

// Stand-in for LitJson's JsonMapper: ToObject<T> and ToJson handing on to System.Text.Json, public fields included,
// nullable numbers and arrays as they come, DateTime as the text the server sends.
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LitJson
{
	public class JsonMapper
	{
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new DateTimeText() } };

		public static T ToObject<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), options); }

		private class DateTimeText : JsonConverter<DateTime>
		{
			public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
			{
				return DateTime.Parse(reader.GetString(), CultureInfo.InvariantCulture);
			}

			public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
			{
				writer.WriteStringValue(value.ToString(CultureInfo.InvariantCulture));
			}
		}
	}
}

// Stand-in for JsonFx.Json, which NuGet does not serve: hands the work on to System.Text.Json,
// public fields included.
using System.Text.Json;

namespace JsonFx.Json
{
    public class JsonWriter
    {
        public static string Serialize(object value) => JsonSerializer.Serialize(value, value.GetType(), JsonReader.Options);
    }

    public class JsonReader
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
        public static T Deserialize<T>(string value) => JsonSerializer.Deserialize<T>(value, Options);
    }
}

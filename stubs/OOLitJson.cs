// Stand-in for OOLitJson, the maker's JSON mapper, which can't be had here: it hands on to
// System.Text.Json, reading public fields.
using System.Text.Json;

namespace OOLitJson
{
    public static class JsonMapper
    {
        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }
}

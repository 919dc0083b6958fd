// Stand-in for MiniJSON, the small JSON reader and writer the game saves its files with. It hands
// the work on to System.Text.Json and gives back what MiniJSON gives: Dictionary<string, object>
// for objects, List<object> for arrays, long or double for numbers, string, bool and null.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>Writes dictionaries, lists, strings, numbers, bools and null as JSON.</summary>
        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj);
        }

        /// <summary>Reads JSON text; gives null for null or text that is not JSON, as MiniJSON does.</summary>
        public static object Deserialize(string json)
        {
            if (json == null) {
                return null;
            }
            try {
                using (JsonDocument document = JsonDocument.Parse(json)) {
                    return ToObject(document.RootElement);
                }
            } catch (JsonException) {
                return null;
            }
        }

        private static object ToObject(JsonElement element)
        {
            switch (element.ValueKind) {
                case JsonValueKind.Object:
                    Dictionary<string, object> dictionary = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject()) {
                        dictionary[property.Name] = ToObject(property.Value);
                    }
                    return dictionary;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray()) {
                        list.Add(ToObject(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.TryGetInt64(out long integer) ? (object)integer : element.GetDouble();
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

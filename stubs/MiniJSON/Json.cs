// Stands in for the MiniJSON library (its MiniJSON.Json class), which can't be had here. Only what
// the game calls is written: Json.Serialize, done with System.Text.Json.
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
    /// <summary>
    /// Writes plain objects as JSON text: dictionaries (Hashtable, Dictionary) as objects, lists
    /// as arrays, strings, numbers, bools and null as themselves.
    /// </summary>
    public static class Json
    {
        // Text is written as it is (MiniJSON escapes only quotes, backslashes and control
        // characters), not as \u escapes.
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize<object>(obj, options);
        }
    }
}

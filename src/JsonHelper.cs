/*
 * Thin wrappers over Newtonsoft.Json for any type. ToJson indents its output only when formatting
 * is true.
 */
using Newtonsoft.Json;

namespace UrlSubmit
{
    public class JsonHelper
    {
        public static T FromJsonString<T>(string content)
        {
            return JsonConvert.DeserializeObject<T>(content);
        }

        public static string ToJson<T>(T data, bool formatting=false)
        {
            var formatStyle = formatting ? Formatting.Indented : Formatting.None;
            return JsonConvert.SerializeObject(data, formatStyle);
        }
    }
}

using LitJson;

/// <summary>
/// JsonMapper.ToJson with a pretty-print switch, the shape GameStatistics_ReYun calls (LitJson has
/// it as a JsonWriter setting).
/// </summary>
public static class JsonMapperToJsonExtensions
{
    extension(JsonMapper)
    {
        /// <summary>The object as JSON; indented when prettyPrint is set, on one line otherwise.</summary>
        public static string ToJson(object obj, bool prettyPrint)
        {
            JsonWriter writer = new JsonWriter();
            writer.PrettyPrint = prettyPrint;
            JsonMapper.ToJson(obj, writer);
            return writer.ToString();
        }
    }
}

// The config model (Model/CfgClasses.cs) is read by code in the global namespace under these
// names.
global using ItemsConfig = Model.ItemsConfig;
global using SignManager = Model.SignManager;
global using SignItemInfo = Model.SignItemInfo;

using System;
using System.Reflection;
using LitJson;

/// <summary>
/// The game's whole config (Global.config), named in the global namespace: MiscReference finds it
/// with Type.GetType("GameConfig") and sets its properties from the misc table's object_json.
/// All the members are those of Model.GameConfig.
/// </summary>
public class GameConfig : Model.GameConfig
{
    public GameConfig()
    {
    }
}

/// <summary>
/// The two JsonMapper calls of MiscReference that LitJson has in another shape.
/// </summary>
public static class JsonMapperExtensions
{
    extension(JsonMapper)
    {
        /// <summary>
        /// ToObject with the type first.
        /// </summary>
        public static object ToObject(Type type, string json)
        {
            return JsonMapper.ToObject(json, type);
        }

        /// <summary>
        /// Reads json into type, skipping JSON members the type does not have instead of failing.
        /// </summary>
        public static object ToObjectIgnoreProperty(Type type, string json)
        {
            JsonReader reader = new JsonReader(json);
            reader.SkipNonMembers = true;
            MethodInfo generic = null;
            foreach (MethodInfo m in typeof(JsonMapper).GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name == "ToObject" && m.IsGenericMethodDefinition && ps.Length == 1 && ps[0].ParameterType == typeof(JsonReader))
                    generic = m;
            }
            return generic.MakeGenericMethod(type).Invoke(null, new object[] { reader });
        }
    }
}

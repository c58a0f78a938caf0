/*
 * Typed reads of a parsed JSON object's values, as the config loaders take them: numbers that may
 * be whole or not, texts, and nested objects.
 */
using System;
using System.Globalization;
using SimpleJson;

namespace Hotfix
{
    public static class JsonObjectExtensions
    {
        public static float GetFloat(this JsonObject JO, string key)
        {
            return Convert.ToSingle(JO[key], CultureInfo.InvariantCulture);
        }

        public static int GetInt(this JsonObject JO, string key)
        {
            return Convert.ToInt32(JO[key], CultureInfo.InvariantCulture);
        }

        public static string GetString(this JsonObject JO, string key)
        {
            return (string)JO[key];
        }

        public static JsonObject GetJsonObject(this JsonObject JO, string key)
        {
            return (JsonObject)JO[key];
        }
    }
}

/*
 * Small replacement for the SimpleJson library that src/SimpleJson comes from, which no registry
 * serves: JsonObject, JsonArray and SimpleJson.DeserializeObject, which parses JSON text into them.
 * Numbers come out as long when whole and as double otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJson
{
    /// <summary>
    /// A JSON object: its values by name, in the order they were written.
    /// </summary>
    public class JsonObject : Dictionary<string, object>
    {
    }

    public class JsonArray : List<object>
    {
    }

    public static class SimpleJson
    {
        /// <summary>
        /// Parses JSON text (objects, arrays, strings, numbers, true, false, null) and gives it as T.
        /// </summary>
        public static T DeserializeObject<T>(string json)
        {
            int at = 0;
            object value = ParseValue(json, ref at);
            SkipSpace(json, ref at);
            if (at != json.Length)
            {
                throw Error(json, at);
            }
            // T is only cast to in this stub, so it must be the type the text parses to
            // (JsonObject, JsonArray, string, long, double or bool); SimpleJson instead converts
            // through its serializer strategy, which can also fill other classes.
            return (T)value;
        }

        static object ParseValue(string json, ref int at)
        {
            SkipSpace(json, ref at);
            if (at >= json.Length)
            {
                throw Error(json, at);
            }
            char c = json[at];
            if (c == '{')
            {
                JsonObject obj = new JsonObject();
                at++;
                SkipSpace(json, ref at);
                if (json[at] == '}')
                {
                    at++;
                    return obj;
                }
                while (true)
                {
                    SkipSpace(json, ref at);
                    string key = ParseString(json, ref at);
                    SkipSpace(json, ref at);
                    Expect(json, ref at, ':');
                    obj[key] = ParseValue(json, ref at);
                    SkipSpace(json, ref at);
                    if (json[at] == '}')
                    {
                        at++;
                        return obj;
                    }
                    Expect(json, ref at, ',');
                }
            }
            if (c == '[')
            {
                JsonArray array = new JsonArray();
                at++;
                SkipSpace(json, ref at);
                if (json[at] == ']')
                {
                    at++;
                    return array;
                }
                while (true)
                {
                    array.Add(ParseValue(json, ref at));
                    SkipSpace(json, ref at);
                    if (json[at] == ']')
                    {
                        at++;
                        return array;
                    }
                    Expect(json, ref at, ',');
                }
            }
            if (c == '"')
            {
                return ParseString(json, ref at);
            }
            foreach (KeyValuePair<string, object> word in Words)
            {
                if (string.CompareOrdinal(json, at, word.Key, 0, word.Key.Length) == 0)
                {
                    at += word.Key.Length;
                    return word.Value;
                }
            }
            int start = at;
            while (at < json.Length && "+-0123456789.eE".IndexOf(json[at]) >= 0)
            {
                at++;
            }
            string number = json.Substring(start, at - start);
            long whole;
            double real;
            if (long.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole))
            {
                return whole;
            }
            if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
            {
                return real;
            }
            throw Error(json, start);
        }

        static readonly KeyValuePair<string, object>[] Words =
        {
            new KeyValuePair<string, object>("true", true),
            new KeyValuePair<string, object>("false", false),
            new KeyValuePair<string, object>("null", null),
        };

        static string ParseString(string json, ref int at)
        {
            Expect(json, ref at, '"');
            StringBuilder text = new StringBuilder();
            while (json[at] != '"')
            {
                char c = json[at++];
                if (c != '\\')
                {
                    text.Append(c);
                    continue;
                }
                char e = json[at++];
                switch (e)
                {
                    case 'b': text.Append('\b'); break;
                    case 'f': text.Append('\f'); break;
                    case 'n': text.Append('\n'); break;
                    case 'r': text.Append('\r'); break;
                    case 't': text.Append('\t'); break;
                    case 'u':
                        text.Append((char)int.Parse(json.Substring(at, 4), NumberStyles.HexNumber));
                        at += 4;
                        break;
                    default: text.Append(e); break;
                }
            }
            at++;
            return text.ToString();
        }

        static void SkipSpace(string json, ref int at)
        {
            while (at < json.Length && char.IsWhiteSpace(json[at]))
            {
                at++;
            }
        }

        static void Expect(string json, ref int at, char c)
        {
            if (at >= json.Length || json[at] != c)
            {
                throw Error(json, at);
            }
            at++;
        }

        static FormatException Error(string json, int at)
        {
            // Text that will not parse throws FormatException in this stub, unlike SimpleJson,
            // whose DeserializeObject throws SerializationException.
            return new FormatException("Bad JSON at character " + at);
        }
    }
}

/*
 * Stand-in for Unity's Resources: assets read from the Resources folder that the build copies
 * beside the program, by path without the file's extension, with no regard to case, as in Unity.
 * A .json or .txt file gives a TextAsset, a .wav file an AudioClip (its name and length), and a
 * .prefab file a prefab: objects kept out of the scene until Object.Instantiate builds a copy.
 * Asking for a script type gives the prefab root's script of that type.
 *
 * A .prefab file is plain text, a line each (blank lines and lines starting with '#' are skipped):
 *   UI_Main/GameBack/Score: RectTransform Text
 *     an object: its path from the root, parents before children, then its components by type name;
 *   UI_Main/GameBack/Score.Text.text = 0
 *     a value: an object's path, its component, a field or property of it, and the value, read for
 *     the field's type: a number, "x y z" for a vector, "r g b a" for a colour, a sprite's name, a
 *     text, or for an object or component field the path of an object in the prefab. A list
 *     takes its items separated by ','.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static void Reset()
        {
            loaded.Clear();
        }

        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.GetDirectoryName(path.Replace('\\', '/').TrimEnd('/')) ?? "";
            string name = Path.GetFileName(path.TrimEnd('/'));
            foreach (string file in Files(folder, false))
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
                {
                    return Pick<T>(LoadFile(file));
                }
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> assets = new List<T>();
            foreach (string file in Files(path, true))
            {
                T asset = Pick<T>(LoadFile(file));
                if (asset != null)
                {
                    assets.Add(asset);
                }
            }
            return assets.ToArray();
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll<Object>(path);
        }

        static T Pick<T>(Object asset) where T : Object
        {
            if (asset is T)
            {
                return (T)asset;
            }
            GameObject root = asset as GameObject;
            return root != null ? root.GetComponent<T>() : null;
        }

        /// <summary>
        /// The files of a folder under Resources, found whatever the case of its path.
        /// </summary>
        static List<string> Files(string folder, bool all)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string part in folder.Replace('\\', '/').Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                string next = null;
                if (Directory.Exists(dir))
                {
                    foreach (string sub in Directory.GetDirectories(dir))
                    {
                        if (string.Equals(Path.GetFileName(sub), part, StringComparison.OrdinalIgnoreCase))
                        {
                            next = sub;
                        }
                    }
                }
                if (next == null)
                {
                    return new List<string>();
                }
                dir = next;
            }
            if (!Directory.Exists(dir))
            {
                return new List<string>();
            }
            List<string> files = new List<string>(Directory.GetFiles(dir, "*", all ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
            files.Sort(StringComparer.Ordinal);
            return files;
        }

        static Object LoadFile(string file)
        {
            Object asset;
            if (loaded.TryGetValue(file, out asset))
            {
                return asset;
            }
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".json":
                case ".txt":
                    asset = new TextAsset { name = name, text = File.ReadAllText(file) };
                    break;
                case ".wav":
                    asset = new AudioClip { name = name, length = WaveLength(File.ReadAllBytes(file)) };
                    break;
                case ".prefab":
                    asset = new Prefab(File.ReadAllLines(file)).Build(name, false);
                    break;
            }
            loaded[file] = asset;
            return asset;
        }

        /// <summary>
        /// Seconds of sound in a RIFF wave file: its data chunk's size over the bytes a second.
        /// </summary>
        static float WaveLength(byte[] wave)
        {
            int bytesPerSecond = 0;
            int dataSize = 0;
            for (int at = 12; at + 8 <= wave.Length; at += 8 + BitConverter.ToInt32(wave, at + 4) + (BitConverter.ToInt32(wave, at + 4) & 1))
            {
                string id = Encoding.ASCII.GetString(wave, at, 4);
                if (id == "fmt ")
                {
                    bytesPerSecond = BitConverter.ToInt32(wave, at + 16);
                }
                else if (id == "data")
                {
                    dataSize = BitConverter.ToInt32(wave, at + 4);
                }
            }
            return bytesPerSecond > 0 ? (float)dataSize / bytesPerSecond : 0;
        }
    }

    /// <summary>
    /// The lines of a .prefab file (see Resources), built into objects on demand.
    /// </summary>
    internal class Prefab
    {
        readonly List<string> objectLines = new List<string>();
        readonly List<string> valueLines = new List<string>();

        internal Prefab(string[] lines)
        {
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                (line.Contains(" = ") ? valueLines : objectLines).Add(line);
            }
        }

        /// <summary>
        /// Builds the objects anew, the root named rootName; in the scene, or kept out of it as the
        /// prefab asset itself.
        /// </summary>
        internal GameObject Build(string rootName, bool inScene)
        {
            Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
            GameObject root = null;
            foreach (string line in objectLines)
            {
                int colon = line.IndexOf(':');
                string path = line.Substring(0, colon).Trim();
                int slash = path.LastIndexOf('/');
                GameObject go = new GameObject(slash < 0 ? rootName : path.Substring(slash + 1), inScene);
                if (slash < 0)
                {
                    root = go;
                }
                foreach (string typeName in line.Substring(colon + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    go.AddComponent(ComponentType(typeName));
                }
                if (slash >= 0)
                {
                    go.transform.parent = objects[path.Substring(0, slash)].transform;
                }
                objects[path] = go;
            }
            foreach (string line in valueLines)
            {
                int eq = line.IndexOf(" = ");
                string target = line.Substring(0, eq);
                string value = line.Substring(eq + 3).Trim();
                int memberDot = target.LastIndexOf('.');
                int typeDot = target.LastIndexOf('.', memberDot - 1);
                GameObject go = objects[target.Substring(0, typeDot)];
                Component component = go.GetComponent(ComponentType(target.Substring(typeDot + 1, memberDot - typeDot - 1)));
                SetMember(component, target.Substring(memberDot + 1), value, objects);
            }
            if (!inScene)
            {
                root.prefab = this;
            }
            return root;
        }

        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        /// <summary>
        /// The component type of that name, the engine's or a script's.
        /// </summary>
        static Type ComponentType(string name)
        {
            Type found;
            if (componentTypes.TryGetValue(name, out found))
            {
                return found;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || assembly.FullName.StartsWith("System") || assembly.FullName.StartsWith("Microsoft"))
                {
                    continue;
                }
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == name && typeof(Component).IsAssignableFrom(type))
                    {
                        componentTypes[name] = type;
                        return type;
                    }
                }
            }
            throw new InvalidDataException("No component type " + name);
        }

        static void SetMember(Component component, string member, string value, Dictionary<string, GameObject> objects)
        {
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo field = type.GetField(member, flags);
                if (field != null)
                {
                    field.SetValue(component, Parse(field.FieldType, value, objects));
                    return;
                }
                PropertyInfo property = type.GetProperty(member, flags);
                if (property != null)
                {
                    property.SetValue(component, Parse(property.PropertyType, value, objects));
                    return;
                }
            }
            throw new InvalidDataException("No member " + member + " on " + component.GetType().Name);
        }

        static object Parse(Type type, string value, Dictionary<string, GameObject> objects)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (string item in value.Split(','))
                {
                    list.Add(Parse(type.GetGenericArguments()[0], item.Trim(), objects));
                }
                return list;
            }
            if (type == typeof(string))
            {
                return value;
            }
            if (type == typeof(Sprite))
            {
                return new Sprite(value);
            }
            if (type == typeof(GameObject))
            {
                return objects[value];
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return objects[value].GetComponent(type);
            }
            string[] n = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Func<int, float> f = i => i < n.Length ? float.Parse(n[i], CultureInfo.InvariantCulture) : 0f;
            if (type == typeof(Vector3))
            {
                return new Vector3(f(0), f(1), f(2));
            }
            if (type == typeof(Vector2))
            {
                return new Vector2(f(0), f(1));
            }
            if (type == typeof(Color))
            {
                return new Color(f(0), f(1), f(2), n.Length > 3 ? f(3) : 1f);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}

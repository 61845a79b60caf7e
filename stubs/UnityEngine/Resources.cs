// Stand-in for UnityEngine.Resources and ScriptableObject: an asset is the JSON file
// Resources/<name>.json beside the program, read into a new object field by field at its first
// load; later loads give the same object. Sprites and other art are not in the files and stay null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Empty here, whereas Unity's ScriptableObject also has a static CreateInstance for making one
    /// in code.
    /// </summary>
    public class ScriptableObject : Object
    {
    }

    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (loaded.TryGetValue((path, typeof(T)), out Object cached))
            {
                return (T)cached;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = Path.GetFileName(path);
            using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file)))
            {
                Fill(asset, document.RootElement);
            }
            loaded[(path, typeof(T))] = asset;
            return asset;
        }

        private static void Fill(object target, JsonElement json)
        {
            EngineHost.Prepare(target);
            foreach (FieldInfo field in EngineHost.SerializedFields(target.GetType()))
            {
                if (json.TryGetProperty(field.Name, out JsonElement value))
                {
                    field.SetValue(target, Read(value, field.FieldType));
                }
            }
        }

        private static object Read(JsonElement json, Type type)
        {
            if (type == typeof(string))
            {
                return json.GetString();
            }
            if (type == typeof(bool))
            {
                return json.GetBoolean();
            }
            if (type.IsEnum)
            {
                return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt32());
            }
            if (type.IsPrimitive)
            {
                return Convert.ChangeType(json.GetDouble(), type, CultureInfo.InvariantCulture);
            }
            if (type == typeof(Color))
            {
                return Color.FromHex(json.GetString());
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return null;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = type.IsArray ? Array.CreateInstance(element, json.GetArrayLength()) : (IList)Activator.CreateInstance(type);
                int i = 0;
                foreach (JsonElement item in json.EnumerateArray())
                {
                    if (type.IsArray)
                    {
                        list[i++] = Read(item, element);
                    }
                    else
                    {
                        list.Add(Read(item, element));
                    }
                }
                return list;
            }
            object value = Activator.CreateInstance(type, true);
            Fill(value, json);
            return value;
        }
    }
}

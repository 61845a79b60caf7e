// Stand-in for the SimpleJSON library: a tree of JSON nodes, parsed and written by
// System.Text.Json. A key that is not there reads as null.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return JSONNode.From(document.RootElement);
            }
        }
    }

    public abstract class JSONNode
    {
        public virtual JSONNode this[int index] => null;

        public virtual JSONNode this[string key]
        {
            get => null;
            set { }
        }

        public virtual string Value => "";

        public virtual int Count => 0;

        public static implicit operator JSONNode(string value) => value == null ? (JSONNode)new JSONNull() : new JSONString(value);

        public static implicit operator JSONNode(int value) => new JSONNumber(value.ToString(CultureInfo.InvariantCulture));

        public static implicit operator JSONNode(long value) => new JSONNumber(value.ToString(CultureInfo.InvariantCulture));

        public static implicit operator JSONNode(double value) => new JSONNumber(value.ToString("R", CultureInfo.InvariantCulture));

        public static implicit operator JSONNode(bool value) => new JSONBool(value);

        internal abstract void Write(Utf8JsonWriter writer);

        public override string ToString()
        {
            MemoryStream stream = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
            {
                Write(writer);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        internal static JSONNode From(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONObject obj = new JSONObject();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        obj[property.Name] = From(property.Value);
                    }
                    return obj;
                case JsonValueKind.Array:
                    JSONArray array = new JSONArray();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        array.Add(From(item));
                    }
                    return array;
                case JsonValueKind.String:
                    return new JSONString(element.GetString());
                case JsonValueKind.Number:
                    return new JSONNumber(element.GetRawText());
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return new JSONBool(element.GetBoolean());
                default:
                    return new JSONNull();
            }
        }
    }

    public class JSONObject : JSONNode
    {
        private readonly Dictionary<string, JSONNode> members = new Dictionary<string, JSONNode>();

        public override JSONNode this[string key]
        {
            // A missing key gives null here, so reading .Value on it throws; SimpleJSON gives a
            // placeholder node that compares equal to null yet reads as an empty string.
            get => members.TryGetValue(key, out JSONNode node) ? node : null;
            set => members[key] = value ?? new JSONNull();
        }

        public override int Count => members.Count;

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteStartObject();
            foreach (KeyValuePair<string, JSONNode> member in members)
            {
                writer.WritePropertyName(member.Key);
                member.Value.Write(writer);
            }
            writer.WriteEndObject();
        }
    }

    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> items = new List<JSONNode>();

        /// <summary>
        /// An index out of range gives null here; SimpleJSON again gives a placeholder node whose
        /// Value is an empty string.
        /// </summary>
        public override JSONNode this[int index] => index >= 0 && index < items.Count ? items[index] : null;

        public override int Count => items.Count;

        public void Add(JSONNode item)
        {
            items.Add(item ?? new JSONNull());
        }

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteStartArray();
            items.ForEach(item => item.Write(writer));
            writer.WriteEndArray();
        }
    }

    public class JSONString : JSONNode
    {
        private readonly string value;

        public JSONString(string value)
        {
            this.value = value;
        }

        public override string Value => value;

        internal override void Write(Utf8JsonWriter writer) => writer.WriteStringValue(value);
    }

    /// <summary>Keeps the number's text, so long values keep every digit.</summary>
    public class JSONNumber : JSONNode
    {
        private readonly string text;

        public JSONNumber(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Gives the number as written, so 1.0 stays "1.0"; SimpleJSON keeps a double and gives
        /// "1".
        /// </summary>
        public override string Value => text;

        internal override void Write(Utf8JsonWriter writer) => writer.WriteRawValue(text);
    }

    public class JSONBool : JSONNode
    {
        private readonly bool value;

        public JSONBool(bool value)
        {
            this.value = value;
        }

        public override string Value => value ? "true" : "false";

        internal override void Write(Utf8JsonWriter writer) => writer.WriteBooleanValue(value);
    }

    public class JSONNull : JSONNode
    {
        public override string Value => "null";

        internal override void Write(Utf8JsonWriter writer) => writer.WriteNullValue();
    }
}

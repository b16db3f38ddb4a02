/*
 * Holds JSON as a tree of nodes whose kind is fixed at first use. A null node becomes an object or
 * an array through the indexers, and value nodes come from the implicit conversions or from
 * reading. ReadFromFile builds the tree from Newtonsoft tokens, and WriteToFile writes it back
 * indented, with object keys in insertion order. From and To<T> hand a node to an
 * IJsonSerializable, which fills or reads it through the indexers and casts.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Pelvenex
{
    /// <summary>
    /// A live JSON tree. Reading an absent key or index adds a null node there and returns it, so
    /// whatever is later set on that node shows in the tree it came from. A null node becomes an
    /// object when it is indexed by key and an array when it is indexed by number.
    /// </summary>
    public class Json
    {
        enum Kind { Null, Value, Object, Array }

        Kind kind = Kind.Null;
        object value;
        /// <summary>
        /// keys keeps insertion order for writing and GetKeys, while members gives lookup; a key is
        /// in both or in neither.
        /// </summary>
        readonly List<string> keys = new List<string>();
        readonly Dictionary<string, Json> members = new Dictionary<string, Json>();
        readonly List<Json> items = new List<Json>();

        public bool IsObject => kind == Kind.Object;
        public bool IsNull => kind == Kind.Null;

        /// <summary>
        /// A null or value node has no items, so its Count is 0.
        /// </summary>
        public int Count => kind == Kind.Object ? keys.Count : items.Count;

        public List<string> GetKeys()
        {
            return new List<string>(keys);
        }

        public Json this[string key]
        {
            get
            {
                Become(Kind.Object);
                // The absent key goes in through the setter, so it joins keys as well as members.
                if (!members.TryGetValue(key, out var node))
                    this[key] = node = new Json();
                return node;
            }
            set
            {
                Become(Kind.Object);
                // Setting an existing key replaces its node but keeps its place in the order; null
                // is stored as a null node.
                if (!members.ContainsKey(key))
                    keys.Add(key);
                members[key] = value ?? new Json();
            }
        }

        public Json this[int index]
        {
            get
            {
                Become(Kind.Array);
                // Pads with null nodes up to index: node[3] on an empty array makes four items and
                // returns the last one. A negative index skips the loop and throws from the list.
                while (items.Count <= index)
                    items.Add(new Json());
                return items[index];
            }
            set
            {
                // The read pads the list and fixes the kind as array before the slot is replaced.
                _ = this[index];
                items[index] = value ?? new Json();
            }
        }

        void Become(Kind k)
        {
            if (kind == k) return;
            // A value node, an object indexed by number or an array indexed by key throws
            // InvalidOperationException here.
            if (kind != Kind.Null)
                throw new InvalidOperationException("Json node is " + kind + ", not " + k);
            kind = k;
        }

        public void From(IJsonSerializable obj)
        {
            obj.Write(this);
        }

        public T To<T>() where T : IJsonSerializable, new()
        {
            var t = new T();
            t.Read(this);
            return t;
        }

        static Json Of(object v)
        {
            return new Json { kind = Kind.Value, value = v };
        }

        public static implicit operator Json(string v) { return v == null ? new Json() : Of(v); }
        public static implicit operator Json(bool v) { return Of(v); }
        /// <summary>
        /// Stored as long, the type JValue holds for integers that ReadFromFile reads.
        /// </summary>
        public static implicit operator Json(int v) { return Of((long)v); }
        public static implicit operator Json(float v) { return Of(v); }
        public static implicit operator Json(double v) { return Of(v); }

        public static implicit operator string(Json j)
        {
            return j?.value == null ? null : Convert.ToString(j.value, CultureInfo.InvariantCulture);
        }

        public static implicit operator double(Json j) { return Convert.ToDouble(j.value, CultureInfo.InvariantCulture); }
        public static explicit operator float(Json j) { return Convert.ToSingle(j.value, CultureInfo.InvariantCulture); }
        public static explicit operator int(Json j) { return Convert.ToInt32(j.value, CultureInfo.InvariantCulture); }
        public static explicit operator bool(Json j) { return Convert.ToBoolean(j.value, CultureInfo.InvariantCulture); }

        public static Json ReadFromFile(string path)
        {
            // DateParseHandling.None keeps date-like strings as strings instead of DateTime
            // values.
            using (var reader = new JsonTextReader(new StreamReader(path)) { DateParseHandling = DateParseHandling.None })
                return FromToken(JToken.ReadFrom(reader));
        }

        public static void WriteToFile(string path, Json json)
        {
            using (var writer = new JsonTextWriter(new StreamWriter(path)) { Formatting = Formatting.Indented })
                json.WriteTo(writer);
        }

        static Json FromToken(JToken t)
        {
            var j = new Json();
            if (t is JObject o)
            {
                // kind is set directly, so an empty JSON object or array keeps its kind rather
                // than staying null.
                j.kind = Kind.Object;
                foreach (var p in o.Properties())
                    j[p.Name] = FromToken(p.Value);
            }
            else if (t is JArray a)
            {
                j.kind = Kind.Array;
                foreach (var item in a)
                    j.items.Add(FromToken(item));
            }
            else if (t.Type != JTokenType.Null)
            {
                j.kind = Kind.Value;
                // A JSON null skips this branch and leaves the node of kind Null with no value.
                j.value = ((JValue)t).Value;
            }
            return j;
        }

        void WriteTo(JsonWriter w)
        {
            switch (kind)
            {
                case Kind.Object:
                    w.WriteStartObject();
                    foreach (var k in keys)
                    {
                        w.WritePropertyName(k);
                        members[k].WriteTo(w);
                    }
                    w.WriteEndObject();
                    break;
                case Kind.Array:
                    w.WriteStartArray();
                    foreach (var item in items)
                        item.WriteTo(w);
                    w.WriteEndArray();
                    break;
                case Kind.Value:
                    w.WriteValue(value);
                    break;
                default:
                    w.WriteNull();
                    break;
            }
        }
    }
}

// Stand-in for uFrame's serialization and designer attributes, as src calls them: written for
// this project. The attributes only mark members; the stream keeps values by name in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace uFrame.Serialization
{
    public interface ISerializerStream
    {
        bool DeepSerialize { get; set; }
        void SerializeInt(string name, int value);
        void SerializeBool(string name, bool value);
        void SerializeFloat(string name, float value);
        void SerializeString(string name, string value);
        void SerializeObject(string name, object value);
        void SerializeArray<T>(string name, IEnumerable<T> items);
        int DeserializeInt(string name);
        bool DeserializeBool(string name);
        float DeserializeFloat(string name);
        string DeserializeString(string name);
        T DeserializeObject<T>(string name);
        IEnumerable<T> DeserializeObjectArray<T>(string name);
    }

    /// <summary>Keeps each value under its name.</summary>
    public class MemoryStream : ISerializerStream
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public bool DeepSerialize { get; set; }
        public void SerializeInt(string name, int value) { values[name] = value; }
        public void SerializeBool(string name, bool value) { values[name] = value; }
        public void SerializeFloat(string name, float value) { values[name] = value; }
        public void SerializeString(string name, string value) { values[name] = value; }
        public void SerializeObject(string name, object value) { values[name] = value; }
        public void SerializeArray<T>(string name, IEnumerable<T> items) { values[name] = items.ToList(); }
        T Get<T>(string name) { object v; return values.TryGetValue(name, out v) && v is T ? (T)v : default(T); }
        public int DeserializeInt(string name) { return Get<int>(name); }
        public bool DeserializeBool(string name) { return Get<bool>(name); }
        public float DeserializeFloat(string name) { return Get<float>(name); }
        public string DeserializeString(string name) { return Get<string>(name); }
        public T DeserializeObject<T>(string name) { return Get<T>(name); }
        public IEnumerable<T> DeserializeObjectArray<T>(string name) { return Get<List<T>>(name) ?? new List<T>(); }
    }
}

// uFrame's generated views name these without any import.
[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class UFGroup : Attribute { public string Name; public UFGroup(string name) { Name = name; } }

[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class UFToggleGroup : Attribute { public string Name; public UFToggleGroup(string name) { Name = name; } }

namespace uFrame.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class uFrameCommand : Attribute { }
}

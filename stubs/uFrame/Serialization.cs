// Stand-in for uFrame 1.6's serialization: the global ISerializerStream that view models Read and
// Write through, and uFrame.Serialization.JsonStream, a JSON stream over System.Text.Json.
// Written from the game's callers and DESIGN.md 3.5.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public interface ISerializerStream
{
    /// <summary>Whether nested view models and their collections are written and read too.</summary>
    bool DeepSerialize { get; }

    void SerializeInt(string name, int value);
    int DeserializeInt(string name);
    void SerializeBool(string name, bool value);
    bool DeserializeBool(string name);
    void SerializeObject(string name, object value);
    T DeserializeObject<T>(string name);
    void SerializeArray<T>(string name, IEnumerable<T> items);
    IEnumerable<T> DeserializeObjectArray<T>(string name);
}

namespace uFrame.Serialization
{
    /// <summary>
    /// Write with new JsonStream() then ToJson(); read with new JsonStream(json). A nested view
    /// model is a JSON object of its own Write (plus its type and Identifier); on reading it is made
    /// by its registered controller's CreateEmpty (in Container, else the kernel's), else by its
    /// constructor, then Read. Other values go through System.Text.Json. Missing names read as
    /// default values.
    /// </summary>
    public class JsonStream : ISerializerStream
    {
        private const string TypeKey = "$type";
        private const string IdentifierKey = "$id";
        private readonly JsonObject _json;

        public JsonStream()
        {
            _json = new JsonObject();
        }

        public JsonStream(string json)
        {
            _json = JsonNode.Parse(json) as JsonObject ?? new JsonObject();
        }

        private JsonStream(JsonObject json, JsonStream parent)
        {
            _json = json;
            DeepSerialize = parent.DeepSerialize;
            Container = parent.Container;
        }

        public bool DeepSerialize { get; set; }

        /// <summary>Where nested view models' controllers are looked up; the kernel's when null.</summary>
        public UFrameContainer Container { get; set; }

        public string ToJson()
        {
            return _json.ToJsonString();
        }

        public void SerializeInt(string name, int value) { _json[name] = value; }

        public int DeserializeInt(string name)
        {
            return _json[name] is JsonValue value ? value.GetValue<int>() : 0;
        }

        public void SerializeBool(string name, bool value) { _json[name] = value; }

        public bool DeserializeBool(string name)
        {
            return _json[name] is JsonValue value && value.GetValue<bool>();
        }

        public void SerializeObject(string name, object value)
        {
            _json[name] = ToNode(value);
        }

        public T DeserializeObject<T>(string name)
        {
            return FromNode<T>(_json[name]);
        }

        public void SerializeArray<T>(string name, IEnumerable<T> items)
        {
            if (items == null) { _json[name] = null; return; }
            var array = new JsonArray();
            foreach (var item in items) array.Add(ToNode(item));
            _json[name] = array;
        }

        public IEnumerable<T> DeserializeObjectArray<T>(string name)
        {
            if (!(_json[name] is JsonArray array)) return new List<T>();
            return array.Select(FromNode<T>).ToList();
        }

        private JsonNode ToNode(object value)
        {
            if (value == null) return null;
            if (value is ViewModel viewModel)
            {
                var nested = new JsonStream(new JsonObject(), this);
                nested._json[TypeKey] = viewModel.GetType().AssemblyQualifiedName;
                nested._json[IdentifierKey] = viewModel.Identifier;
                viewModel.Write(nested);
                return nested._json;
            }
            return JsonSerializer.SerializeToNode(value, value.GetType());
        }

        private T FromNode<T>(JsonNode node)
        {
            if (node == null) return default;
            if (typeof(ViewModel).IsAssignableFrom(typeof(T)) && node is JsonObject json)
            {
                var type = typeof(T);
                var stored = json[TypeKey] is JsonValue typeName ? Type.GetType(typeName.GetValue<string>(), false) : null;
                if (stored != null && type.IsAssignableFrom(stored) && !stored.IsAbstract) type = stored;
                var viewModel = ContainerExtensions.CreateEmptyViewModel(Container ?? uFrameKernel.Container, type);
                if (json[IdentifierKey] is JsonValue identifier) viewModel.Identifier = identifier.GetValue<string>();
                viewModel.Read(new JsonStream(json, this));
                return (T)(object)viewModel;
            }
            return node.Deserialize<T>();
        }
    }
}

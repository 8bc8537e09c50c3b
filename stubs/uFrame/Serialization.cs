// Stand-in for uFrame 1.6's serialization: the global ISerializerStream that view models Read and
// Write through, and uFrame.Serialization.JsonStream, a JSON stream over System.Text.Json.
// Written from the game's callers.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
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
    /// model is a JSON object of its own Write; on reading it is made by its registered
    /// controller's Create with a new identifier, else by its constructor, then Read.
    /// </summary>
    public class JsonStream : ISerializerStream
    {
        private readonly JsonObject _json;

        public JsonStream()
        {
            _json = new JsonObject();
        }

        public JsonStream(string json)
        {
            _json = JsonNode.Parse(json).AsObject();
        }

        private JsonStream(JsonObject json, JsonStream parent)
        {
            _json = json;
            DeepSerialize = parent.DeepSerialize;
        }

        public bool DeepSerialize { get; set; }

        public string ToJson()
        {
            return _json.ToJsonString();
        }

        public void SerializeInt(string name, int value) { _json[name] = value; }

        public int DeserializeInt(string name)
        {
            return _json[name].GetValue<int>();
        }

        public void SerializeBool(string name, bool value) { _json[name] = value; }

        public bool DeserializeBool(string name)
        {
            return _json[name].GetValue<bool>();
        }

        public void SerializeObject(string name, object value)
        {
            _json[name] = ToNode((ViewModel)value);
        }

        public T DeserializeObject<T>(string name)
        {
            return FromNode<T>(_json[name]);
        }

        public void SerializeArray<T>(string name, IEnumerable<T> items)
        {
            var array = new JsonArray();
            foreach (var item in items) array.Add(ToNode((ViewModel)(object)item));
            _json[name] = array;
        }

        public IEnumerable<T> DeserializeObjectArray<T>(string name)
        {
            return _json[name].AsArray().Select(FromNode<T>).ToList();
        }

        private JsonNode ToNode(ViewModel viewModel)
        {
            if (viewModel == null) return null;
            var nested = new JsonStream(new JsonObject(), this);
            viewModel.Write(nested);
            return nested._json;
        }

        private T FromNode<T>(JsonNode node)
        {
            if (node == null) return default;
            var viewModel = ContainerExtensions.CreateViewModel(uFrameKernel.Container, typeof(T), null);
            viewModel.Read(new JsonStream(node.AsObject(), this));
            return (T)(object)viewModel;
        }
    }
}

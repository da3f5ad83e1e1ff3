/*
 * Provides an in-memory save format for tests: MemorySaveWriter builds a JSON tree from the save
 * calls, and MemorySaveReader walks that tree back with matching calls. Both keep a stack of open
 * containers. Values in objects go by name and values in arrays go by position. So a reader calls
 * Name or TryName before each value in an object, and reads array elements in the order they were
 * written.
 */
using System.Text.Json.Nodes;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.Tests;

// A save kept as a JSON tree: what the writer builds, the reader walks.
internal sealed class MemorySaveWriter : ISaveWriter, ISaveWriteContext
{
    /// <summary>
    /// These are the containers being filled; the top one receives the next value.
    /// </summary>
    private readonly Stack<JsonNode> _open = new();
    /// <summary>
    /// The pending property name, which the next value added to an object consumes.
    /// </summary>
    private string? _name;

    public JsonNode? Root { get; private set; }

    private void Add(JsonNode? node)
    {
        // With nothing open, the value becomes Root. In an object it needs a pending name and
        // clears it, so a second value without Name throws. In an array it is appended.
        if (_open.Count == 0) Root = node;
        else if (_open.Peek() is JsonObject obj) { obj[_name ?? throw new InvalidOperationException("value without a name")] = node; _name = null; }
        else ((JsonArray)_open.Peek()).Add(node);
    }

    /// <summary>
    /// The object is attached to its parent before it is pushed, so the values that follow nest
    /// inside it.
    /// </summary>
    public void BeginObject() { var obj = new JsonObject(); Add(obj); _open.Push(obj); }
    public void EndObject() => _open.Pop();
    /// <summary>
    /// The count goes unused, since the array grows with each Add.
    /// </summary>
    public void BeginArray(int count) { var array = new JsonArray(); Add(array); _open.Push(array); }
    public void EndArray() => _open.Pop();
    public void Name(string name) => _name = name;
    public void Write(bool value) => Add(JsonValue.Create(value));
    public void Write(byte value) => Add(JsonValue.Create(value));
    public void Write(ushort value) => Add(JsonValue.Create(value));
    public void Write(int value) => Add(JsonValue.Create(value));
    public void Write(uint value) => Add(JsonValue.Create(value));
    public void Write(float value) => Add(JsonValue.Create(value));
    public void Write(double value) => Add(JsonValue.Create(value));
    public void Write(string value) => Add(JsonValue.Create(value));
}

internal sealed class MemorySaveReader(JsonNode root) : ISaveReader, ISaveLoadContext
{
    /// <summary>
    /// Each open container is paired with the index of its next array element; objects keep 0.
    /// </summary>
    private readonly Stack<(JsonNode Node, int Index)> _open = new();
    /// <summary>
    /// Holds the value picked by the last TryName, or the root before any read.
    /// </summary>
    private JsonNode? _next = root;

    private JsonNode Take()
    {
        // Inside an array, the next element is taken by position and the index advanced. The stack
        // holds tuples, so the entry is popped and pushed back with the new index.
        if (_open.Count > 0 && _open.Peek().Node is JsonArray array)
        {
            var (node, index) = _open.Pop();
            _open.Push((node, index + 1));
            return array[index]!;
        }
        // Otherwise the named value, or the root, is used once and cleared, so reading twice after
        // one Name throws.
        var next = _next ?? throw new InvalidOperationException("no value to read");
        _next = null;
        return next;
    }

    private T Value<T>() => Take().GetValue<T>();

    public void BeginObject() => _open.Push((Take().AsObject(), 0));
    public void EndObject() => _open.Pop();
    public void BeginArray() => _open.Push((Take().AsArray(), 0));
    public void EndArray() => _open.Pop();
    /// <summary>
    /// Valid only while an array is on top of the stack.
    /// </summary>
    public bool HasMoreElements() => _open.Peek().Index < _open.Peek().Node.AsArray().Count;
    /// <summary>
    /// A name that is not found leaves _next null, so the read that follows throws.
    /// </summary>
    public bool TryName(string name) => _open.Peek().Node.AsObject().TryGetPropertyValue(name, out _next);
    public void Name(string name) { if (!TryName(name)) throw new InvalidOperationException($"no {name} in the save"); }
    public bool ReadBool() => Value<bool>();
    public byte ReadByte() => Value<byte>();
    public ushort ReadUShort() => Value<ushort>();
    public int ReadInt() => Value<int>();
    public uint ReadUInt() => Value<uint>();
    public float ReadFloat() => Value<float>();
    public double ReadDouble() => Value<double>();
    public string ReadString() => Value<string>();
}

using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Api.Saves;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>
/// Wire-level identity for an arbitrary form. Combines the <see cref="FormId"/> with the ECS
/// entity's <see cref="NetworkId"/> when the form is an entity.
/// </summary>
public struct NetworkFormId : INetSerializable, ISaveSerializable, IEquatable<NetworkFormId>
{
    /// <summary>
    /// The local form identity.
    /// </summary>
    public FormId FormId;

    /// <summary>
    /// Network identity of the form's entity, if any.
    /// </summary>
    internal NetworkId FormEntityNetId;

    public static implicit operator NetworkFormId(FormId formId) => new() { FormId = formId };

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(FormId);
        writer.Put(FormEntityNetId);
    }

    public void Deserialize(NetDataReader reader)
    {
        FormId = reader.Get<FormId>();
        FormEntityNetId = reader.Get<NetworkId>();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly void WriteSave(ISaveWriter writer, ISaveWriteContext context)
        => FormId.WriteSave(writer, context);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
        => FormId.ReadSave(reader, context);

    public bool Equals(NetworkFormId other) => FormId == other.FormId && FormEntityNetId == other.FormEntityNetId;

    public override bool Equals(object? obj) => obj is NetworkFormId c && Equals(c);

    public override int GetHashCode() => HashCode.Combine(FormId, FormEntityNetId);

    public static bool operator ==(NetworkFormId left, NetworkFormId right) => left.Equals(right);

    public static bool operator !=(NetworkFormId left, NetworkFormId right) => !left.Equals(right);

    public override string ToString() => FormEntityNetId != default
        ? $"NetworkFormId[{FormEntityNetId}]"
        : $"NetworkFormId[{FormId.Value:X8}]";
}

/*
 * Holds a networked claim pairing a reference id with a player, written as the id followed by the
 * player's own serialized data.
 */
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Idents;
using BraviLor.Api.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[DeriveINetworkedComponent(SerializableMode.Delta)]
public partial struct LockpickClaimComponent : INetworkedComponent
{
    public partial uint RefId { get; set; }

    public partial PlayerId Picker { get; set; }

    public void Serialize(NetDataWriter writer)
    {
        // Write order must match Deserialize, which reads RefId first and then Picker.
        writer.Put(RefId);
        Picker.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        RefId = reader.GetUInt();
        // The player is read into a local and then stored through the Picker setter.
        PlayerId picker = default;
        picker.Deserialize(reader);
        Picker = picker;
    }
}

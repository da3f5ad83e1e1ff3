using BraviLor.Api.Multiplayer.ECS.Values;
using LiteNetLib.Utils;

namespace OblivionMpCSharpMod.DTO;

/// <summary>A melee hit as it travels to the other players: who hit whom, how, and which swing of the attacker.</summary>
internal struct MeleeHitData : INetSerializable
{
    public NetworkId AttackerNetId;
    public NetworkId StruckNetId;
    public bool IsPowerAttack;
    public float CritDamageMultiplier;
    public uint ActionIndex;

    public void Serialize(NetDataWriter writer)
    {
        AttackerNetId.Serialize(writer);
        StruckNetId.Serialize(writer);
        writer.Put(IsPowerAttack);
        writer.Put(CritDamageMultiplier);
        writer.Put(ActionIndex);
    }

    public void Deserialize(NetDataReader reader)
    {
        AttackerNetId.Deserialize(reader);
        StruckNetId.Deserialize(reader);
        IsPowerAttack = reader.GetBool();
        CritDamageMultiplier = reader.GetFloat();
        ActionIndex = reader.GetUInt();
    }
}

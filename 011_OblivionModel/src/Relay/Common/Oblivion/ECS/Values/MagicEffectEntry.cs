using LiteNetLib.Utils;
using BraviLor.Api.Generators;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>
/// Per-effect projection of a spell's effect produced by the host.
/// </summary>
[DeriveSaveSerializable]
public partial struct MagicEffectEntry : INetSerializable, ISaveSerializable
{
    /// <summary>Effect code.</summary>
    public uint EffectCode;

    /// <summary>Magnitude.</summary>
    public uint Magnitude;

    /// <summary>Area of effect.</summary>
    public uint Area;

    /// <summary>Duration.</summary>
    public uint Duration;

    /// <summary>Targeting range enum.</summary>
    public MagicEffectRange Range;

    /// <summary>Actor-value index or other effect-specific parameter.</summary>
    public uint ActorValueOrOther;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(EffectCode);
        writer.Put(Magnitude);
        writer.Put(Area);
        writer.Put(Duration);
        writer.Put((int)Range);
        writer.Put(ActorValueOrOther);
    }

    public void Deserialize(NetDataReader reader)
    {
        EffectCode = reader.GetUInt();
        Magnitude = reader.GetUInt();
        Area = reader.GetUInt();
        Duration = reader.GetUInt();
        Range = (MagicEffectRange)reader.GetInt();
        ActorValueOrOther = reader.GetUInt();
    }
}

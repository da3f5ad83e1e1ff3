/*
 * Carries an area's game hour, days passed and time scale. It writes and reads them on a
 * LiteNetLib stream as the AreaId followed by three floats.
 */
using System.ComponentModel;
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Interop.Registry;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;

namespace OblivionMpCSharpMod.GameEvents;

/// <summary>Game clock state for an area; propagates to ECS only.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[InteropType]
[DeriveINetSerializable(SerializableMode.Both)]
public partial struct TimeChangeEvent(
    AreaId areaId,
    float gameHour,
    float gameDaysPassed,
    float timeScale
) : IAlwaysPropagatesToEcsOnly
{
    public AreaId AreaId = areaId;
    public float GameHour = gameHour;
    public float GameDaysPassed = gameDaysPassed;
    public float TimeScale = timeScale;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static int Id;

    public void Serialize(NetDataWriter writer)
    {
        AreaId.Serialize(writer);
        writer.Put(GameHour);
        writer.Put(GameDaysPassed);
        writer.Put(TimeScale);
    }

    /// <summary>
    /// Reads must come in the same order that Serialize writes; swapping two reads would put, for
    /// example, the days-passed value into GameHour. Each field of this instance is overwritten in
    /// place.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        AreaId.Deserialize(reader);
        GameHour = reader.GetFloat();
        GameDaysPassed = reader.GetFloat();
        TimeScale = reader.GetFloat();
    }

    int IInteropType.GetClassId() => Id;
}

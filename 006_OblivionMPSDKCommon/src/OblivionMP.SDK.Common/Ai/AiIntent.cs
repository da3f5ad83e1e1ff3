using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Ai;

/// <summary>
/// Entity-handle helpers for <see cref="AiIntentEntry"/>. The target is taken from the entity's
/// network id (<c>handle.Component&lt;MetadataComponent&gt;().NetId</c>), so no FormId is resolved.
/// </summary>
public static class AiIntentEntryExtensions
{
    /// <summary>Aim this intent at the given entity by its network id (no FormId resolution).</summary>
    public static void Target(this ref AiIntentEntry intent, EntityHandle target)
    {
        intent.TargetEntity = target.GetComponent<BraviLor.Api.Multiplayer.ECS.Components.MetadataComponent>().NetId;
    }

    /// <summary>Aim this intent's location at the given entity by its network id.</summary>
    public static void LocateAt(this ref AiIntentEntry intent, EntityHandle location)
    {
        intent.LocationEntity = location.GetComponent<BraviLor.Api.Multiplayer.ECS.Components.MetadataComponent>().NetId;
    }
}

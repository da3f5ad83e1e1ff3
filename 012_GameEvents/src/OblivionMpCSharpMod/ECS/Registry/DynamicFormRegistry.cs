using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using Friflo.Engine.ECS;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Values;

namespace OblivionMpCSharpMod.ECS.Registry;

internal enum DynamicFormLookupResult
{
    /// <summary>The form exists in this game.</summary>
    Materialized,

    /// <summary>The form's entity is here, but this game has not made the form yet.</summary>
    Materializing,

    /// <summary>No entity of the form is here.</summary>
    FormEntityNotFound,
}

/// <summary>
/// Translates form ids between this game and the network. A form of the game's data files has the same id
/// everywhere; a dynamic form (made at runtime, id 0xFF......) travels as the network id of its form entity, and each
/// game makes its own copy of it (<see cref="LocalDynamicFormComponent"/>).
/// </summary>
internal sealed class DynamicFormRegistry(INetworkedEntityManager entities, EntityStore store)
{
    public DynamicFormLookupResult TryGetLocalFormId(NetworkFormId networkFormId, out uint formId)
    {
        formId = 0;
        if (networkFormId.FormEntityNetId == default)
        {
            formId = networkFormId.FormId.Value;
            return DynamicFormLookupResult.Materialized;
        }

        if (!entities.TryGetEntityByNetworkId(networkFormId.FormEntityNetId, out var entity))
            return DynamicFormLookupResult.FormEntityNotFound;

        if (!entity.Value.TryGetComponent(out LocalDynamicFormComponent local) || local.FormId == 0)
            return DynamicFormLookupResult.Materializing;

        formId = local.FormId;
        return DynamicFormLookupResult.Materialized;
    }

    /// <summary>The network id of a form of this game; false for a dynamic form that has no form entity.</summary>
    public bool TryGetFormNetId(uint localFormId, out NetworkFormId networkFormId)
    {
        networkFormId = new FormId(localFormId);
        if (!DynamicFormId.IsDynamic(localFormId))
            return true;

        foreach (var entity in store.Query<BraviLor.Api.Multiplayer.ECS.Components.MetadataComponent, LocalDynamicFormComponent>().Entities)
        {
            if (entity.GetComponent<LocalDynamicFormComponent>().FormId == localFormId)
            {
                networkFormId = new NetworkFormId { FormId = new FormId(localFormId), FormEntityNetId = entity.GetComponent<BraviLor.Api.Multiplayer.ECS.Components.MetadataComponent>().NetId };
                return true;
            }
        }

        return false;
    }
}

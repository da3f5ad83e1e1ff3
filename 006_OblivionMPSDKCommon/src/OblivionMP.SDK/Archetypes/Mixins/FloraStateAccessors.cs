/*
 * Accessors for the IsHarvested flag and the HarvestedBy player of FloraComponent. Each field has
 * a getter, a setter writing through handle.Write by the component's field constant, and a TryGet
 * variant. Components lists the one component this mixin adds.
 */
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class FloraStateAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<FloraComponent>();

    public static bool GetIsHarvested(in EntityHandle handle)
        => handle.GetComponent<FloraComponent>().IsHarvested;
    public static void SetIsHarvested(in EntityHandle handle, bool value)
        => handle.Write<FloraComponent, bool>(FloraComponent.Fields.IsHarvested, value);

    /// <summary>
    /// Returns false, with value false, when the entity has no FloraComponent; only the return
    /// value tells this apart from an unharvested flora.
    /// </summary>
    public static bool TryGetIsHarvested(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<FloraComponent>(out var c))
        {
            value = c.IsHarvested;
            return true;
        }
        value = default;
        return false;
    }

    public static PlayerId GetHarvestedBy(in EntityHandle handle)
        => handle.GetComponent<FloraComponent>().HarvestedBy;
    public static void SetHarvestedBy(in EntityHandle handle, PlayerId value)
        => handle.Write<FloraComponent, PlayerId>(FloraComponent.Fields.HarvestedBy, value);

    /// <summary>
    /// Falls back to default(PlayerId) when the component is missing. The two fields are written
    /// separately, so nothing here keeps HarvestedBy in step with IsHarvested.
    /// </summary>
    public static bool TryGetHarvestedBy(in EntityHandle handle, out PlayerId value)
    {
        if (handle.TryGetComponent<FloraComponent>(out var c))
        {
            value = c.HarvestedBy;
            return true;
        }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } = ComponentSet.Of<FloraComponent>();
}

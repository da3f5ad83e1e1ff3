/*
 * Exposes the LinkedPathPoints value stored in LinkedPathPointsComponent through static helpers
 * that work on an EntityHandle. The helpers give a one-component ComponentSet, a presence check, a
 * read of the component's State, and a write that names the State field explicitly.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using LinkedPathPoints = BraviLor.Relay.Common.Oblivion.ECS.Values.LinkedPathPoints;
using StateFields = BraviLor.Relay.Common.Oblivion.ECS.Components.LinkedPathPointsComponent.Fields;
using LinkedPathPointsComponent = BraviLor.Relay.Common.Oblivion.ECS.Components.LinkedPathPointsComponent;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class LinkedPathPointsStateAccessors
{
    public static ComponentSet Components { get; } =
        ComponentSet.Of<LinkedPathPointsComponent>();

    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<LinkedPathPointsComponent>();

    public static LinkedPathPoints GetState(in EntityHandle handle)
        => handle.GetComponent<LinkedPathPointsComponent>().State;

    /// <summary>
    /// The write goes through handle.Write with the State field id. It does not change the copy
    /// returned by GetComponent, which the getter above only reads from.
    /// </summary>
    public static void SetState(in EntityHandle handle, LinkedPathPoints value)
        => handle.Write<LinkedPathPointsComponent, LinkedPathPoints>(StateFields.State, value);

}

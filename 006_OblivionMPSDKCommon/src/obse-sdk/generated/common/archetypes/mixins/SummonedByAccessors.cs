using System.ComponentModel;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using System.Numerics;
using BraviLor.Api.Idents;

// ReSharper disable once CheckNamespace
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

#nullable enable

[EditorBrowsable(EditorBrowsableState.Never)]
public static class SummonedByAccessors
{
    /// <summary>
    /// Returns <c>true</c> when the entity carries the <c>SummonedBy</c> component.
    /// </summary>
    public static bool Has(in EntityHandle handle) => handle.HasComponent<SummonedByComponent>();
    public static PlayerId GetRequester(in EntityHandle handle)
        => handle.GetComponent<SummonedByComponent>().Requester;
    public static void SetRequester(in EntityHandle handle, PlayerId value)
        => handle.Write<SummonedByComponent, PlayerId>(SummonedByComponent.Fields.Requester, value);
    /// <summary>
    /// Attempts to read <c>SummonedBy.Requester</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetRequester(in EntityHandle handle, out PlayerId value)
    {
        if (handle.TryGetComponent<SummonedByComponent>(out var c)) { value = c.Requester; return true; }
        value = default;
        return false;
    }
    public static PlayerId GetMasterPlayer(in EntityHandle handle)
        => handle.GetComponent<SummonedByComponent>().MasterPlayer;
    public static void SetMasterPlayer(in EntityHandle handle, PlayerId value)
        => handle.Write<SummonedByComponent, PlayerId>(SummonedByComponent.Fields.MasterPlayer, value);
    /// <summary>
    /// Attempts to read <c>SummonedBy.MasterPlayer</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetMasterPlayer(in EntityHandle handle, out PlayerId value)
    {
        if (handle.TryGetComponent<SummonedByComponent>(out var c)) { value = c.MasterPlayer; return true; }
        value = default;
        return false;
    }
    public static uint GetMasterRefId(in EntityHandle handle)
        => handle.GetComponent<SummonedByComponent>().MasterRefId;
    public static void SetMasterRefId(in EntityHandle handle, uint value)
        => handle.Write<SummonedByComponent, uint>(SummonedByComponent.Fields.MasterRefId, value);
    /// <summary>
    /// Attempts to read <c>SummonedBy.MasterRefId</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetMasterRefId(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<SummonedByComponent>(out var c)) { value = c.MasterRefId; return true; }
        value = default;
        return false;
    }
    public static uint GetRequestId(in EntityHandle handle)
        => handle.GetComponent<SummonedByComponent>().RequestId;
    public static void SetRequestId(in EntityHandle handle, uint value)
        => handle.Write<SummonedByComponent, uint>(SummonedByComponent.Fields.RequestId, value);
    /// <summary>
    /// Attempts to read <c>SummonedBy.RequestId</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetRequestId(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<SummonedByComponent>(out var c)) { value = c.RequestId; return true; }
        value = default;
        return false;
    }
    public static bool GetExpires(in EntityHandle handle)
        => handle.GetComponent<SummonedByComponent>().Expires;
    public static void SetExpires(in EntityHandle handle, bool value)
        => handle.Write<SummonedByComponent, bool>(SummonedByComponent.Fields.Expires, value);
    /// <summary>
    /// Attempts to read <c>SummonedBy.Expires</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetExpires(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<SummonedByComponent>(out var c)) { value = c.Expires; return true; }
        value = default;
        return false;
    }
    public static long GetExpiresAtMs(in EntityHandle handle)
        => handle.GetComponent<SummonedByComponent>().ExpiresAtMs;
    public static void SetExpiresAtMs(in EntityHandle handle, long value)
        => handle.Write<SummonedByComponent, long>(SummonedByComponent.Fields.ExpiresAtMs, value);
    /// <summary>
    /// Attempts to read <c>SummonedBy.ExpiresAtMs</c> when the entity carries the
    /// component. Returns <c>false</c> and sets <paramref name="value"/> to default
    /// when absent.
    /// </summary>
    public static bool TryGetExpiresAtMs(in EntityHandle handle, out long value)
    {
        if (handle.TryGetComponent<SummonedByComponent>(out var c)) { value = c.ExpiresAtMs; return true; }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } = ComponentSet.Of<SummonedByComponent>();
}

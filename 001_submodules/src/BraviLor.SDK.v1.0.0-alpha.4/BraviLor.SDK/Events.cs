using System.Collections.Generic;
using System.ComponentModel;
using BraviLor.Api.DI;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.SDK.Attributes;

#nullable enable

namespace BraviLor.SDK.Events;

/// <summary>Handler for a single declared event type.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public interface INetworkedEventHandlers<T>
    where T : struct, INetworkedEvent
{
    /// <summary>ID of the mod that owns the handlers.</summary>
    string Mod { get; }

    /// <summary>
    /// Predecessor mod IDs for layer ordering, or empty for no ordering beyond stage and
    /// priority. The coordinator sorts each handler by
    /// <c>PriorityAttribute.Value</c>, then settles after declared predecessors.
    /// </summary>
    IReadOnlyList<string> After { get; }

    /// <summary>Run one stage of the event. Mutate the ref struct in place; never allocate per call.</summary>
    void Run(Stage stage, ref T networkEvent, EventContext context);
}

/// <summary>Caller-owned registry target for contracts and handlers.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public interface INetworkedEventRegistry
{
    /// <summary>Declare a packet and its scope filter and policy.</summary>
    void Declare<T>(INetworkedEventContract<T> contract)
        where T : struct, INetworkedEvent;

    /// <summary>Attach one stateless staged handler class to a declared packet.</summary>
    void AddHandlers<THandlers, T>(RpcSide side)
        where THandlers : class, INetworkedEventHandlers<T>
        where T : struct, INetworkedEvent;
}

internal interface INetworkedEventCoordinatorRegistration
{
    void Register<T>(IDependencyContainer container, INetworkedEventContract<T> contract)
        where T : struct, INetworkedEvent;
}

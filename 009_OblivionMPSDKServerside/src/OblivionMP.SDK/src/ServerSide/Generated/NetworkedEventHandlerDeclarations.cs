/*
 * Registers the server-to-client networked event handlers with a registry by pairing each handler
 * type with the event type it serves. DeclareAll is one straight pass of AddHandlers calls, one
 * per event. Each call passes RpcSide.ServerToClient, which gives the registry the direction of
 * the RPC. The class keeps no state of its own, so the registry alone decides what happens if
 * DeclareAll runs twice or one pair appears twice.
 */
namespace BraviLor.SDK.Generated
{
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::OblivionMP.SDK.Common.Events;
    using global::OblivionMP.SDK.Serverside.Generated;
    using global::BraviLor.SDK.Events;
    using global::BraviLor.SDK.Server.Events;
    using global::BraviLor.Api.Multiplayer.RPC;

    /// <summary>
    /// EditorBrowsable Never hides the class from editor completion lists. The class stays public,
    /// so callers in other assemblies can still invoke DeclareAll.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public static class NetworkedEventHandlerDeclarations
    {
        /// <summary>
        /// Declares the server-to-client networked event handlers.
        /// </summary>
        /// <param name="registry">The event registry to which to declare.</param>
        public static void DeclareAll(INetworkedEventRegistry registry)
        {
            // The first type argument is the handler type and the second is the event it handles,
            // and both share the event's name. A new server-to-client event needs its own line
            // here, or it is never declared.
            registry.AddHandlers<DoorTransitionEventHandlers, DoorTransitionEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<HealthChangedEventHandlers, HealthChangedEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<HorseDismountedEventHandlers, HorseDismountedEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<HorseMountRequestedEventHandlers, HorseMountRequestedEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<ItemTransferEventHandlers, ItemTransferEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<LinkedPathPointsChangeEventHandlers, LinkedPathPointsChangeEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<LockChangeEventHandlers, LockChangeEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<LockpickClaimEventHandlers, LockpickClaimEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<LockpickReleaseEventHandlers, LockpickReleaseEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<PlacementChangeEventHandlers, PlacementChangeEvent>(RpcSide.ServerToClient);
            // The lines follow the alphabetical order of the event names. Nothing in this method
            // gives meaning to that order.
            registry.AddHandlers<PresenceChangeEventHandlers, PresenceChangeEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<ScriptActivationEventHandlers, ScriptActivationEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<ScriptButtonChosenEventHandlers, ScriptButtonChosenEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<ScriptDialogueResultEventHandlers, ScriptDialogueResultEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<ScriptHitEventHandlers, ScriptHitEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<ScriptHitWithEventHandlers, ScriptHitWithEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<ScriptTriggerEnteredEventHandlers, ScriptTriggerEnteredEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<ScriptTriggerLeftEventHandlers, ScriptTriggerLeftEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<ScriptVariablesChangeEventHandlers, ScriptVariablesChangeEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<SequenceChangeEventHandlers, SequenceChangeEvent>(RpcSide.ServerToClient);
            registry.AddHandlers<TimeChangeEventHandlers, TimeChangeEvent>(RpcSide.ServerToClient);
            // All lines pass the same side value, so this method declares nothing for the
            // client-to-server direction.
            registry.AddHandlers<WeatherChangeEventHandlers, WeatherChangeEvent>(RpcSide.ServerToClient);
        }
    }
}

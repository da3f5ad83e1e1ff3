/*
 * Calls a fixed list of static Register methods on serverside archetypes, event handlers, the mod
 * entry, RPC handlers and world systems, so that their registrations happen from one place.
 * RegisterAll is a flat sequence of calls and keeps no state. The Mod registration in this
 * document is also a module initializer and guards itself with a flag, so calling it here after
 * the runtime has already run it only returns.
 */
namespace BraviLor.SDK.Generated
{
    /// <summary>
    /// Internal and hidden from the editor, so only code in this assembly calls RegisterAll.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class ShapeRegistrations
    {
        public static void RegisterAll()
        {
            // Archetype declarations come first, then event handlers, then the mod, RPC handlers
            // and world systems. Within each group the calls sort by namespace and type name.
            global::OblivionMP.SDK.Serverside.Archetypes.ContainerTemplateDeclared.Register();
            global::OblivionMP.SDK.Serverside.Archetypes.ItemValuesDeclared.Register();
            global::OblivionMP.SDK.Serverside.Archetypes.LeveledListTemplateDeclared.Register();
            global::OblivionMP.SDK.Serverside.Archetypes.LockpickAttemptDeclared.Register();
            global::OblivionMP.SDK.Serverside.Archetypes.NpcTemplateDeclared.Register();
            global::OblivionMP.SDK.Serverside.Archetypes.SpawnerDeclared.Register();
            global::OblivionMP.SDK.Serverside.Events.AreaEventsHandler.Registration.Register();
            global::OblivionMP.SDK.Serverside.Events.DoorEventsHandler.Registration.Register();
            global::OblivionMP.SDK.Serverside.Events.HealthChangedEventHandler.Registration.Register();
            global::OblivionMP.SDK.Serverside.Events.HorseEventsHandler.Registration.Register();
            global::OblivionMP.SDK.Serverside.Events.ItemTransferEventHandler.Registration.Register();
            global::OblivionMP.SDK.Serverside.Events.LockEventsHandler.Registration.Register();
            global::OblivionMP.SDK.Serverside.Events.RefStateEventsHandler.Registration.Register();
            global::OblivionMP.SDK.Serverside.Events.ScriptEventsHandler.Registration.Register();
            // Mod.Registration.Register checks its _registered flag, so this call does nothing if
            // the module initializer already ran.
            global::OblivionMP.SDK.Serverside.Mod.Registration.Register();
            global::OblivionMP.SDK.Serverside.RpcHandlers.Registration.Register();
            global::OblivionMP.SDK.Serverside.SessionScalingDefault.Registration.Register();
            global::OblivionMP.SDK.Serverside.World.CellRespawnSystem.Registration.Register();
            global::OblivionMP.SDK.Serverside.World.Doors.Registration.Register();
            global::OblivionMP.SDK.Serverside.World.Locks.Registration.Register();
            global::OblivionMP.SDK.Serverside.World.PathPoints.Registration.Register();
            global::OblivionMP.SDK.Serverside.World.Placements.Registration.Register();
            global::OblivionMP.SDK.Serverside.World.Presences.Registration.Register();
            global::OblivionMP.SDK.Serverside.World.Sequences.Registration.Register();
            global::OblivionMP.SDK.Serverside.World.Variables.Registration.Register();
        }
    }
}

/*
 * Turns each actor's networked AI intent queue into a local queue whose target and location
 * references are game-local ref ids. Work happens only on a gameplay level. Each update first
 * rebuilds a map from server-assigned ref ids to local ref ids, then translates the queue of every
 * queried entity whose AiStateComponent can be loaded from the game. Translation is all-or-nothing
 * per entity: if any entry fails to resolve, that entity's local intents are left untouched and
 * the attempt repeats on the next update. A single native list is reused as the scratch buffer for
 * every entity, and the base update runs after translation.
 */
using System.Collections.Generic;
using Friflo.Engine.ECS;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Entities;
using OblivionMpCSharpMod.ECS.Values;
using OblivionMpCSharpMod.Interop.Systems;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;

namespace OblivionMpCSharpMod.ECS.Systems
{
    /// <summary>
    /// Translates the networked AI intents of each actor into intents that use local ref ids.
    /// </summary>
    internal class AiSyncSystem : NativeQuerySystem<MappingComponent<nint>, LocalRefIdComponent, AiIntentComponent, LocalAiIntentComponent, AiStateComponent>
    {
        private OblivionMpEventBus _eventBus;
        private IComponentFieldMappingRegistry _mappedField;
        private INetworkedEntityManager _netManager;
        /// <summary>
        /// Covers every entity that has both a networked ref id and a local ref id, not only the
        /// entities in this system's own query.
        /// </summary>
        private readonly ArchetypeQuery<RefIdComponent, LocalRefIdComponent> _refIds;
        /// <summary>
        /// Rebuilt from scratch each update; only server-assigned ref ids are keys.
        /// </summary>
        private readonly Dictionary<uint, uint> _localRefIdByServerRefId;
        /// <summary>
        /// Scratch buffer shared by all entities; its contents are only valid between TryTranslate
        /// and the SetIntents call that follows it.
        /// </summary>
        private NativeList<LocalAiIntentEntry> _localIntents;

        public AiSyncSystem(OblivionMpEventBus eventBus, IComponentFieldMappingRegistry mappedField,
            INetworkedEntityManager netManager, Store world, ILogger logger) : base(logger)
        {
            _eventBus = eventBus;
            _mappedField = mappedField;
            _netManager = netManager;
            _refIds = world.Query<RefIdComponent, LocalRefIdComponent>();
            _localRefIdByServerRefId = new Dictionary<uint, uint>();
            _localIntents = new NativeList<LocalAiIntentEntry>(8);
        }

        protected override void OnUpdateGroup()
        {
            if (_eventBus.IsGameplayLevel)
            {
                base.OnUpdateGroup();
            }
        }

        protected override void OnUpdate()
        {
            // Must run before translation, because TryResolveRefId reads the map for
            // server-assigned ids.
            CollectServerRefIds();
            SyncNetworkedToLocal();
            base.OnUpdate();
        }

        private void CollectServerRefIds()
        {
            // Clearing drops entries for entities that no longer exist or have lost either
            // component, so stale ids stop resolving.
            _localRefIdByServerRefId.Clear();
            _refIds.ForEachEntity((ref RefIdComponent refId, ref LocalRefIdComponent localRefId, Entity _) =>
            {
                if (OblivionRefIds.IsServerAssigned(refId.RefId))
                {
                    _localRefIdByServerRefId[refId.RefId] = localRefId.RefId;
                }
            });
        }

        private void SyncNetworkedToLocal()
        {
            Query.ForEachEntity((ref MappingComponent<nint> native, ref LocalRefIdComponent _,
                ref AiIntentComponent intents, ref LocalAiIntentComponent local, ref AiStateComponent _,
                Entity entity) =>
            {
                // Bail if this component can't be loaded from the game
                if (!_mappedField.CanLoadFromGame<AiStateComponent>(entity, out _))
                {
                    return;
                }

                // Do nothing on failed translation, it is retried on the next update
                if (!TryTranslate(in intents))
                {
                    return;
                }

                // Reached only when every queue entry resolved, with the sequence number taken
                // from the networked component.
                local.SetIntents(in _localIntents, intents.LastSeq);
            });
        }

        private bool TryTranslate(in AiIntentComponent intents)
        {
            // Cleared first so entries from the previously translated entity never leak into this
            // one.
            _localIntents.Clear();
            for (int i = 0; i < intents.QueueCount; i++)
            {
                AiIntentEntry entry = intents.GetQueue(i);
                if (!TryResolveRefId(entry.TargetEntity, entry.TargetRefId, out uint targetRefId))
                {
                    // An early false can leave a partial list behind, but the caller returns
                    // before using it.
                    return false;
                }

                if (!TryResolveRefId(entry.LocationEntity, entry.LocationRefId, out uint locationRefId))
                {
                    return false;
                }

                _localIntents.Add(new LocalAiIntentEntry
                {
                    Seq = entry.Seq,
                    PackageType = entry.PackageType,
                    TargetRefId = targetRefId,
                    TargetPosition = entry.TargetPosition,
                    LocationRefId = locationRefId,
                    LocationPosition = entry.LocationPosition,
                    Radius = entry.Radius,
                    Flags = entry.Flags,
                });
            }

            return true;
        }

        private bool TryResolveRefId(NetworkId entityNetId, uint serverRefId, out uint localRefId)
        {
            // Resolution order: a non-default network id takes precedence; otherwise, a ref id
            // that is not server-assigned is used unchanged; otherwise, the map built this update
            // is consulted.
            if (entityNetId != default)
            {
                if (!_netManager.TryGetEntityByNetworkId(entityNetId, out Entity? entity))
                {
                    localRefId = 0;
                    return false;
                }

                // A found entity without a LocalRefIdComponent, or with local ref id 0, counts as
                // a failed resolution.
                localRefId = entity.Value.TryGetComponent(out LocalRefIdComponent local) ? local.RefId : 0;
                return localRefId != 0;
            }

            if (!OblivionRefIds.IsServerAssigned(serverRefId))
            {
                // Ids that are not server-assigned already refer to the local game, so they pass
                // through unchanged.
                localRefId = serverRefId;
                return true;
            }

            if (!_localRefIdByServerRefId.TryGetValue(serverRefId, out localRefId))
            {
                return false;
            }

            // A mapped value of 0 is treated as unresolved, matching the network id branch above.
            return localRefId != 0;
        }
    }
}

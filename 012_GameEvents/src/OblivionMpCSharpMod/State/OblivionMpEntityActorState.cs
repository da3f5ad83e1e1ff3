using System.Numerics;
using System.Runtime.InteropServices;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.ECS.Worlds;
using Friflo.Engine.ECS;
using OblivionMpCSharpMod.ECS.Components;

namespace OblivionMpCSharpMod.State;

/// <summary>
/// The actors of this game behind the entities: an entity's actor is pending while the game spawns it, spawned when
/// the game made it for the entity, attached when it is an actor of the game world the entity was paired with, and
/// despawned when it has none. An actor kept on its entity's delete (an own summon) waits to be taken back or forgotten.
/// </summary>
internal sealed unsafe class OblivionMpEntityActorState : IDisposable
{
    public enum StatusKind
    {
        Despawned,
        Pending,
        Spawned,
        Attached,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;

        /// <summary>(target, entity id, form id, count, position, rotation, level): the game spawns it, then hands it back through TakeSpawned.</summary>
        public delegate* unmanaged<nint, int, uint, int, Vector3*, float, ushort, void> SpawnActor;

        /// <summary>(target, out entity id, out pawn, out ref id) → 1 when a spawned actor was taken.</summary>
        public delegate* unmanaged<nint, int*, nint*, uint*, byte> TakeSpawned;

        /// <summary>(target, entity id, pawn, ref id, 1 when the mod owns the actor).</summary>
        public delegate* unmanaged<nint, int, nint, uint, byte, void> AttachActor;
        public delegate* unmanaged<nint, int, nint, void> DetachActor;
        public delegate* unmanaged<nint, nint, uint, void> DespawnActor;
        public delegate* unmanaged<nint, uint, void> DisableRef;
        public delegate* unmanaged<nint, uint, Vector3*, byte, void> BringRef;
        public delegate* unmanaged<nint, nint> GetLocalPlayerPawn;
        public delegate* unmanaged<nint, uint> GetLocalPlayerRefId;

        public readonly bool IsValid =>
            Target != 0 && SpawnActor != null && TakeSpawned != null && AttachActor != null && DetachActor != null
            && DespawnActor != null && DisableRef != null && BringRef != null && GetLocalPlayerPawn != null && GetLocalPlayerRefId != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("OblivionMpEntityActorState.NativeBinding is incomplete.");
        }
    }

    private sealed class Actor
    {
        public StatusKind Status;
        public nint Pawn;
        public uint RefId;
        public uint KeepAs;
    }

    private readonly EntityStore _store;
    private readonly Dictionary<int, Actor> _actors = new();
    private readonly Dictionary<uint, uint> _kept = new();
    private NativeBinding _binding;

    public OblivionMpEntityActorState(Store world)
    {
        _store = world.Entities;
        _store.OnEntityDelete += OnEntityDelete;
    }

    public void Dispose() => _store.OnEntityDelete -= OnEntityDelete;

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();
        _binding = binding;
    }

    private bool IsBound => _binding.IsValid;

    public StatusKind GetEntityStatus(Entity entity) =>
        _actors.TryGetValue(entity.Id, out var actor) ? actor.Status : StatusKind.Despawned;

    /// <summary>Asks the game to spawn the entity's actor; it is pending until <see cref="Update"/> takes it.</summary>
    public void StartSpawnEntityActor(Entity entity, uint formId, int count, Vector3 position, float rotation, ushort level = 0)
    {
        if (!IsBound)
            return;
        _actors[entity.Id] = new Actor { Status = StatusKind.Pending };
        _binding.SpawnActor(_binding.Target, entity.Id, formId, count, &position, rotation, level);
    }

    /// <summary>Takes the actors the game spawned: each maps its entity, or goes again when its entity is gone.</summary>
    public void Update()
    {
        if (!IsBound)
            return;
        int entityId;
        nint pawn;
        uint refId;
        while (_binding.TakeSpawned(_binding.Target, &entityId, &pawn, &refId) != 0)
        {
            if (!_actors.TryGetValue(entityId, out var actor) || actor.Status != StatusKind.Pending || !_store.IsAlive(entityId))
            {
                _binding.DespawnActor(_binding.Target, pawn, refId);
                continue;
            }

            (actor.Status, actor.Pawn, actor.RefId) = (StatusKind.Spawned, pawn, refId);
            Map(_store.GetEntityById(entityId), pawn, refId);
        }
    }

    /// <summary>Pairs the entity with an actor; a taken-over actor is the mod's to despawn later.</summary>
    public void SetEntityActor(Entity entity, nint pawn, uint refId, bool takeOwnership)
    {
        _actors[entity.Id] = new Actor { Status = takeOwnership ? StatusKind.Spawned : StatusKind.Attached, Pawn = pawn, RefId = refId };
        if (IsBound)
            _binding.AttachActor(_binding.Target, entity.Id, pawn, refId, takeOwnership ? (byte)1 : (byte)0);
    }

    public void ClearEntityActor(Entity entity)
    {
        if (!_actors.Remove(entity.Id, out var actor))
            return;
        if (IsBound)
            _binding.DetachActor(_binding.Target, entity.Id, actor.Pawn);
    }

    /// <summary>The entity lets go of its actor: a spawned one goes, an attached one is only detached.</summary>
    public void DespawnActorForExistingEntity(Entity entity, ref LocalRefIdComponent localRefId)
    {
        if (!_actors.Remove(entity.Id, out var actor))
            return;
        if (IsBound)
        {
            if (actor.Status == StatusKind.Spawned)
                _binding.DespawnActor(_binding.Target, actor.Pawn, actor.RefId);
            else if (actor.Status == StatusKind.Attached)
                _binding.DetachActor(_binding.Target, entity.Id, actor.Pawn);
        }
        localRefId.RefId = 0;
        if (entity.HasComponent<MappingComponent<nint>>())
            entity.Set(new MappingComponent<nint>(0));
    }

    /// <summary>When the entity is deleted its actor stays in the game, kept under the server's ref id.</summary>
    public void KeepActorOnDelete(Entity entity, uint serverRefId)
    {
        if (_actors.TryGetValue(entity.Id, out var actor))
            actor.KeepAs = serverRefId;
    }

    /// <summary>The local ref id of the actor kept under a server ref id, which is no longer kept; 0 when none is.</summary>
    public uint TakeKeptRefId(uint serverRefId) => _kept.Remove(serverRefId, out var localRefId) ? localRefId : 0;

    /// <summary>A kept actor that no entity will take back goes.</summary>
    public void ForgetKeptActor(uint serverRefId)
    {
        if (_kept.Remove(serverRefId, out var localRefId) && IsBound)
            _binding.DespawnActor(_binding.Target, 0, localRefId);
    }

    public void DisableRef(uint refId)
    {
        if (IsBound)
            _binding.DisableRef(_binding.Target, refId);
    }

    /// <summary>Brings a ref of the game world to this cell (to a position, when one is given).</summary>
    public void BringRef(uint refId, Vector3 position, bool hasPosition)
    {
        if (IsBound)
            _binding.BringRef(_binding.Target, refId, &position, hasPosition ? (byte)1 : (byte)0);
    }

    public nint GetLocalPlayerPawn() => IsBound ? _binding.GetLocalPlayerPawn(_binding.Target) : 0;

    public uint GetLocalPlayerRefId() => IsBound ? _binding.GetLocalPlayerRefId(_binding.Target) : 0;

    private static void Map(Entity entity, nint pawn, uint refId)
    {
        entity.Set(new MappingComponent<nint>(pawn));
        if (entity.HasComponent<LocalRefIdComponent>())
            entity.GetComponent<LocalRefIdComponent>().RefId = refId;
    }

    private void OnEntityDelete(Entity entity)
    {
        if (!_actors.Remove(entity.Id, out var actor) || !IsBound)
            return;
        if (actor.KeepAs != 0)
            _kept[actor.KeepAs] = actor.RefId;
        else if (actor.Status == StatusKind.Spawned)
            _binding.DespawnActor(_binding.Target, actor.Pawn, actor.RefId);
        else if (actor.Status == StatusKind.Attached)
            _binding.DetachActor(_binding.Target, entity.Id, actor.Pawn);
    }
}

using System.Runtime.InteropServices;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Native.Container;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Keeps one form entity, owned by this client, for each form of a kind the local player's character has made in the
/// game (a potion brewed, a spell made, an item enchanted): the game lists the forms, each new one gets an entity
/// marked as made here (<see cref="LocalDynamicFormComponent"/>), every one is filled from the game's data, and the
/// entity of a form the game no longer lists goes. Other clients materialize the forms from these entities.
/// </summary>
/// <typeparam name="TEntry">A form as the game lists it.</typeparam>
internal abstract unsafe class LocalPlayerCharacterFormSyncSystemBase<TEntry>(
    OblivionMpEventBus eventBus,
    Store world,
    ClientNetworkedEntityState netEntity,
    OblivionMpPlayerState playerState,
    ILogger logger)
    : BaseSystem, INativeBindable<LocalPlayerCharacterFormSyncSystemBase<TEntry>.NativeBinding>
    where TEntry : unmanaged
{
    private readonly ArchetypeQuery<MetadataComponent, LocalDynamicFormComponent> _formEntities =
        world.Query<MetadataComponent, LocalDynamicFormComponent>();
    private readonly Dictionary<uint, Entity> _entityByLocalFormId = new();
    private readonly HashSet<uint> _listed = new();
    private readonly List<Entity> _gone = new();
    private TEntry[] _forms = new TEntry[8];
    private MagicEffectEntry[] _effects = new MagicEffectEntry[32];
    private int _effectCount;
    private NativeList<MagicEffectEntry> _formEffects = new(8);
    private NativeBinding _binding;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding : INativeBinding
    {
        public nint Target;

        /// <summary>(target, out form count, out effect count): how many forms of the kind the local player has made,
        /// and how many magic effects they have together.</summary>
        public delegate* unmanaged<nint, int*, int*, void> CountForms;

        /// <summary>(target, forms, form capacity, effects, effect capacity): the game writes its forms and their effects;
        /// each form names its effects as a range of the effects written.</summary>
        public delegate* unmanaged<nint, TEntry*, int, MagicEffectEntry*, int, void> ListForms;

        public readonly bool IsValid => Target != 0 && CountForms != null && ListForms != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException($"{typeof(TEntry).Name} form sync NativeBinding is incomplete.");
        }
    }

    /// <summary>The archetype of this kind's form entities.</summary>
    protected abstract ArchetypeId FormArchetype { get; }

    /// <summary>The id the game gave the form.</summary>
    protected abstract uint GetLocalFormId(in TEntry entry);

    /// <summary>The form's effects, as a range of the effects the game listed.</summary>
    protected abstract (int Start, int Count) GetEffectRange(in TEntry entry);

    /// <summary>Writes the game's data of the form, and its effects, into the form entity.</summary>
    protected abstract void ApplyFormData(Entity entity, in TEntry entry, in NativeList<MagicEffectEntry> effects);

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();
        _binding = binding;
    }

    protected override void OnUpdateGroup()
    {
        if (!_binding.IsValid || !eventBus.IsGameplayLevel)
            return;

        // The forms belong to the local player's character: nothing to keep until the relay replicated it.
        if (playerState.LocalMainCharacter is not { IsNull: false } character)
            return;

        int formCount = ReadForms();
        CollectFormEntities(character.Entity.GetComponent<MetadataComponent>().Owner);

        _listed.Clear();
        for (int i = 0; i < formCount; i++)
        {
            ref readonly TEntry entry = ref _forms[i];
            uint localFormId = GetLocalFormId(in entry);
            if (localFormId == 0 || !_listed.Add(localFormId))
                continue;

            if (!TryCollectEffects(in entry, out string? error))
            {
                logger.LogError("Form {FormId:X8}: {Error}, not synced", localFormId, error);
                continue;
            }

            if (!_entityByLocalFormId.TryGetValue(localFormId, out Entity entity))
            {
                entity = netEntity.CreateOwnedEntity(FormArchetype);
                entity.Set(new LocalDynamicFormComponent(localFormId));
                _entityByLocalFormId[localFormId] = entity;
                logger.LogInformation("Form {FormId:X8} of the local player got its form entity {NetId}",
                    localFormId, entity.GetComponent<MetadataComponent>().NetId);
            }

            ApplyFormData(entity, in entry, in _formEffects);
        }

        DeleteUnlisted();
    }

    /// <summary>Reads the game's forms and their effects; returns how many forms there are.</summary>
    private int ReadForms()
    {
        int formCount = 0;
        int effectCount = 0;
        _binding.CountForms(_binding.Target, &formCount, &effectCount);

        if (_forms.Length < formCount)
            _forms = new TEntry[formCount];
        if (_effects.Length < effectCount)
            _effects = new MagicEffectEntry[effectCount];
        _effectCount = effectCount;

        fixed (TEntry* forms = _forms)
        fixed (MagicEffectEntry* effects = _effects)
            _binding.ListForms(_binding.Target, forms, formCount, effects, effectCount);

        return formCount;
    }

    /// <summary>The form entities of this kind that this client owns, by the form each was made for.</summary>
    private void CollectFormEntities(PlayerId localPlayer)
    {
        _entityByLocalFormId.Clear();
        _formEntities.ForEachEntity((ref MetadataComponent metadata, ref LocalDynamicFormComponent local, Entity entity) =>
        {
            if (metadata.Archetype == FormArchetype && metadata.Owner == localPlayer && local.FormId != 0)
                _entityByLocalFormId[local.FormId] = entity;
        });
    }

    private bool TryCollectEffects(in TEntry entry, out string? error)
    {
        (int start, int count) = GetEffectRange(in entry);
        _formEffects.Clear();
        if (start < 0 || count < 0 || start + count > _effectCount)
        {
            error = $"effects {start}+{count} lie outside the {_effectCount} listed";
            return false;
        }

        for (int i = start; i < start + count; i++)
            _formEffects.Add(_effects[i]);
        error = null;
        return true;
    }

    /// <summary>The form entities of forms the game no longer lists go.</summary>
    private void DeleteUnlisted()
    {
        _gone.Clear();
        foreach (var (localFormId, entity) in _entityByLocalFormId)
        {
            if (!_listed.Contains(localFormId))
                _gone.Add(entity);
        }

        foreach (var entity in _gone)
        {
            var netId = entity.GetComponent<MetadataComponent>().NetId;
            logger.LogInformation("Form {FormId:X8} of the local player is gone, deleting its form entity {NetId}",
                entity.GetComponent<LocalDynamicFormComponent>().FormId, netId);
            netEntity.DeleteNetworkedEntity(netId);
        }
    }
}

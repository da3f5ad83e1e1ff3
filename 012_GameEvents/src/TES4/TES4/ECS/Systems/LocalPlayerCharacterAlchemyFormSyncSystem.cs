/*
 * Supplies the alchemy-specific overrides for LocalPlayerCharacterFormSyncSystemBase. They give
 * the archetype for alchemy form entities and read the local form ID and effect range from a
 * LocalAlchemyFormEntry. They also write an entry onto an entity's AlchemyFormComponent.
 */
using Friflo.Engine.ECS;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Relay.Client.State;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.ECS.Values;
using OblivionMpCSharpMod.State;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Container;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Synchronizes a single owned alchemy form entity against the active player's alchemy-backed side of the game.
/// </summary>
internal sealed class LocalPlayerCharacterAlchemyFormSyncSystem(
    OblivionMpEventBus eventBus,
    Store world,
    ClientNetworkedEntityState netEntity,
    OblivionMpPlayerState playerState,
    ClientOblivionMpArchetypeRegistration oblivionArchetype,
    ILogger logger)
    : LocalPlayerCharacterFormSyncSystemBase<LocalAlchemyFormEntry>
        (eventBus, world, netEntity, playerState, logger)
{
    protected override ArchetypeId FormArchetype => oblivionArchetype.AlchemyFormEntityArchetype;

    protected override uint GetLocalFormId(in LocalAlchemyFormEntry entry) => entry.LocalFormId;

    /// <summary>
    /// The entry does not hold its effects; it gives a start index and a count.
    /// </summary>
    protected override (int Start, int Count) GetEffectRange(in LocalAlchemyFormEntry entry) => (entry.EffectStart, entry.EffectCount);

    protected override void ApplyFormData(Entity entity, in LocalAlchemyFormEntry entry, in NativeList<MagicEffectEntry> effects)
    {
        // Takes the component by reference, so the entity must already have an
        // AlchemyFormComponent; the scalar fields are copied first and the effect list is then
        // replaced as a whole.
        ref var form = ref entity.GetComponent<AlchemyFormComponent>();
        CopyFormData(ref form, in entry);
        form.SetEffects(in effects);
    }

    /// <summary>
    /// Copies only the six descriptive fields; effects are not part of this copy.
    /// </summary>
    internal static void CopyFormData(ref AlchemyFormComponent form, in LocalAlchemyFormEntry entry)
    {
        form.Value = entry.Value;
        form.Weight = entry.Weight;
        form.Flags = entry.Flags;
        form.Name = entry.Name;
        form.ModelPath = entry.ModelPath;
        form.IconPath = entry.IconPath;
    }
}

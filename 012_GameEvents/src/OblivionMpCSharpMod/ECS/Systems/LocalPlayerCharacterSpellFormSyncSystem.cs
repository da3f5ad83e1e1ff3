/*
 * Fills in the spell kind for the base form sync. Forms are keyed by local form id, effects are a
 * range of those listed, and cost, type and flags go into the entity's SpellFormComponent.
 * Creating and deleting the entities stays with the base.
 */
using Friflo.Engine.ECS;
using Microsoft.Extensions.Logging;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.ECS.Values;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Synchronizes the owned spell form entities against the spells the active player made in the game.
/// </summary>
internal sealed class LocalPlayerCharacterSpellFormSyncSystem(
    OblivionMpEventBus eventBus,
    Store world,
    ClientNetworkedEntityState netEntity,
    OblivionMpPlayerState playerState,
    ClientOblivionMpArchetypeRegistration oblivionArchetype,
    ILogger logger)
    : LocalPlayerCharacterFormSyncSystemBase<LocalSpellFormEntry>
        (eventBus, world, netEntity, playerState, logger)
{
    /// <summary>
    /// Must differ from the enchanted item archetype, or the base would treat the other kind's
    /// entities as its own and delete them as unlisted.
    /// </summary>
    protected override ArchetypeId FormArchetype => oblivionArchetype.SpellFormEntityArchetype;

    protected override uint GetLocalFormId(in LocalSpellFormEntry entry) => entry.LocalFormId;

    protected override (int Start, int Count) GetEffectRange(in LocalSpellFormEntry entry) => (entry.EffectStart, entry.EffectCount);

    /// <summary>
    /// Runs each tick the spell is listed. The effects come from the base's buffer, which is
    /// refilled for each form before this call.
    /// </summary>
    protected override void ApplyFormData(Entity entity, in LocalSpellFormEntry entry, in NativeList<MagicEffectEntry> effects)
    {
        ref var form = ref entity.GetComponent<SpellFormComponent>();
        form.MagickaCost = entry.MagickaCost;
        form.SpellType = entry.SpellType;
        form.Flags = entry.Flags;
        form.SetEffects(in effects);
    }
}

/*
 * Fills in the enchanted item kind for the base form sync. Each form the game lists is keyed by
 * its local form id, its magic effects are a start and count into the effects listed with it, and
 * its data goes into the entity's EnchantedItemFormComponent. The base decides which entities
 * exist; this class only says which archetype they use and how an entry maps onto the component.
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
/// Synchronizes the owned enchanted item form entities against the items the active player enchanted in the game.
/// </summary>
internal sealed class LocalPlayerCharacterEnchantedItemFormSyncSystem(
    OblivionMpEventBus eventBus,
    Store world,
    ClientNetworkedEntityState netEntity,
    OblivionMpPlayerState playerState,
    ClientOblivionMpArchetypeRegistration oblivionArchetype,
    ILogger logger)
    : LocalPlayerCharacterFormSyncSystemBase<LocalEnchantedItemFormEntry>
        (eventBus, world, netEntity, playerState, logger)
{
    /// <summary>
    /// The base creates new entities with this archetype and only collects owned entities whose
    /// metadata archetype matches it, which keeps spell and enchanted item entities apart.
    /// </summary>
    protected override ArchetypeId FormArchetype => oblivionArchetype.EnchantedItemFormEntityArchetype;

    /// <summary>
    /// An id of 0 makes the base skip the entry, and a repeated id is applied once, from its first
    /// entry.
    /// </summary>
    protected override uint GetLocalFormId(in LocalEnchantedItemFormEntry entry) => entry.LocalFormId;

    /// <summary>
    /// Example: EffectStart 3 and EffectCount 2, with 6 effects listed, take effects 3 and 4. A
    /// range past the listed effects makes the base log an error and skip the form.
    /// </summary>
    protected override (int Start, int Count) GetEffectRange(in LocalEnchantedItemFormEntry entry) => (entry.EffectStart, entry.EffectCount);

    protected override void ApplyFormData(Entity entity, in LocalEnchantedItemFormEntry entry, in NativeList<MagicEffectEntry> effects)
    {
        // Written through a ref, so the stored component changes. Every field is copied each tick
        // the form is listed, whether it changed or not, and the effects are handed over last.
        ref var form = ref entity.GetComponent<EnchantedItemFormComponent>();
        form.ItemFormType = entry.ItemFormType;
        form.BipedFlags = entry.BipedFlags;
        form.MaxCharge = entry.MaxCharge;
        form.Value = entry.Value;
        form.Weight = entry.Weight;
        form.ScriptFormId = entry.ScriptFormId;
        form.Health = entry.Health;
        form.AttackDamage = entry.AttackDamage;
        form.ArmorRating = entry.ArmorRating;
        form.WeaponType = entry.WeaponType;
        form.WeaponSpeed = entry.WeaponSpeed;
        form.WeaponReach = entry.WeaponReach;
        form.WeaponFlags = entry.WeaponFlags;
        form.ModelBound = entry.ModelBound;
        form.BipedSlots = entry.BipedSlots;
        form.MaleBipedModelBound = entry.MaleBipedModelBound;
        form.FemaleBipedModelBound = entry.FemaleBipedModelBound;
        form.MaleGroundModelBound = entry.MaleGroundModelBound;
        form.FemaleGroundModelBound = entry.FemaleGroundModelBound;
        form.EnchantmentType = entry.EnchantmentType;
        form.EnchantmentCharge = entry.EnchantmentCharge;
        form.EnchantmentCost = entry.EnchantmentCost;
        form.EnchantmentFlags = entry.EnchantmentFlags;
        form.Name = entry.Name;
        form.ModelPath = entry.ModelPath;
        form.IconPath = entry.IconPath;
        form.MaleBipedModelPath = entry.MaleBipedModelPath;
        form.FemaleBipedModelPath = entry.FemaleBipedModelPath;
        form.MaleGroundModelPath = entry.MaleGroundModelPath;
        form.FemaleGroundModelPath = entry.FemaleGroundModelPath;
        form.MaleIconPath = entry.MaleIconPath;
        form.FemaleIconPath = entry.FemaleIconPath;
        form.BlueprintClassPath = entry.BlueprintClassPath;
        form.BodyPartActorClassPath = entry.BodyPartActorClassPath;
        form.SetEffects(in effects);
    }
}

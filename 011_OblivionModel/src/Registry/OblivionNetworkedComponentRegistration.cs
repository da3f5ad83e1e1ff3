/*
 * Registers with an INetworkedComponentRegistry every component type that is replicated over the
 * network, pairing each type with a LiteNetLib delivery method. Register is the only entry point
 * and the class holds no state; it makes one RegisterComponent call per type. Of the 64 types
 * listed, AnimationMovementComponent and TransformComponent use Unreliable, and every other type
 * uses ReliableOrdered.
 */
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Registry;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace BraviLor.Relay.Common.Oblivion.ECS.Registry;

internal class OblivionNetworkedComponentRegistration : INetworkedComponentRegistration
{
    /// <summary>
    /// Types are named by generic argument and no instances are created here, unlike the player and
    /// world registrations, which pass constructed objects.
    /// </summary>
    public void Register(INetworkedComponentRegistry registry)
    {
        // ReliableOrdered, used for all but two types, means LiteNetLib resends lost packets and
        // delivers them in send order without duplicates. The cost is that later packets wait
        // behind a missing one.
        registry.RegisterComponent<MainCharacterComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        // Unreliable means no resend and no ordering. A packet for this type can be lost,
        // duplicated or arrive out of order, and nothing here makes up for that, so any reader of
        // these values has to tolerate gaps and reordering.
        registry.RegisterComponent<AnimationMovementComponent>(LiteNetLib.DeliveryMethod.Unreliable);
        // Animation state stays ReliableOrdered although the movement data on the line above does
        // not, so the two travel with different guarantees and need not arrive together.
        registry.RegisterComponent<AnimationStateComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        // TransformComponent is the other Unreliable type. Switching it to a reliable method would
        // subject its updates to the same resend and ordering delays as the rest.
        registry.RegisterComponent<TransformComponent>(LiteNetLib.DeliveryMethod.Unreliable);
        registry.RegisterComponent<AppearanceComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<EquipmentComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<VitalsComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<PlayerActivityComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<EffectsAttributesComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<SkillAttributesComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<SocialAttributesComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<ParentCellComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<BaseIdComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<RefIdComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<StackCountComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<DroppedItemExtraDataComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<QuiverComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<SpellFormComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<AlchemyFormComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<EnchantedItemFormComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        // DialogueComponent, JournalComponent, NicknameComponent and SpokenTopicsComponent in this
        // block, plus PlayerSaveStateComponent further down, are the five types the player
        // registration also adds as default instances. WorldStateComponent here is one of the six
        // the world registration adds.
        registry.RegisterComponent<DialogueComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<JournalComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<TimeComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<WeatherComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<NicknameComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<WorldStateComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<SpokenTopicsComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        // DifficultyComponent, ScalingComponent, ServerRefIdsComponent, LoadOrderComponent and
        // ScriptPolicyDefaultComponent complete the world registration's six. SaveLayerComponent,
        // which both other registrations add first, has no entry in this list.
        registry.RegisterComponent<DifficultyComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<CellDiscoveryComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<ScalingComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<ServerRefIdsComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<LevelComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<CellHandoffTargetComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<CombatTargetComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<DoorFollowComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<SummonedByComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<PlayerSaveStateComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<PlayerSaveStatusComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<SpawnOriginComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<SpawnerStateComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<AiIntentComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<AiStateComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<CellSeedingComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<PresenceComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<ContainerItemsComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<ContainerTemplateComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<LeveledListTemplateComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<ItemValuesComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<FloraComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<NpcTemplateComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<SeedOriginComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<CharacterIdentityComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<LockComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<LockpickClaimComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<LockSeedOriginComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<DoorwayComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<DoorwaySeedOriginComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<SequenceComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<ScriptVariablesComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<LinkedPathPointsComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<LoadOrderComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<ScriptPolicyComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        registry.RegisterComponent<ScriptPolicyDefaultComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
        // RiddenByComponent is the last of the 64 entries. A further networked type takes one more
        // RegisterComponent call with its own delivery method.
        registry.RegisterComponent<RiddenByComponent>(LiteNetLib.DeliveryMethod.ReliableOrdered);
    }
}

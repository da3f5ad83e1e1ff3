using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Jobs;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using Friflo.Engine.ECS;
using OblivionMpCSharpMod.ECS.Components;

namespace OblivionMpCSharpMod.Mappings;

/// <summary>
/// The mod's local components come with the networked ones they stand beside: when one arrives for an entity that
/// lacks its local counterparts, they are added, for the systems and the game to fill.
/// </summary>
internal sealed class LocalOblivionComponentJobRegistration : INetworkedComponentJobRegistration
{
    public void Register(NetworkedComponentJobRegistry registry)
    {
        // An object of the world: the actor or ref it maps to, and the ref id this game gave it.
        registry.Add<TransformComponent>(entity =>
        {
            Ensure<MappingComponent<nint>>(entity);
            Ensure<LocalRefIdComponent>(entity);
        });
        // A ref of the world is synced with the game's own ref by CellActorSyncSystem.
        registry.Add<RefIdComponent>(Ensure<LocalSyncedComponent>);
        registry.Add<ContainerItemsComponent>(Ensure<LocalContainerItemsComponent>);
        registry.Add<EquipmentComponent>(Ensure<LocalEquipmentComponent>);
        registry.Add<CharacterIdentityComponent>(Ensure<LocalCharacterIdentityComponent>);
        registry.Add<AiIntentComponent>(Ensure<LocalAiIntentComponent>);
        registry.Add<AlchemyFormComponent>(Ensure<LocalDynamicFormComponent>);
        registry.Add<SpellFormComponent>(Ensure<LocalDynamicFormComponent>);
        registry.Add<EnchantedItemFormComponent>(Ensure<LocalDynamicFormComponent>);
    }

    private static void Ensure<T>(Entity entity) where T : struct, IComponent
    {
        if (!entity.HasComponent<T>())
            entity.AddComponent<T>();
    }
}

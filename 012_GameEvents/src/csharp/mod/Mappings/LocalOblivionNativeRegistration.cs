/*
 * Registers eight local component types with the native registry, one call per type, so the game
 * can read and write them in place.
 */
using BraviLor.Api.ECS.Registry;
using OblivionMpCSharpMod.ECS.Components;

namespace OblivionMpCSharpMod.Mappings;

/// <summary>The mod's local components, which the game reads and writes in place.</summary>
internal sealed class LocalOblivionNativeRegistration : INativeComponentRegistration
{
    public void Register(INativeComponentRegistry registry)
    {
        registry.RegisterComponent<LocalRefIdComponent>();
        registry.RegisterComponent<LocalSyncedComponent>();
        // This one local type stands beside the alchemy, spell and enchanted item form components
        // alike.
        registry.RegisterComponent<LocalDynamicFormComponent>();
        registry.RegisterComponent<LocalAnimationComponent>();
        registry.RegisterComponent<LocalCharacterIdentityComponent>();
        registry.RegisterComponent<LocalEquipmentComponent>();
        registry.RegisterComponent<LocalContainerItemsComponent>();
        registry.RegisterComponent<LocalAiIntentComponent>();
    }
}

/*
 * Registers eighteen event types with the native registry, one call per type, listed
 * alphabetically. Since each type gets its class id from this registration, an event the game and
 * the mod exchange needs a line here.
 */
using BraviLor.Api.ECS.Registry;
using OblivionMpCSharpMod.GameEvents;

namespace OblivionMpCSharpMod.Mappings;

/// <summary>The game events the game and the mod exchange: each gets its class id.</summary>
internal sealed class OblivionEventsRegistration : INativeComponentRegistration
{
    public void Register(INativeComponentRegistry registry)
    {
        registry.RegisterEvent<BowReleaseEvent>();
        // RebirthPromptCoordinator handles this event and the next. It raises the rebirth event
        // itself when the player presses the rebirth key, and it ends its prompt when the game
        // reports the character reborn.
        registry.RegisterEvent<CharacterDiedEvent>();
        registry.RegisterEvent<CharacterRebirthEvent>();
        registry.RegisterEvent<DockEvent>();
        registry.RegisterEvent<GameLoadedEvent>();
        registry.RegisterEvent<GameSaveRequestedEvent>();
        registry.RegisterEvent<GroupTimeSkipRequestEvent>();
        registry.RegisterEvent<GroupTimeSkipResultEvent>();
        registry.RegisterEvent<HealthChangedEvent>();
        registry.RegisterEvent<ItemTransferRequestedEvent>();
        registry.RegisterEvent<MeleeHitEvent>();
        registry.RegisterEvent<PlayerConsumeEvent>();
        registry.RegisterEvent<ProjectileAimUpdateEvent>();
        registry.RegisterEvent<SpellCastEvent>();
        registry.RegisterEvent<SpellReleaseCastEvent>();
        registry.RegisterEvent<TimeChangeEvent>();
        registry.RegisterEvent<UndockEvent>();
        registry.RegisterEvent<WeatherChangeEvent>();
    }
}

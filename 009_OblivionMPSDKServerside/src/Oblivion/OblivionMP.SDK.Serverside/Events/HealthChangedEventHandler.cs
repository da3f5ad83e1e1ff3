/*
 * Checks and applies health changes. Validation accepts only a sender who owns the reporting
 * entity, and refuses health from others to a dead victim. Apply adds the amount and clamps the
 * result, with under one point counting as dead.
 */
using System;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using BraviLor.Api.Idents;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.Events;

[Service]
[Events]
internal sealed partial class HealthChangedEventHandler : IService
{
    private readonly ILogger _logger;

    public HealthChangedEventHandler(ILogger logger)
    {
        _logger = logger;
        _switch = new ServiceSwitch();
    }

    /// The sender must be the connection that owns the reporting entity: the
    /// attacker's for a hit, otherwise the victim's.
    [EventHandler(Stage.Validate)]
    public void ValidateHealthChanged(in HealthChangedEvent ev, EventContext ctx)
    {
        // With no attacker this stays default and is only logged.
        var source = default(EntityHandle);
        if (ev.Attacker.HasValue)
        {
            var attacker = ev.Attacker.Value;
            source = EntityHandle.Of(ref attacker);
        }
        var vitals = ev.Victim;
        var victim = EntityHandle.Of(ref vitals);
        var reporter = ev.Attacker.HasValue ? source : victim;

        var owner = default(PlayerId);
        // When no owner is found, owner stays default and is logged as such.
        if (!EntityOwnership.TryGetOwner(reporter, out owner) || owner != ctx.Origin)
        {
            _logger.LogWarning(
                "HealthChanged {Amount:+0.#} to entity {Victim} from {Sender} dropped: {Role} entity {Reporter} is run by {Owner}",
                ev.Amount, ev.Victim, ctx.Origin, ev.Attacker.HasValue ? "source" : "victim", reporter, owner);
            ctx.Cancel();
            return;
        }

        // A dead actor takes no health from any other entity.
        if (ev.Victim is { HpBase: > 0, Hp: <= 0 } dead && ev.Amount > 0 && !reporter.Equals(victim))
        {
            _logger.LogDebug(
                "Entity {Victim} is dead, ignoring health {Amount:+0.#} from entity {Source} by {Sender}",
                victim, ev.Amount, source, ctx.Origin);
            ctx.Cancel();
            return;
        }

        // Health a dead actor reports from itself brings it back.
        if (ev.Victim is { HpBase: > 0, Hp: <= 0 } revived && ev.Amount > 0)
        {
            _logger.LogInformation("Entity {Victim} revives itself with {Amount:+0.#} health, reported by {Sender}",
                ev.Victim, ev.Amount, ctx.Origin);
        }
    }

    [EventHandler(Stage.Apply)]
    public void HandleHealthChanged(in HealthChangedEvent ev, EventContext ctx)
    {
        var victim = ev.Victim;
        // HpBase 0 leaves no upper bound. Example: HpBase 100, Hp 95, Amount +10 clamps 105 to
        // 100; Hp 5, Amount -4.5 gives 0.5, then 0.
        var max = victim.HpBase > 0 ? victim.HpBase : float.MaxValue;
        var hp = Math.Clamp(victim.Hp + ev.Amount, 0f, max);
        if (hp < 1)
        {
            // Less than a whole point left is dead.
            hp = 0;
        }
        victim.Hp = hp;
    }
}

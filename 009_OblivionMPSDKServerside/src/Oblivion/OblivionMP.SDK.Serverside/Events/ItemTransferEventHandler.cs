/*
 * Handles each ItemTransferEvent in two stages. At validation the event is cancelled and a warning
 * is logged when the sending player has no main character with an Area scope. At apply the sender
 * is looked up again, and the player id, character, area id and event are passed to
 * ItemTransfers.Apply. The class registers itself with ServiceRegistry from a module initializer,
 * and Enabled reflects a switch it creates itself.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Items;
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.Events;

/// Item transfers (pickups, drops, containers, trades, pickpocketing, harvests),
/// carried out by ItemTransfers on behalf of the sender's main character.
[Service]
[Events]
internal sealed class ItemTransferEventHandler : IService
{
    private readonly IEntities _entities;
    private readonly ItemTransfers _itemTransfers;
    private readonly ILogger _logger;
    /// <summary>
    /// Built per instance rather than injected. Switched ignores changes, so toggling it affects
    /// only Enabled.
    /// </summary>
    private readonly ServiceSwitch _switch;

    public ItemTransferEventHandler(IEntities entities, ItemTransfers itemTransfers, ILogger logger)
    {
        _entities = entities;
        _itemTransfers = itemTransfers;
        _logger = logger;
        _switch = new ServiceSwitch();
    }

    /// A transfer is made by a main character standing in an area.
    [EventHandler(Stage.Validate)]
    public void OnItemTransferEventValidate(in ItemTransferEvent ev, EventContext ctx)
    {
        // Only whether the lookup succeeds matters here, so the character and area are discarded.
        if (!TryFindSender(ctx.Origin, out _, out _))
        {
            _logger.LogWarning("Item transfer ({Cause}) from {Origin}: the sender has no main character in an area",
                ev.Cause, ctx.Origin);
            ctx.Cancel();
        }
    }

    /// Carries out a transfer that passed validation.
    [EventHandler(Stage.Apply)]
    public void OnItemTransferEvent(in ItemTransferEvent ev, EventContext ctx)
    {
        // Repeats the lookup instead of reusing the result from validation. If it fails at this
        // point, nothing is applied and nothing is logged.
        if (TryFindSender(ctx.Origin, out var character, out var area))
            _itemTransfers.Apply(ctx.Origin, character, area, in ev);
    }

    private bool TryFindSender(PlayerId sender, out MainCharacter character, out AreaId area)
    {
        // Assigned up front so the out parameter has a value on the early return; TryLookup
        // assigns the character.
        area = default;
        // Short-circuits: the scope is only looked up once a character was found for the player.
        if (!_entities.TryLookup(sender, out character) ||
            !_entities.TryGetScope<MainCharacter, Area>(in character, out var scope))
            return false;

        area = scope.AreaId;
        return true;
    }

    #region Service wiring
    public bool Enabled => _switch.On;
    ServiceSwitch IService.Switch { get => _switch; }
    void IService.Switched(bool enabled) { }
    #endregion

    #region Module Registration
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;

        [ModuleInitializer]
        public static void Register()
        {
            // Keeps the registration from running twice if Register is called more than once.
            if (_registered)
                return;
            _registered = true;

            ServiceRegistry.Hold<ItemTransferEventHandler>();
        }
    }
    #endregion
}

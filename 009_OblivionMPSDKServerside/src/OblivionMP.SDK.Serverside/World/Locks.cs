using LiteNetLib;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.Items;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Events;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>
/// Replicated lock state and the lockpicking attempts behind it.
/// </summary>
/// <remarks>
/// A lock is held by a door or a container; a door linked to another door has its partner's lock
/// moved together with its own. The judge is pure and applies nothing.
/// </remarks>
[Service]
internal sealed partial class Locks
{
    private readonly IEntities _entities;
    private readonly WorldRefs _worldRefs;
    private readonly Inventories _inventories;
    private readonly IServerEvents _events;
    private readonly ILogger _logger;

    public Locks(
        IEntities entities,
        WorldRefs worldRefs,
        Inventories inventories,
        IServerEvents events,
        ILogger logger)
    {
        _entities = entities;
        _worldRefs = worldRefs;
        _inventories = inventories;
        _events = events;
        _logger = logger;
    }

    /// <summary>
    /// Judges a lockpicking claim without recording anything.
    /// </summary>
    /// <param name="picker">The player asking.</param>
    /// <param name="area">The area the lock is in.</param>
    /// <param name="refId">The form ref of the locked door or container.</param>
    /// <returns><c>null</c> when the attempt is allowed, otherwise why not.</returns>
    public LockpickReject? JudgeClaim(PlayerId picker, Area area, uint refId)
    {
        if (!_worldRefs.TryFindLock(refId, out var holder))
        {
            _logger.LogInformation(
                "Lockpick claim on {RefId:X} from {Picker}: no door or container holds that ref",
                refId, picker);

            return LockpickReject.NoLock;
        }

        var linked = _worldRefs.TryFindLinkedDoor(holder, out var partner);

        if (!Reaches(holder, linked, partner, area.AreaId))
        {
            _logger.LogInformation(
                "Lockpick claim on {RefId:X} from {Picker}: the picker is not in its area",
                refId, picker);

            return LockpickReject.NotInArea;
        }

        if (!holder.As<LockState>().IsLocked)
        {
            _logger.LogInformation(
                "Lockpick claim on {RefId:X} from {Picker}: it is not locked",
                refId, picker);

            return LockpickReject.NotLocked;
        }

        if (TryFindAttempt(refId, linked ? partner.RefId : 0, out var attempt) && attempt.Picker != picker)
        {
            _logger.LogInformation(
                "Lockpick claim on {RefId:X} from {Picker}: {Other} is picking it",
                refId, picker, attempt.Picker);

            return LockpickReject.SomeoneElsePicking;
        }

        return null;
    }

    /// <summary>
    /// Records that this player is picking a lock, if no-one is yet.
    /// </summary>
    /// <param name="picker">The player.</param>
    /// <param name="area">The area the lock is in, which also owns the attempt.</param>
    /// <param name="refId">The form ref of the locked door or container.</param>
    public void Start(PlayerId picker, Area area, uint refId)
    {
        var partnerRefId = _worldRefs.TryFindLock(refId, out var holder) && _worldRefs.TryFindLinkedDoor(holder, out var partner)
            ? partner.RefId
            : 0;

        if (TryFindAttempt(refId, partnerRefId, out var attempt))
        {
            return;
        }

        attempt = _entities.Create<LockpickAttempt>(Scope.Of(ref area));
        attempt.RefId = refId;
        attempt.Picker = picker;

        _logger.LogInformation("{Picker} picks {RefId:X}", picker, refId);
    }

    /// <summary>
    /// Releases a player's lockpicking attempt, if that player holds it.
    /// </summary>
    /// <param name="picker">The player.</param>
    /// <param name="refId">The form ref.</param>
    public void Release(PlayerId picker, uint refId)
    {
        var partnerRefId = _worldRefs.TryFindLock(refId, out var holder) && _worldRefs.TryFindLinkedDoor(holder, out var partner)
            ? partner.RefId
            : 0;

        if (!TryFindAttempt(refId, partnerRefId, out var attempt) || attempt.Picker != picker)
        {
            _logger.LogInformation("Lockpick release on {RefId:X} from {Picker}: no attempt of theirs", refId, picker);

            return;
        }

        _entities.Delete(ref attempt);

        _logger.LogInformation("{Picker} stopped picking {RefId:X}", picker, refId);
    }

    /// <summary>
    /// Judges a lock change without applying it.
    /// </summary>
    /// <param name="origin">Who sent it.</param>
    /// <param name="actor">The main character it is on behalf of, if anyone's.</param>
    /// <param name="area">The area of <paramref name="actor"/>, when one was resolved.</param>
    /// <param name="change">The change asked for.</param>
    /// <returns><c>null</c> when the change is allowed, otherwise why not.</returns>
    public LockChangeReject? JudgeChange(
        PlayerId origin, MainCharacter? actor, AreaId? area, in LockChangeEvent change)
    {
        if (!_worldRefs.TryFindLock(change.RefId, out var holder))
        {
            _logger.LogWarning("Lock change on {RefId:X} from {Origin}: no door or container holds that ref", change.RefId, origin);

            return LockChangeReject.NoLock;
        }

        var linked = _worldRefs.TryFindLinkedDoor(holder, out var partner);

        if (change.Source != LockChangeSource.Script && area is { } where && !Reaches(holder, linked, partner, where))
        {
            _logger.LogWarning("Lock change on {RefId:X} from {Origin}: the actor is not in its area", change.RefId, origin);

            return LockChangeReject.NotInArea;
        }

        var key = holder.As<LockSeedOrigin>().Key;
        var carriesKey = actor is { } who &&
                         key.Value != 0 &&
                         _inventories.Carries(EntityHandle.Of(ref who).As<Equipment>(), key);
        var holdsClaim = TryFindAttempt(change.RefId, linked ? partner.RefId : 0, out var attempt) && attempt.Picker == origin;

        var reject = Judge(change, key, carriesKey, holdsClaim);
        if (reject is { } reason)
        {
            _logger.LogWarning(
                "Lock change on {RefId:X} from {Origin} ({Source}) refused: {Reason}",
                change.RefId, origin, change.Source, reason);
        }

        return reject;
    }

    /// <summary>
    /// Moves the lock, and its partner, to what the change says, and ends any attempt at it once unlocked.
    /// </summary>
    /// <param name="origin">Who sent it.</param>
    /// <param name="change">The change, already judged.</param>
    public void Apply(PlayerId origin, in LockChangeEvent change)
    {
        if (!_worldRefs.TryFindLock(change.RefId, out var holder))
        {
            _logger.LogError("Lock change on {RefId:X} from {Origin} passed validation, yet no door or container holds that ref", change.RefId, origin);

            return;
        }

        var linked = _worldRefs.TryFindLinkedDoor(holder, out var partner);

        Set(holder.As<LockState>(), in change);

        if (linked)
        {
            Set(EntityHandle.Of(ref partner).As<LockState>(), in change);
        }

        if (!change.IsLocked && TryFindAttempt(change.RefId, linked ? partner.RefId : 0, out var attempt))
        {
            _entities.Delete(ref attempt);
        }

        _logger.LogInformation("{RefId:X} {Change} by {Origin} ({Source})", change.RefId, change.IsLocked ? "locked" : "unlocked", origin, change.Source);
    }

    /// <summary>
    /// Refuses a client's lock ask by marking this server's own lock state, and its partner's, as changed.
    /// </summary>
    /// <param name="refId">The form ref.</param>
    public void Refuse(uint refId)
    {
        if (!_worldRefs.TryFindLock(refId, out var holder))
        {
            return;
        }

        holder.GetComponent<LockComponent>().MarkAllChangedFromApi();

        if (_worldRefs.TryFindLinkedDoor(holder, out var partner))
        {
            EntityHandle.Of(ref partner).GetComponent<LockComponent>().MarkAllChangedFromApi();
        }
    }

    /// <summary>
    /// Decides a lock change by its source, without anything to apply it with.
    /// </summary>
    /// <param name="change">The change asked for.</param>
    /// <param name="key">The key the lock is keyed to, with a zero FormId when it is not.</param>
    /// <param name="carriesKey">
    /// Whether the actor is carrying <paramref name="key"/>. Only consulted for a
    /// <see cref="LockChangeSource.Key"/> that unlocks.
    /// </param>
    /// <param name="holdsClaim">Whether the sender holds the attempt at this lock.</param>
    /// <returns><c>null</c> when allowed, otherwise why not.</returns>
    public static LockChangeReject? Judge(in LockChangeEvent change, FormId key, bool carriesKey, bool holdsClaim)
    {
        return change.Source switch
        {
            LockChangeSource.Key when change.IsLocked => LockChangeReject.SourceCannotLock,
            LockChangeSource.Key when !(key.Value != 0 && carriesKey) => LockChangeReject.KeyMissing,

            LockChangeSource.Lockpick when change.IsLocked => LockChangeReject.SourceCannotLock,
            LockChangeSource.Lockpick when !holdsClaim => LockChangeReject.NoClaim,

            LockChangeSource.Key => null,
            LockChangeSource.Lockpick => null,

            LockChangeSource.Spell when !change.IsLocked => null,
            LockChangeSource.Spell => LockChangeReject.SourceCannotLock,

            LockChangeSource.Script => null,
            LockChangeSource.Engine => null,

            _ => throw new ArgumentOutOfRangeException(nameof(change), change.Source, "Unknown lock change source"),
        };
    }

    private void Start()
    {
        _events.OnPlayerLeftArea += OnPlayerLeftAreaHandler;
        _events.OnPlayerDisconnected += OnPlayerDisconnectedHandler;
    }

    private void Stop()
    {
        _events.OnPlayerLeftArea -= OnPlayerLeftAreaHandler;
        _events.OnPlayerDisconnected -= OnPlayerDisconnectedHandler;
    }

    private void OnPlayerLeftAreaHandler(PlayerId player, AreaId area)
    {
        ReleaseAll(player);
    }

    private void OnPlayerDisconnectedHandler(Player player, Guid braviLorId, DisconnectReason reason)
    {
        ReleaseAll(player.PlayerId);
    }

    private void ReleaseAll(PlayerId player)
    {
        var attempts = new List<LockpickAttempt>();

        using (var enumerator = _entities.Query<LockpickAttempt>().GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var attempt = enumerator.Current;
                if (attempt.Picker == player)
                {
                    attempts.Add(attempt);
                }
            }
        }

        foreach (var attempt in attempts)
        {
            var handle = attempt;
            _logger.LogInformation("{Player} left while picking {RefId:X}, the lock is free", player, handle.RefId);

            _entities.Delete(ref handle);
        }
    }

    private bool Reaches(EntityHandle holder, bool hasPartner, Door partner, AreaId area)
    {
        return _worldRefs.IsInArea(holder, area) ||
               (hasPartner && _worldRefs.IsInArea(EntityHandle.Of(ref partner), area));
    }

    private static void Set(LockState lockState, in LockChangeEvent change)
    {
        lockState.IsLocked = change.IsLocked;

        if (change.IsLocked && change.Level > 0)
        {
            lockState.Level = change.Level;
        }
    }

    private bool TryFindAttempt(uint refId, uint partnerRefId, out LockpickAttempt attempt)
    {
        using (var enumerator = _entities.Query<LockpickAttempt>().GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var found = enumerator.Current;
                if (found.RefId == refId || (partnerRefId != 0 && found.RefId == partnerRefId))
                {
                    attempt = found;
                    return true;
                }
            }
        }

        attempt = default;
        return false;
    }
}

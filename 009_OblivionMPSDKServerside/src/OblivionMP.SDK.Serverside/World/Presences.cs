using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>
/// Whether placed entities are enabled and whether they are destroyed.
/// </summary>
[Service]
internal sealed partial class Presences
{
    private readonly WorldRefs _worldRefs;
    private readonly ILogger _logger;

    public Presences(WorldRefs worldRefs, ILogger logger)
    {
        _worldRefs = worldRefs;
        _logger = logger;
    }

    /// <summary>
    /// Judges a presence change without applying it.
    /// </summary>
    /// <param name="origin">Who sent it.</param>
    /// <param name="refId">The form ref of the placed object.</param>
    /// <returns>Null when the change is allowed, otherwise why not.</returns>
    public PresenceChangeReject? Judge(PlayerId origin, uint refId)
    {
        if (!_worldRefs.TryFind(refId, out var entity) || !entity.TryAs<Presence>(out _))
        {
            _logger.LogWarning("Presence change on {RefId:X} from {Origin}: no entity with a presence holds that ref", refId, origin);

            return PresenceChangeReject.NoEntity;
        }

        return null;
    }

    /// <summary>
    /// Sets a placed object's disabled state or its destroyed flag.
    /// </summary>
    /// <param name="origin">Who sent it, for the log.</param>
    /// <param name="refId">The form ref of the placed object.</param>
    /// <param name="flag">Which flag.</param>
    /// <param name="value">What to set it to.</param>
    public void Change(PlayerId origin, uint refId, PresenceFlag flag, bool value)
    {
        if (!_worldRefs.TryFind(refId, out var entity) ||
            !entity.TryAs<Presence>(out var presence))
        {
            _logger.LogError("Presence change on {RefId:X} from {Origin} passed validation, yet no entity with a presence holds that ref", refId, origin);

            return;
        }

        switch (flag)
        {
            case PresenceFlag.Disabled:
                presence.IsDisabled = value;

                break;
            case PresenceFlag.Destroyed:
                presence.IsDestroyed = value;

                break;
            default:
                _logger.LogWarning("Presence change on {RefId:X} from {Origin}: unknown flag {Flag}", refId, origin, flag);

                return;
        }

        _logger.LogInformation("{RefId:X} {Flag} set to {Value} by a script of {Origin}", refId, flag, value, origin);
    }
}

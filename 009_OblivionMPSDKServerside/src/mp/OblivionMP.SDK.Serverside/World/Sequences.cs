/*
 * Checks and applies sequence changes sent by players. Judge accepts a change only when a live
 * entity with the given ref carries a Sequence component, and Change then writes the name of the
 * last finished sequence onto that component. Each call looks the ref up again through WorldRefs,
 * so an entity that disappears between the two calls is only logged. A module initializer
 * registers the service, and its own ServiceSwitch decides whether it is enabled.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Services;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>
///     Refusal gate for sequence events, identifying the sequence through its actor's RefID.
/// </summary>
[UsedImplicitly]
[Service]
internal sealed class Sequences : IService
{
    #region Constructors

    public Sequences(WorldRefs worldRefs, ILogger logger)
    {
        _worldRefs = worldRefs;
        _logger = logger;
        _switch = new ServiceSwitch();
    }

    #endregion

    #region Rpc Helpers

    /// <summary>
    ///     Whether a sequence change on <paramref name="refId" /> validates. <c>null</c> accepts it.
    /// </summary>
    public SequenceChangeReject? Judge(PlayerId origin, uint refId)
    {
        // Only the first entity carrying this ref is checked, so a match without a Sequence
        // component rejects the change.
        if (_worldRefs.TryFind(refId, out var entity) && entity.TryAs<Sequence>(out _))
        {
            return null;
        }

        _logger.LogWarning(
            "Sequence change on {RefId:X} from {Origin}: no entity with a sequence holds that ref",
            refId,
            origin
        );

        return SequenceChangeReject.NoEntity;
    }

    /// <summary>
    ///     Applies a sequence change to the entity holding <paramref name="refId" />. Callers run
    ///     <see cref="Judge" />; finding the ref gone anyway only logs.
    /// </summary>
    public void Change(PlayerId origin, uint refId, string lastFinished)
    {
        // Same lookup as Judge; failing here means the world changed after validation, so nothing
        // is written.
        if (!_worldRefs.TryFind(refId, out var entity) || !entity.TryAs<Sequence>(out var sequence))
        {
            _logger.LogError(
                "Sequence change on {RefId:X} from {Origin} passed validation, yet no entity with a sequence holds that ref",
                refId,
                origin
            );

            return;
        }

        // Overwrites the previous value, so only the most recent finished sequence is kept.
        sequence.LastFinished = new NativeString64(lastFinished, false);

        _logger.LogInformation(
            "{RefId:X} finished sequence '{Sequence}' by a script of {Origin}",
            refId,
            lastFinished,
            origin
        );
    }

    #endregion

    #region IService Implementation

    public bool Enabled => _switch.On;

    ServiceSwitch IService.Switch => _switch;

    /// <summary>
    /// Toggling the switch needs no extra work here; Enabled reads the switch directly.
    /// </summary>
    void IService.Switched(bool enabled) { }

    #endregion

    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generator")]
    internal static class Registration
    {
        private static bool _registered;

        [ModuleInitializer]
        public static void Register()
        {
            // The flag makes repeated Register calls do nothing, so the service is held only once.
            if (_registered)
            {
                return;
            }

            _registered = true;
            ServiceRegistry.Hold<Sequences>();
        }
    }

    #region Fields

    private readonly WorldRefs _worldRefs;
    private readonly ILogger _logger;

    private readonly ServiceSwitch _switch;

    #endregion
}

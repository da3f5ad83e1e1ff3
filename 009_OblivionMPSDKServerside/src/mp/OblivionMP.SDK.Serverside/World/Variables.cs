using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Services;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>
///     Refusal gate and merge for script variable changes, keyed on the owning object's RefID.
/// </summary>
[UsedImplicitly]
[Service]
internal sealed class Variables : IService
{
    #region Constructors

    public Variables(WorldRefs worldRefs, ILogger logger)
    {
        _worldRefs = worldRefs;
        _logger = logger;
        _switch = new ServiceSwitch();
    }

    #endregion

    #region Rpc Helpers

    /// <summary>
    ///     Whether a variables change on <paramref name="refId" /> validates. <c>null</c> accepts it.
    /// </summary>
    public ScriptVariablesChangeReject? Judge(PlayerId origin, uint refId)
    {
        if (_worldRefs.TryFind(refId, out var entity) && entity.TryAs<ScriptVariables>(out _))
        {
            return null;
        }

        _logger.LogWarning(
            "Script variables change on {RefId:X} from {Origin}: no entity with script variables holds that ref",
            refId,
            origin
        );

        return ScriptVariablesChangeReject.NoEntity;
    }

    /// <summary>
    ///     Merges <paramref name="data" /> into the variables of the entity holding
    ///     <paramref name="refId" /> and advances its roll index. Callers run <see cref="Judge" />;
    ///     finding the ref gone anyway only logs.
    /// </summary>
    public void Change(PlayerId origin, uint refId, in ScriptVariablesData data)
    {
        if (!_worldRefs.TryFind(refId, out var entity) || !entity.TryAs<ScriptVariables>(out var refVars))
        {
            _logger.LogError(
                "Script variables change on {RefId:X} from {Origin} passed validation, yet no entity with script variables holds that ref",
                refId,
                origin
            );

            return;
        }

        var merged = Normalize([.. refVars.GetVariables(), .. data.Variables]);
        refVars.ClearVariables();

        foreach (var variable in merged)
        {
            var added = variable;
            refVars.AddVariables(ref added);
        }

        refVars.RollIndex = NextRollIndex(refVars.RollIndex, data.RollIndex);

        _logger.LogDebug(
            "{RefId:X} script variables written by {Origin}: {Count} variables, roll index {RollIndex}",
            refId,
            origin,
            data.Variables.Count,
            refVars.RollIndex
        );
    }

    /// <summary>
    ///     The merged variables of an owner: a later write per <see cref="ScriptVariable.Id" /> wins,
    ///     ordered by ID. IDs are a per-script namespace, so the merge is by ID rather than by
    ///     position.
    /// </summary>
    public static List<ScriptVariable> Normalize(IEnumerable<ScriptVariable> incoming)
    {
        var latest = new SortedDictionary<int, double>();

        foreach (var variable in incoming)
        {
            latest[variable.Id] = variable.Value;
        }

        var result = new List<ScriptVariable>(latest.Count);

        foreach (var (id, value) in latest)
        {
            result.Add(new ScriptVariable(id, value));
        }

        return result;
    }

    /// <summary>
    ///     Stamps only move forward: a report stale against what the owner already applied never
    ///     rewrites its newer state.
    /// </summary>
    public static uint NextRollIndex(uint current, uint incoming)
        => Math.Max(current, incoming);

    #endregion

    #region IService Implementation

    public bool Enabled => _switch.On;

    ServiceSwitch IService.Switch => _switch;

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
            if (_registered)
            {
                return;
            }

            _registered = true;
            ServiceRegistry.Hold<Variables>();
        }
    }

    #region Fields

    private readonly WorldRefs _worldRefs;
    private readonly ILogger _logger;

    private readonly ServiceSwitch _switch;

    #endregion
}

using System;

using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.World;

using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside;

/// <summary>
/// Turns a ref id in hand into the rule that governs it - its run policy, its target policy, and a
/// judgement of whether a pending event against it should run at all.
/// </summary>
internal sealed class ScriptPolicies
{
    private readonly IEntities _entities;
    private readonly WorldRefs _worldRefs;

    public ScriptPolicies(IEntities entities, WorldRefs worldRefs)
    {
        _entities = entities;
        _worldRefs = worldRefs;
    }

    /// <summary>
    /// The policy a ref runs by: its own stamp, else the world's actor default for characters and the
    /// world's object default for anything else. An unknown ref counts as a character when
    /// <paramref name="actorWhenUnknown"/> is set.
    /// </summary>
    public ScriptRunPolicy RunPolicyOf(uint refId, bool actorWhenUnknown = false)
    {
        var isActor = actorWhenUnknown;

        if (_worldRefs.TryFind(refId, out var handle))
        {
            isActor = handle.TryAs<Character>(out _);

            if (handle.TryAs<ScriptPolicy>(out var stamp) && stamp.Run != ScriptRunPolicy.SessionDefault)
                return stamp.Run;
        }

        var world = _entities.World;
        return isActor ? Of(world.Actors) : Of(world.Objects);
    }

    /// <summary>
    /// The target policy of one ref - its own stamp over the world's default, Random when neither is set.
    /// </summary>
    public ScriptTargetPolicy TargetPolicyOf(uint refId)
    {
        if (_worldRefs.TryFind(refId, out var handle)
            && handle.TryAs<ScriptPolicy>(out var stamp)
            && stamp.Target != ScriptTargetPolicy.SessionDefault)
        {
            return stamp.Target;
        }

        var target = _entities.World.Targets;
        return target != ScriptTargetPolicy.SessionDefault ? target : ScriptTargetPolicy.Everywhere;
    }

    /// <summary>
    /// Whether a ref's target policy is Claimed.
    /// </summary>
    public bool IsClaimed(uint refId) => TargetPolicyOf(refId) == ScriptTargetPolicy.AuthorityOnly;

    /// <summary>
    /// Whether a ref keeps one run state per player rather than one for the world.
    /// </summary>
    public bool IsPerPlayer(uint refId) => RunPolicyOf(refId) == ScriptRunPolicy.PerPlayer;

    /// <summary>
    /// The reject an event against this ref gets under its run policy, or null when it should run.
    /// </summary>
    public ScriptEventReject? JudgeScriptEvent(uint refId) => Judge(RunPolicyOf(refId));

    /// <summary>
    /// The reject a dialogue result gets, resolved against the speaker's policy or the world's own.
    /// </summary>
    public ScriptEventReject? JudgeDialogueResult(uint speakerRefId)
    {
        return _entities.World.DialogueResults switch
        {
            DialogueResultPolicy.Run => Judge(RunPolicyOf(speakerRefId, actorWhenUnknown: true)),
            DialogueResultPolicy.Block => ScriptEventReject.Blocked,
            var other => throw new ArgumentOutOfRangeException(nameof(other), other, "Unknown dialogue result policy")
        };
    }

    /// <summary>
    /// What one concrete run policy does with an event, or null when it runs. Any other value is not a
    /// rule a ref runs by.
    /// </summary>
    public static ScriptEventReject? Judge(ScriptRunPolicy run)
    {
        return run switch
        {
            ScriptRunPolicy.Run => null,
            ScriptRunPolicy.Block => ScriptEventReject.Blocked,
            ScriptRunPolicy.OwnerOnly => ScriptEventReject.OwnerOnly,
            ScriptRunPolicy.PerPlayer => ScriptEventReject.PerPlayer,
            _ => throw new ArgumentOutOfRangeException(nameof(run), run, "Not a rule a ref runs by")
        };
    }

    private static ScriptRunPolicy Of(ActorScriptPolicy actors) => actors switch
    {
        ActorScriptPolicy.Run => ScriptRunPolicy.Run,
        ActorScriptPolicy.Block => ScriptRunPolicy.Block,
        ActorScriptPolicy.OwnerOnly => ScriptRunPolicy.OwnerOnly,
        var other => throw new ArgumentOutOfRangeException(nameof(actors), other, "Unknown actor script policy")
    };

    private static ScriptRunPolicy Of(ObjectScriptPolicy objects) => objects switch
    {
        ObjectScriptPolicy.Run => ScriptRunPolicy.Run,
        ObjectScriptPolicy.Block => ScriptRunPolicy.Block,
        ObjectScriptPolicy.OwnerOnly => ScriptRunPolicy.OwnerOnly,
        var other => throw new ArgumentOutOfRangeException(nameof(objects), other, "Unknown object script policy")
    };
}

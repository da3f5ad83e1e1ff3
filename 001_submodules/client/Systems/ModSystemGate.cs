using BraviLor.SDK.Client.Entities;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;

namespace BraviLor.SDK.Client.Systems;

/// <summary>
/// Holds the mods' updates back until the relay has replicated the world entity, and again while it is gone: the
/// mod systems after this one in its group run only while the gate is open.
/// </summary>
public sealed class ModSystemGate(IEntities entities, ILogger logger) : BaseSystem
{
    public bool IsOpen { get; private set; }

    protected override void OnUpdateGroup()
    {
        bool open = entities.TryGetWorld(out _);
        if (open != IsOpen)
            logger.LogInformation(open ? "The world is replicated: mod updates run" : "The world is gone: mod updates wait");
        IsOpen = open;
        if (ParentGroup?.FindSystem<ModSystemUpdates>() is { } updates)
            updates.Enabled = open;
    }
}

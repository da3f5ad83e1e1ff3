using Friflo.Engine.ECS;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMp.Quests.Serverside.Objectives;

/// Reach a given exterior or interior cell, for the audience of its quest instance
public struct ReachObjectiveComponent : IComponent
{
    public ParentCellKind Kind;

    /// When set, any cell of the same kind completes it
    public bool AnyCell;

    public int X;

    public int Y;
}

using System;

namespace OblivionMp.Quests.Serverside.State;

/// <summary>
/// Signals a change to a quest instance. Projections that must react to a
/// quest change -- the dialogue projection re-applies its topics -- subscribe
/// here.
/// </summary>
internal sealed class QuestInstanceNotifier
{
    public event Action
        OnChanged;


    public void NotifyChanged()
        => OnChanged?.Invoke();
}

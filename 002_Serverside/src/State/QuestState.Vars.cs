using OblivionMp.Quests.Serverside.Archetypes;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Quests.Serverside.State;

internal sealed partial class QuestState
{
    /// <summary>
    /// The instance's variable of that name, when it has one.
    /// </summary>
    private bool TryFindVar(QuestInstance instance, string name, out QuestVar found)
    {
        foreach (var var in _entities.Query<QuestVar>().InScope(instance))
        {
            if (var.Name.ToString() == name)
            {
                found = var;
                return true;
            }
        }


        found = default;
        return false;
    }
}

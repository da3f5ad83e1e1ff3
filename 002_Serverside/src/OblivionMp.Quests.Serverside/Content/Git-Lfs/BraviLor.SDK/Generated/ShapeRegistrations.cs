/*
 * Calls the static Register method of each archetype declaration, the Mod entry, and the
 * objective, progression and projection components. They run in one fixed sequence, so one call to
 * RegisterAll registers all of them.
 */
#pragma warning disable CS1591
namespace BraviLor.SDK.Generated;

[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
internal static class ShapeRegistrations
{
    public static void RegisterAll()
    {
        global::OblivionMp.Quests.Serverside.Archetypes.CollectObjectiveDeclared.Register();
        global::OblivionMp.Quests.Serverside.Archetypes.QuestInstanceDeclared.Register();
        global::OblivionMp.Quests.Serverside.Archetypes.QuestVarDeclared.Register();
        global::OblivionMp.Quests.Serverside.Archetypes.ReachObjectiveDeclared.Register();
        global::OblivionMp.Quests.Serverside.Archetypes.TalkObjectiveDeclared.Register();
        // Mod.Registration.Register also runs as a module initializer, so whichever call comes
        // second returns early on its flag without declaring Mod again.
        global::OblivionMp.Quests.Serverside.Mod.Registration.Register();
        global::OblivionMp.Quests.Serverside.Objectives.CollectObjectives.Registration.Register();
        global::OblivionMp.Quests.Serverside.Objectives.ReachObjectives.Registration.Register();
        global::OblivionMp.Quests.Serverside.Objectives.TalkObjectives.Registration.Register();
        global::OblivionMp.Quests.Serverside.Progression.QuestAutoStart.Registration.Register();
        global::OblivionMp.Quests.Serverside.Progression.QuestStages.Registration.Register();
        global::OblivionMp.Quests.Serverside.Projection.DialogueProjection.Registration.Register();
        global::OblivionMp.Quests.Serverside.Projection.JournalProjection.Registration.Register();
    }
}

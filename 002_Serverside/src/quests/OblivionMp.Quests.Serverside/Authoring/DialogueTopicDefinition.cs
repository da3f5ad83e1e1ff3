namespace OblivionMp.Quests.Serverside.Authoring;

/// <summary>
/// One authored piece of conversation: the subject line which opens it in the
/// player's menu, and the lines which answer it one after another.
/// <para>
/// The topic id is the FNV-1a hash of the quest key and the topic name, so a
/// name only has to be unique within its quest.
/// </para>
/// </summary>
/// <param name="TopicId">The id the client will key the wire packet with: the hash of the quest key and name.</param>
/// <param name="QuestId">The quest which owns it.</param>
/// <param name="Name">The subject line the player sees, and the quest-unique key underneath it.</param>
/// <param name="SpeakerBaseId">The base record the topic is filed under.</param>
/// <param name="Window">The stage window which gates it.</param>
/// <param name="Lines">The responses, spoken one by one.</param>
public sealed record DialogueTopicDefinition(
    uint TopicId,
    uint QuestId,
    string Name,
    uint SpeakerBaseId,
    StageWindow Window,
    string[] Lines);

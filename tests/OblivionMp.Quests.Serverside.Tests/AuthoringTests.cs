/*
 * Checks the quest authoring API: stable FNV-1a ids for quest and topic keys, refusal of texts
 * past their UTF-8 byte budgets and of repeated keys, and the ordering of stages. Quests are
 * defined on a QuestCatalog, extended through the returned builder with stages and topics, and
 * finished with Build, which itself refuses incomplete definitions.
 */
using OblivionMp.Quests.Serverside.Authoring;

namespace OblivionMp.Quests.Serverside.Tests;

public class AuthoringTests
{
    [Fact]
    public void Quest_and_topic_ids_are_the_FNV1a_hashes_of_their_keys()
    {
        var builder = new QuestCatalog().Define("a", "A");
        var topic = builder.Topic("t", 1, StageWindow.Always, "line");
        var quest = builder.Stage(0, "x").Build();

        // Pins the quest id of key "a" to a fixed value, so any change to the hash breaks it.
        Assert.Equal(0xE40C292Cu, quest.QuestId);
        // A topic's id hashes the quest key and the topic key joined by a slash.
        Assert.Equal(QuestCatalog.StableId("a/t"), topic.TopicId);
        Assert.Equal(quest.QuestId, topic.QuestId);
    }

    [Fact]
    public void Names_texts_and_lines_past_their_byte_budgets_and_repeated_keys_are_refused()
    {
        var catalog = new QuestCatalog();
        // 32 'é' is 64 bytes in UTF-8, one past the 63-byte name budget that the 63 'n' below
        // fills exactly, so the limit counts bytes, not characters.
        Assert.Throws<ArgumentException>(() => catalog.Define("long", new string('é', 32)));
        var quest = catalog.Define("q", new string('n', 63));
        Assert.Throws<InvalidOperationException>(() => catalog.Define("q", "again"));

        // Stage text allows 255 bytes, and a second stage with the same number is refused with
        // InvalidOperationException.
        Assert.Throws<ArgumentException>(() => quest.Stage(10, new string('x', 256)));
        quest.Stage(10, new string('x', 255));
        Assert.Throws<InvalidOperationException>(() => quest.Stage(10, "twice"));

        // A topic key of 64 bytes, a line of 256 bytes and a topic with no lines are all refused.
        Assert.Throws<ArgumentException>(() => quest.Topic(new string('t', 64), 0, StageWindow.Always, "line"));
        Assert.Throws<ArgumentException>(() => quest.Topic("long line", 0, StageWindow.Always, new string('l', 256)));
        Assert.Throws<ArgumentException>(() => quest.Topic("silent", 0, StageWindow.Always));
        quest.Topic("t", 0, StageWindow.Always, "line");
        Assert.Throws<InvalidOperationException>(() => quest.Topic("t", 0, StageWindow.Always, "line"));
    }

    [Fact]
    public void Stages_lead_to_the_nearest_declared_stage_above_whatever_order_they_were_declared_in()
    {
        // Stages declared out of order (30, 10, 20) still advance by number.
        var quest = new QuestCatalog().Define("order", "Order").Stage(30, "c").Stage(10, "a").Stage(20, "b").Build();

        Assert.True(quest.TryGetNextStage(10, out var next));
        Assert.Equal(20, next);
        // From 25, which is not itself a stage, the next declared stage above is 30.
        Assert.True(quest.TryGetNextStage(25, out next));
        Assert.Equal(30, next);
        Assert.False(quest.TryGetNextStage(30, out _));
        // Build refuses a quest with no stages, and an auto-start stage (20) that was never
        // declared.
        Assert.Throws<InvalidOperationException>(() => new QuestCatalog().Define("none", "None").Build());
        Assert.Throws<InvalidOperationException>(() => new QuestCatalog().Define("auto", "Auto").Stage(10, "a").AutoStartForPlayer(20).Build());
    }
}

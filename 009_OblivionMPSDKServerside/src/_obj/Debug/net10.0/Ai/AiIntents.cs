namespace OblivionMP.SDK.Serverside.Ai;

using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>
/// The brain's intent queue: an <see cref="Npc"/>'s intents, ordered by a
/// monotonic <see cref="AiIntentEntry.Seq"/>.
/// </summary>
public static class AiIntents
{
    /// <summary>
    /// Appends <paramref name="intent"/>, assigning it the next monotonic
    /// sequence. Returns the assigned <see cref="AiIntentEntry.Seq"/>.
    /// </summary>
    public static ushort Enqueue(Npc npc, AiIntentEntry intent)
    {
        intent.Seq = AiIntentSequence.Next(npc.LastSeq);
        npc.LastSeq = intent.Seq;
        npc.AddQueue(intent);
        return intent.Seq;
    }

    /// <summary> Clears the intent queue. </summary>
    public static void Clear(Npc npc) => npc.ClearQueue();
}

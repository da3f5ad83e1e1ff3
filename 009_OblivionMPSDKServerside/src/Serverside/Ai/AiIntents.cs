/*
 * Stamps each intent queued on an NPC with the next sequence after the NPC's last one, saves that
 * as the new last, then queues it.
 */
using OblivionMp.Sdk.Common.Archetypes;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMp.Sdk.Serverside.Ai;

public static class AiIntents
{
	public static ushort Enqueue(Npc npc, AiIntentEntry intent)
	{
		intent.Seq = AiIntentSequence.Next(npc.LastSeq);
		npc.LastSeq = intent.Seq;
		npc.AddQueue(ref intent);
		return intent.Seq;
	}

	public static void Clear(Npc npc)
	{
		npc.ClearQueue();
	}
}

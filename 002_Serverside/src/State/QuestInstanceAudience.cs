/*
 * Turns a quest instance's audience kind into the Audience value that item takes and other
 * player-scoped work use, covering either the whole world or one player.
 */
using System;
using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMP.SDK.Serverside;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMp.Quests.Serverside.State;

internal static class QuestInstanceAudience
{
    /// <summary>
    /// The set of players a quest instance is about.
    /// </summary>
    public static Audience ToAudience(this QuestInstance instance)
    {
        switch (instance.Audience)
        {
            case AudienceKind.World:
                return Audience.World;


            case AudienceKind.Player:
                // AudiencePlayer is read only for Player audiences.
                return Audience.ForPlayer(instance.AudiencePlayer);


            default:
                // Any other AudienceKind value throws instead of falling back to some audience.
                throw new ArgumentOutOfRangeException(nameof(instance), $"Unhandled quest audience {instance.Audience}");
        }
    }
}

/*
 * Each test joins player 1 to the seeded cell and player 2 to the same cell. It then raises events
 * on one game and waits for what the other game or the server logs. Each game sees its own
 * character as ref 0x14 and the other player's as 0xFF000800, so refs are translated on the way.
 */
using System.Text.RegularExpressions;

namespace OblivionMpCSharpMod.Tests;

// Player 1's game and player 2's in the seeded cell, each with the other's character:
// a game event raised on one goes through the mod's sender, the relay and the other mod's handler to the other game,
// or to the server's handler.
[Collection("console")]
public sealed class GameEventTests : RelayRun
{
    public GameEventTests()
    {
        JoinSeededCell();
        JoinOtherClient();
    }

    [Fact]
    public void An_actors_event_is_played_on_the_other_game_with_the_values_sent()
    {
        // Raised on player 1 with 0x14 and then 0xFF000800. Player 2 plays it with Attacker
        // FF000800, which is player 1's character there, and Struck 00000014, its own character.
        Game("raise MeleeHit 0x14 0xFF000800 1 1.5 2");

        Until(() => OtherLog.Contains("plays MeleeHitEvent(Attacker=ref FF000800, Struck=ref 00000014, IsPowerAttack=1, CritDamageMultiplier=1.5, ActionIndex=2)"),
            "player 2's game plays the hit of player 1's character on its own");
    }

    [Fact]
    public void An_event_naming_a_form_is_played_with_the_receivers_form_id()
    {
        // Form 0xF arrives as FormId 15, which is the same form on the receiver in this setup.
        Game("raise PlayerConsume 0x14 0xF Eat");

        Until(() => OtherLog.Contains("plays PlayerConsumeEvent(Actor=ref FF000800, FormId=15, Kind=Eat)"), "player 2's game plays it");
    }

    [Fact]
    public void A_group_time_skip_is_applied_by_the_area_master()
    {
        // Player 2 asks, and player 1 applies the skip as the area's master and plays the result;
        // player 2 applies nothing.
        Other("raise GroupTimeSkipRequest 12 3 30");

        Until(() => ClientLog.Contains("Applying group time-skip on master: gameHour=12 days=3"), "player 1, the area's master, applies it");
        Until(() => ClientLog.Contains("plays GroupTimeSkipResultEvent(GameHour=12, GameDaysPassed=3, TimeScale=30, Accepted=1, Reason=None)"), "in its game");
        Assert.DoesNotContain("Applying group time-skip", OtherLog);
    }

    [Fact]
    public void A_health_change_goes_to_the_server_which_applies_the_owners_and_drops_anothers()
    {
        // Reads player 1's character entity id from the server log, so the entity can be shown
        // after the changes.
        var character = Regex.Match(ServerLog, "player 1's MainCharacter is entity (\\d+)").Groups[1].Value;

        Game("raise HealthChanged 0x14 0 25");
        Game("raise HealthChanged 0x14 0xFF000800 -10");

        Until(() => ServerLog.Contains("dropped: source entity"), "the change reported for player 2's character is dropped");
        Server($"show {character}");
        Until(() => ServerLog.Contains("VitalsComponent: IsDead=False, Hp=25,"), "the change to player 1's own character is applied");
    }

    [Fact]
    public void An_actor_without_an_entity_is_not_sent_and_an_entity_not_mapped_on_the_receiver_is_not_played()
    {
        Game("actors NPC 0x11010:0x22001");
        Game("discovered");
        Until(() => ClientLog.Contains("actor ref 00011010 is entity"), "the NPC is mapped on player 1's game");
        // 0x11020 appears in the game without being mapped to an entity, while 0x11010 was mapped
        // after discovery.
        Game("appear 0x11020 0x22001");

        Game("raise MeleeHit 0x14 0x11020 0 1 8");
        Game("raise MeleeHit 0x14 0x11010 0 1 7");

        Until(() => Regex.IsMatch(OtherLog, "Struck entity not found: \\d+"), "player 2 has no actor for the NPC");
        Assert.Matches("Struck entity not found: \\d+", ClientLog);
        Assert.DoesNotContain("plays MeleeHitEvent", OtherLog);
    }
}

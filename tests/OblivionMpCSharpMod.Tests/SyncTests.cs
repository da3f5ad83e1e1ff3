using System.Text.RegularExpressions;

namespace OblivionMpCSharpMod.Tests;

// The sync systems over two games in the seeded cell: what the owner's game writes into its character goes through
// the server to the other game, which applies it; what the server holds reaches the games.
[Collection("console")]
public sealed class SyncTests : RelayRun
{
    public SyncTests()
    {
        // Player 1 must be in the cell first, because JoinOtherClient waits until each game shows
        // the other's character. Game and ClientLog belong to player 1; Other and OtherLog belong
        // to player 2.
        JoinSeededCell();
        JoinOtherClient();
    }

    [Fact]
    public void The_owners_movement_equipment_and_health_are_applied_on_the_other_game_the_movement_interpolated()
    {
        Game("walk 100 200 50 1.5");
        Game("equip 0x21006 1");
        Game("hp 80");

        // The position <100, 200, 50> and rotation 1.5 expected here are the values given to walk
        // above. FF000800 is player 1's character as player 2's game refers to it.
        Until(() => OtherLog.Contains("ref FF000800 <- LocalInterpolationComponent<TransformComponent>(Current={Position=<100, 200, 50>, Rotation=1.5"), "player 1's character arrives");
        // The lookahead (?!100,) needs at least one logged position whose x is not 100. For
        // example "Position=<37.5, " matches and "Position=<100, " does not, so an in-between
        // value proves the movement was interpolated rather than jumped.
        Assert.Matches("ref FF000800 <- LocalInterpolationComponent<TransformComponent>\\(Current=\\{Position=<(?!100,)[0-9.]+, ", OtherLog);
        // 135174 is 0x21006 in decimal, the item equipped above.
        Until(() => OtherLog.Contains("ref FF000800 <- LocalEquipmentComponent(ItemsCount=1 [{FormId=135174, Count=1,"), "its equipment, in player 2's form ids");
        Until(() => OtherLog.Contains("ref FF000800 <- VitalsComponent(IsDead=False, Hp=80,"), "its health");
        // The owner's game reports its character and never applies it.
        Assert.DoesNotContain("ref 00000014 <-", ClientLog);
    }

    [Fact]
    public void What_the_server_holds_reaches_the_games_and_refs_the_game_lacks_are_brought()
    {
        Game("discovered");
        Server("set 5 TimeComponent.GameHour 11");

        Until(() => ClientLog.Contains("entity 5 <- TimeComponent(GameHour=11,"), "the area's time");
        // Entity 9's RefId appears unpadded as 11002, and the brought ref appears padded as
        // 00011002.
        Until(() => ClientLog.Contains("No actor found for entity 9 with RefId 11002") && ClientLog.Contains("brought ref 00011002"), "the chest's ref is brought");
        Until(() => ClientLog.Contains("ref 00011002 <- LocalContainerItemsComponent(ItemsCount=1 [{FormId=15, Count="), "the chest holds its items");
        // Player 2's game gets the plant too, although only player 1 typed "discovered".
        Until(() => OtherLog.Contains("ref 00011003 <- FloraComponent(IsHarvested=False"), "the plant, on player 2's game too");
    }

    [Fact]
    public void A_summon_goes_through_the_server_is_claimed_by_its_casters_game_and_its_end_deletes_it()
    {
        Game("discovered");
        Game("summon 0x22001 30");

        Until(() => ServerLog.Contains("SummonRequested (OblivionMP.SDK.Common) from player 1 handled"), "the server handles the request");
        Until(() => ClientLog.Contains("is a summon of ref 00000014"), "player 1's game claims the summon for the player");
        // The entity id is not fixed, so it is matched with \d+.
        Until(() => Regex.IsMatch(OtherLog, "spawned 1 x form 00022001 \\(level 1\\) for entity \\d+"), "player 2's game shows it");

        Game("unsummon 1");

        Until(() => ServerLog.Contains("Summon 1 of 1 ended, entity OblivionMP.SDK.Common.Archetypes.ServerSummon deleted"), "the server deletes it");
        // FF000801 is one past the FF000800 that player 2's game uses for player 1's character.
        Until(() => OtherLog.Contains("despawned actor ref FF000801"), "player 2's game despawns it");
    }

    [Fact]
    public void A_form_one_player_makes_is_made_once_on_the_others_game_and_named_by_it_there()
    {
        Game("make spell 0xFF000123 Fire Bolt");
        Until(() => ServerLog.Contains("player 1 made SpellForm entity"), "the relay takes the form entity");
        Until(() => OtherLog.Contains("made spell form FF000900 for form entity"), "player 2's game makes its own copy");

        Game("raise SpellCast 0x14 0xFF000123");

        // The interpolated 0xFF000900u prints in decimal as 4278192384. The cast names player 1's
        // character (0x14 on its own game) by player 2's ref FF000800, and the form by player 2's
        // copy, not 0xFF000123.
        Until(() => OtherLog.Contains($"plays SpellCastEvent(Caster=ref FF000800, MagicFormId={0xFF000900u})"), "the cast names player 2's copy");
        // Exactly one copy is made, even after the cast refers to the form again.
        Assert.Equal(1, Count(OtherLog, "made spell form"));
    }

    [Fact]
    public void A_dynamic_form_with_no_form_entity_is_not_sent()
    {
        // No "make" command came first, so FF000123 has no form entity.
        Game("raise SpellCast 0x14 0xFF000123");

        Until(() => ClientLog.Contains("No form entity for dynamic form FF000123, dropping spell cast"), "the cast is dropped");
        // Checks OtherLog at the moment the drop has been logged.
        Assert.DoesNotContain("plays SpellCastEvent", OtherLog);
    }
}

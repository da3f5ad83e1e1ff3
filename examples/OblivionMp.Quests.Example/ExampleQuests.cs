using System.Runtime.CompilerServices;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Services;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.Objectives;

namespace OblivionMp.Quests.Example;

/// <summary>
/// Two quests: "A Tithe for the Chapel", started for each player (step outside, bring 5 gold, which the chapel
/// takes, then tell the priest, which rings the bells: sets the world flag <see cref="BellsFlag"/>), and
/// "The Bells Ring", a world quest started once that flag reaches 1.
/// </summary>
[Service]
internal sealed class ExampleQuests(QuestCatalog quests) : IService, IStartedService
{
    public const string BellsFlag = "example.bells";

    private const uint Gold = 0xF;

    // The base record the topic is filed under; any speaker will do for the example.
    private const uint Priest = 0x0001_0001;

    private readonly ServiceSwitch _switch = new();

    ServiceSwitch IService.Switch => _switch;

    void IService.Switched(bool enabled)
    {
    }

    void IStartedService.Start()
    {
        var tithe = quests.Define("example.tithe", "A Tithe for the Chapel");
        var paid = tithe.Topic("The tithe is paid", Priest, StageWindow.From(30),
            "The Nine thank you. Go in peace.");
        tithe
            .Stage(10, "The chapel wants word from outside the city walls.", Objective.ReachAnyExterior())
            .Stage(20, "The chapel asks a tithe of 5 gold.", context => context.TakeGold(5), Objective.Collect(Gold, 5))
            .Stage(30, "The tithe is paid. I should tell the priest.", context => context.SetWorldFlag(BellsFlag, 1),
                Objective.Talk(paid))
            .AutoStartForPlayer(10)
            .Build();

        quests.Define("example.bells", "The Bells Ring")
            .Stage(10, "The bells ring across Cyrodiil. Someone should look indoors.", Objective.ReachAnyInterior())
            .AutoStartForWorld(10, world => world.GetWorldFlag(BellsFlag) >= 1)
            .Build();
    }

    internal static class Registration
    {
        [ModuleInitializer]
        public static void Register() => ServiceRegistry.Hold<ExampleQuests>();
    }
}

using OblivionMp.Quests.Serverside.Archetypes;
using OblivionMp.Quests.Serverside.State;
using OblivionMp.Quests.Serverside.World;

namespace OblivionMp.Quests.Serverside.Authoring;

/// <summary>
/// Handle granted to a quest during one completion callback, giving access to
/// the instance's variables, the world flags and the audience's inventory.
/// </summary>
public sealed class QuestStageContext
{
    /// <summary>
    /// Every item call below passes this audience, so a context only ever takes from the inventory
    /// it was built for.
    /// </summary>
    private readonly OblivionMP.SDK.Serverside.Audience _audience;
    private readonly QuestState _state;
    private readonly WorldFlags _world;
    private readonly AudienceInventory _inventory;

    /// <summary>
    /// Internal, so code outside this assembly never builds a context and reaches state only
    /// through the one it is handed.
    /// </summary>
    internal QuestStageContext(
        QuestInstance instance,
        OblivionMP.SDK.Serverside.Audience audience,
        QuestState state,
        WorldFlags world,
        AudienceInventory inventory)
    {
        // GetVar and SetVar key on this instance, so variables of any other instance stay out of
        // reach through this context.
        Instance = instance;
        _audience = audience;
        _state = state;
        _world = world;
        _inventory = inventory;
    }

    /// <summary>The instance whose stage completed.</summary>
    public QuestInstance Instance { get; }

    /// <summary>Per-instance quest variable.</summary>
    public int GetVar(string name) => _state.GetVar(Instance, name);

    /// <inheritdoc cref="GetVar(string)"/>
    public void SetVar(string name, int value) => _state.SetVar(Instance, name, value);

    /// <summary>Session-scoped world number, shared by every audience.</summary>
    public float GetWorldFlag(string name) => _world.Get(name);

    /// <inheritdoc cref="GetWorldFlag(string)"/>
    public void SetWorldFlag(string name, float value) => _world.Set(name, value);

    /// <summary>Takes up to <paramref name="amount"/> copies of an item from this audience.</summary>
    /// <returns>The number actually removed.</returns>
    public int TakeItem(uint formId, int amount) => _inventory.Take(_audience, formId, amount);

    /// <summary>Gold is base record <c>0xF</c>.</summary>
    public int TakeGold(int amount) => TakeItem(AudienceInventory.GoldFormId, amount);

    /// <summary>Takes gold from everyone, through this audience's inventory.</summary>
    public int TakeGoldFromEveryone(int amount) => _inventory.TakeFromEveryone(_audience, AudienceInventory.GoldFormId, amount);
}

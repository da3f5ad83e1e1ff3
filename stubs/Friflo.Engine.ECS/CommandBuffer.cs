// Stand-in for Friflo.Engine.ECS.CommandBuffer: structural changes recorded now and applied together at Playback.
namespace Friflo.Engine.ECS;

public sealed class CommandBuffer
{
    private readonly EntityStore _store;
    private readonly List<Action> _commands = [];

    internal CommandBuffer(EntityStore store) => _store = store;

    public void DeleteEntity(int id) => _commands.Add(() => _store.DeleteEntity(id));

    public void Playback()
    {
        foreach (var command in _commands)
            command();
        // Stays reusable, unlike Friflo's default.
        _commands.Clear();
    }
}

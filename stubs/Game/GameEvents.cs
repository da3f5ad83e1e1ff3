// Stand-in for the game's side of the game events the client mod maps: the game raises one through the mapped event
// manager's managed binding (its class id and its struct), and each frame takes and plays the events the mod hands it.
// The structs and class ids are the mod's own (the game's headers would say them).
// Actors are named by their ref ids here and by their pawns to the mod.
using System.Globalization;
using System.Numerics;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Game;

internal sealed unsafe class GameEvents(GameSession session)
{
    private Dictionary<int, Type>? _types;

    /// <summary>The mod's game event types (as its load context has them) by class id.</summary>
    private Dictionary<int, Type> Types => _types ??= session.Exports.LoadContext.Assemblies
        .First(a => a.GetName().Name == typeof(OblivionMpCSharpMod.GameEvents.GameLoadedEvent).Assembly.GetName().Name).GetTypes()
        .Where(t => t.IsValueType && t.Namespace == typeof(OblivionMpCSharpMod.GameEvents.GameLoadedEvent).Namespace && t.GetField("Id") != null)
        .Select(t => (Type: t, Id: (int)t.GetField("Id")!.GetValue(null)!))
        .Where(t => t.Id > 0)
        .ToDictionary(t => t.Id, t => t.Type);

    /// <summary>The game raises an event: its fields in order (an actor by its ref id, a vector as x,y,z).</summary>
    public void Raise(string name, string[] values)
    {
        var (classId, type) = Types.FirstOrDefault(t => t.Value.Name.Equals(name, StringComparison.OrdinalIgnoreCase) || t.Value.Name.Equals(name + "Event", StringComparison.OrdinalIgnoreCase));
        if (type == null)
            throw new ArgumentException($"no game event '{name}'; the events: {string.Join(", ", Types.Values.Select(t => t.Name).Order())}");
        var fields = Fields(type);
        if (values.Length != fields.Length)
            throw new ArgumentException($"{type.Name} has {fields.Length} field(s): {string.Join(" ", fields.Select(f => f.Name))}");
        var @event = Activator.CreateInstance(type)!;
        for (var i = 0; i < fields.Length; i++)
            fields[i].SetValue(@event, Parse(fields[i].FieldType, values[i]));
        var size = Marshal.SizeOf(type);
        var buffer = stackalloc byte[size];
        Marshal.StructureToPtr(@event, (nint)buffer, false);
        ref var binding = ref session.Managed.NativeMappedEventManager;
        var taken = binding.RaiseEvent(binding.ManagedTarget, classId, buffer, size) != 0;
        GameWorld.Log($"raised {Describe(type, @event)}: {(taken ? "the mod took it" : "the mod did not take it")}");
    }

    /// <summary>Plays what the mod handed the game since the last frame.</summary>
    public void Play()
    {
        ref var binding = ref session.Managed.NativeMappedEventManager;
        if (binding.TakeGameEvent == null)
            return;
        var buffer = stackalloc byte[1024];
        int classId, size;
        while ((size = binding.TakeGameEvent(binding.ManagedTarget, &classId, buffer, 1024)) > 0)
        {
            if (Types.TryGetValue(classId, out var type))
                GameWorld.Log($"plays {Describe(type, Marshal.PtrToStructure((nint)buffer, type)!)}");
        }
    }

    private static FieldInfo[] Fields(Type type) =>
        type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray();

    private object Parse(Type type, string value)
    {
        if (type == typeof(nint))
            return value == "0" ? (nint)0 : session.World.Refs.TryGetValue(Commands.Number(value), out var found) ? found.Pawn : throw new ArgumentException($"no ref {value} in this game");
        if (type == typeof(Vector3))
        {
            var parts = value.Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(parts[0], parts[1], parts[2]);
        }
        if (type.IsEnum)
            return Enum.Parse(type, value, true);
        if (type.IsPrimitive)
            return Convert.ChangeType(value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Commands.Number(value) : value, type, CultureInfo.InvariantCulture);
        // A struct of one value (an area id, a form id).
        var boxed = Activator.CreateInstance(type)!;
        var field = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Single();
        field.SetValue(boxed, Parse(field.FieldType, value));
        return boxed;
    }

    private string Describe(Type type, object @event) =>
        $"{type.Name}({string.Join(", ", Fields(type).Select(f => $"{f.Name}={Value(f.GetValue(@event))}"))})";

    private string Value(object? value) => value switch
    {
        nint pawn when pawn == 0 => "none",
        nint pawn => session.World.RefOfPawn(pawn) is { } actor ? $"ref {actor.RefId:X8}" : $"pawn {pawn:X}",
        float number => number.ToString(CultureInfo.InvariantCulture),
        Vector3 vector => $"{vector.X.ToString(CultureInfo.InvariantCulture)},{vector.Y.ToString(CultureInfo.InvariantCulture)},{vector.Z.ToString(CultureInfo.InvariantCulture)}",
        _ => value?.ToString() ?? "",
    };
}

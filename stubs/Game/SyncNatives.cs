// Stand-in for the game's part of the client mod's sync systems. Each update hands the game an entity with pointers to
// the components of the system's query (the mod's own types, read through its load context). For the player's own
// actor the game writes what the actor holds into them (its position, health, equipment and cell, which typed lines
// change), and into the player's entity the topics it spoke; for any other entity it applies them to the game: a remote
// actor moves to its interpolated position, a container holds its items, the time, weather, journal take their values,
// a form another player made is made here.
// What it applies is printed when it changed.
using System.Globalization;
using System.Numerics;
using System.Reflection;
using System.Runtime.Loader;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace Game;

internal static unsafe class SyncNatives
{
    private static readonly Dictionary<nint, Type[]> Queries = new();
    private static readonly Dictionary<(nint, int, Type), (GameWorld.Ref?, string)> Applied = new();
    private static readonly string[] Unshown = ["ChangedFromApi", "IsDirty", "SaveName", "SaveVersion", "Interpolation"];

    /// <summary>The mod's load context, where its component types are.</summary>
    public static AssemblyLoadContext? Mod { get; set; }

    public static void Sync(nint target, int entity, nint[] components)
    {
        try
        {
            SyncEntity(target, entity, components);
        }
        catch (Exception e) when (e is TargetInvocationException or InvalidOperationException or ArgumentException)
        {
            GameWorld.Log($"{SystemNatives.Names.GetValueOrDefault(target)} could not sync entity {entity}: {(e.InnerException ?? e).Message}");
        }
    }

    private static void SyncEntity(nint target, int entity, nint[] components)
    {
        var types = QueryOf(target);
        if (types.Length != components.Length)
            return;
        var pawn = IndexOf(types, "MappingComponent`1") is >= 0 and var m ? ((MappingComponent<nint>*)components[m])->GameObject : 0;
        var owner = IndexOf(types, nameof(MetadataComponent)) is >= 0 and var o ? ((MetadataComponent*)components[o])->Owner.Value : (byte)0;
        var refId = IndexOf(types, "LocalRefIdComponent") is >= 0 and var r ? *(uint*)components[r] : 0;
        var own = pawn == GameWorld.PlayerPawn || pawn == 0 && owner != 0 && owner == CoreNatives.World.LocalPlayer;
        var player = IndexOf(types, nameof(PlayerScopeComponent)) is >= 0 and var p && ((PlayerScopeComponent*)components[p])->PlayerId.Value == CoreNatives.World.LocalPlayer;
        if (!own && IndexOf(types, "LocalDynamicFormComponent") is >= 0 and var f && *(uint*)components[f] == 0)
            Materialize(target, entity);
        for (var i = 0; i < types.Length; i++)
        {
            if (own || player && types[i].Name == nameof(SpokenTopicsComponent))
                Load(types[i], components[i]);
            else if (Shown(types, types[i]))
                Apply(target, entity, pawn != 0 ? CoreNatives.World.RefOfPawn(pawn) : CoreNatives.World.Refs.GetValueOrDefault(refId), types[i], components[i]);
        }
    }

    /// <summary>A form entity this game has no form for: the game makes one (once), and tells the mod after the frame.</summary>
    private static void Materialize(nint target, int entity)
    {
        var world = CoreNatives.World;
        if (world.MadeForms.ContainsKey(entity))
            return;
        var formId = world.MadeForms[entity] = world.NextFormId();
        world.PendingForms.Enqueue((SystemNatives.FormKind(target), entity, formId));
        GameWorld.Log($"made {SystemNatives.FormKind(target)} form {formId:X8} for form entity {entity}");
    }

    /// <summary>The game writes what the player's actor holds.</summary>
    private static void Load(Type type, nint component)
    {
        var world = CoreNatives.World;
        switch (type.Name)
        {
            case nameof(TransformComponent):
                var transform = (TransformComponent*)component;
                var player = world.Refs[GameWorld.PlayerRefId];
                if (transform->Position != player.Position) transform->Position = player.Position;
                if (transform->Rotation != world.PlayerRotation) transform->Rotation = world.PlayerRotation;
                break;
            case nameof(VitalsComponent) when world.PlayerHp is { } hp:
                var vitals = (VitalsComponent*)component;
                if (vitals->Hp != hp) vitals->Hp = hp;
                break;
            case "LocalEquipmentComponent":
                var equipment = Read(type, component);
                var count = (int)type.GetProperty("ItemsCount")!.GetValue(equipment)!;
                if (count == world.PlayerItems.Count)
                    break;
                var list = Activator.CreateInstance(type.GetMethod("SetItems")!.GetParameters()[0].ParameterType.GetElementType()!)!;
                var entryType = list.GetType().GetGenericArguments()[0];
                foreach (var (formId, items) in world.PlayerItems)
                {
                    var entry = Activator.CreateInstance(entryType)!;
                    entryType.GetField("FormId")!.SetValue(entry, formId);
                    entryType.GetField("Count")!.SetValue(entry, items);
                    list.GetType().GetMethod("Add")!.Invoke(list, [entry]);
                }
                type.GetMethod("SetItems")!.Invoke(equipment, [list]);
                Write(type, component, equipment);
                ((IDisposable)list).Dispose();
                break;
            case nameof(SpokenTopicsComponent) when world.SpokenTopics.Count > 0:
                var topics = Read(type, component);
                var topicType = type.GetMethod("GetTopics", [typeof(int)])!.ReturnType;
                while (world.SpokenTopics.TryDequeue(out var spoken))
                {
                    var topic = Activator.CreateInstance(topicType)!;
                    topicType.GetField("TopicId")!.SetValue(topic, spoken.TopicId);
                    topicType.GetField("SpeakerRefId")!.SetValue(topic, spoken.SpeakerRefId);
                    type.GetMethod("AddTopics")!.Invoke(topics, [topic]);
                    GameWorld.Log($"the player's entity holds spoken topic {spoken.TopicId} (speaker ref {spoken.SpeakerRefId:X8})");
                }
                Write(type, component, topics);
                break;
        }
    }

    /// <summary>The game applies a component to the entity's object (or the world), printing it when it or the object
    /// changed.</summary>
    private static void Apply(nint target, int entity, GameWorld.Ref? actor, Type type, nint component)
    {
        var value = Read(type, component);
        var shown = Describe(value);
        if (Applied.TryGetValue((target, entity, type), out var last) && last == (actor, shown))
            return;
        Applied[(target, entity, type)] = (actor, shown);
        if (actor != null && type.Name.StartsWith("LocalInterpolationComponent") && type.GetField("Current")!.GetValue(value) is { } current
            && current.GetType().GetProperty("Position")?.GetValue(current) is Vector3 position)
            actor.Position = position;
        var name = type.IsGenericType ? $"{type.Name[..type.Name.IndexOf('`')]}<{type.GetGenericArguments()[0].Name}>" : type.Name;
        GameWorld.Log($"{(actor != null ? $"ref {actor.RefId:X8}" : $"entity {entity}")} <- {name}({shown})");
    }

    /// <summary>What the game applies: the networked and local values (not the bookkeeping, and not a value the query
    /// also has interpolated).</summary>
    private static bool Shown(Type[] query, Type type) =>
        type.Name is not (nameof(MetadataComponent) or "MappingComponent`1" or "LocalRefIdComponent" or "LocalSyncedComponent" or nameof(PlayerScopeComponent))
        && !query.Any(t => t.IsGenericType && t.Name.StartsWith("LocalInterpolationComponent") && t.GetGenericArguments()[0] == type);

    private static Type[] QueryOf(nint target)
    {
        if (Queries.TryGetValue(target, out var types))
            return types;
        var name = SystemNatives.Names.GetValueOrDefault(target);
        var system = Mod?.Assemblies.First(a => a.GetName().Name == "OblivionMpCSharpMod").GetTypes().FirstOrDefault(t => t.Name == name);
        for (var type = system; type != null; type = type.BaseType)
        {
            if (type.IsGenericType && type.Name.StartsWith("Native"))
                return Queries[target] = type.GetGenericArguments();
        }
        return Queries[target] = [];
    }

    /// <summary>A component's value, boxed, from its memory.</summary>
    private static object Read(Type type, nint component) =>
        typeof(SyncNatives).GetMethod(nameof(ReadAt), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(type).Invoke(null, [component])!;

    private static void Write(Type type, nint component, object value) =>
        typeof(SyncNatives).GetMethod(nameof(WriteAt), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(type).Invoke(null, [component, value]);

    private static object ReadAt<T>(nint component) => System.Runtime.CompilerServices.Unsafe.Read<T>((void*)component)!;

    private static void WriteAt<T>(nint component, object value) => System.Runtime.CompilerServices.Unsafe.Write((void*)component, (T)value);

    private static int IndexOf(Type[] types, string name) => Array.FindIndex(types, t => t.Name == name);

    private static string Describe(object value)
    {
        var type = value.GetType();
        var parts = new List<string>();
        foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0 && !Unshown.Contains(p.Name)))
        {
            var shown = Value(property.GetValue(value));
            // A list: its count, and its items when the type hands them out.
            var items = property.Name.EndsWith("Count") ? type.GetMethods().FirstOrDefault(m => m.Name.StartsWith("Get") && m.GetParameters() is [{ ParameterType: var p }] && p == typeof(int)
                && (m.Name == "Get" + property.Name[..^5] || m.Name == "GetItem")) : null;
            if (items != null)
                shown += $" [{string.Join("; ", Enumerable.Range(0, (int)property.GetValue(value)!).Select(i => Value(items.Invoke(value, [i]))))}]";
            parts.Add($"{property.Name}={shown}");
        }
        parts.AddRange(type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !Unshown.Contains(f.Name)).Select(f => $"{f.Name}={Value(f.GetValue(value))}"));
        return string.Join(", ", parts);
    }

    private static string Value(object? value) => value switch
    {
        null => "",
        float number => number.ToString("0.##", CultureInfo.InvariantCulture),
        Vector3 v => $"<{Value(v.X)}, {Value(v.Y)}, {Value(v.Z)}>",
        string or Enum => value.ToString()!,
        _ when value.GetType().IsPrimitive => value.ToString()!,
        _ when value.GetType().ToString() != value.ToString() => value.ToString()!,
        _ => "{" + Describe(value) + "}",
    };
}

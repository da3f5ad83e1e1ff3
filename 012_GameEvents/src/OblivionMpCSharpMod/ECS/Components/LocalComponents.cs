using BraviLor.Relay.Common.Oblivion;
using BraviLor.Native.Container;
using Friflo.Engine.ECS;
using OblivionMpCSharpMod.ECS.Values;

namespace OblivionMpCSharpMod.ECS.Components;

/// <summary>The ref id this game gave the object an entity is mapped to (0 = none yet).</summary>
internal struct LocalRefIdComponent : IComponent
{
    public uint RefId;
}

/// <summary>Whether a replicated entity is synced with an object of this game.</summary>
internal struct LocalSyncedComponent : IComponent
{
    public bool IsSynced;
}

/// <summary>The form this game made for a dynamic form entity (0 = not made yet).</summary>
internal struct LocalDynamicFormComponent(uint formId) : IComponent
{
    public uint FormId = formId;
}

/// <summary>A character's identity as this game holds it: the local forms of its race, class and birthsign.</summary>
internal struct LocalCharacterIdentityComponent : IComponent
{
    public uint Race;
    public bool IsFemale;
    public uint Class;
    public uint Birthsign;
}

/// <summary>An actor's equipment in this game's form ids, and the poison applied to its weapon.</summary>
internal struct LocalEquipmentComponent : IComponent, IDisposable
{
    private NativeList<LocalInventoryEntry> _items;

    public FormId CurrentPoison;

    public readonly int ItemsCount => _items.Count;

    public readonly LocalInventoryEntry GetItem(int index) => _items[index];

    public void SetItems(in NativeList<LocalInventoryEntry> items)
    {
        _items.TryCreate();
        _items.Assign(items);
    }

    public void Dispose() => _items.Dispose();
}

/// <summary>A container's items in this game's form ids.</summary>
internal struct LocalContainerItemsComponent : IComponent, IDisposable
{
    private NativeList<LocalInventoryEntry> _items;

    public readonly int ItemsCount => _items.Count;

    public readonly LocalInventoryEntry GetItem(int index) => _items[index];

    public void SetItems(NativeList<LocalInventoryEntry> items)
    {
        _items.TryCreate();
        _items.Assign(items);
    }

    public void Dispose() => _items.Dispose();
}

/// <summary>An actor's AI intents with this game's ref ids, and the sequence number of the newest one.</summary>
internal struct LocalAiIntentComponent : IComponent, IDisposable
{
    private NativeList<LocalAiIntentEntry> _intents;

    public ushort LastSeq;

    public readonly int IntentsCount => _intents.Count;

    public readonly LocalAiIntentEntry GetIntent(int index) => _intents[index];

    public void SetIntents(in NativeList<LocalAiIntentEntry> intents, ushort lastSeq)
    {
        _intents.TryCreate();
        _intents.Assign(intents);
        LastSeq = lastSeq;
    }

    public void Dispose() => _intents.Dispose();
}

/*
 * Stores named float flags on the world entity's WorldState flag list. Get looks a name up through
 * IndexOf and reads 0 when it is absent. Set checks the name length, then overwrites the matching
 * entry or appends a new one. Every Set raises OnChanged afterwards.
 */
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.SDK.Server.Entities;

using System.Text;
using System;

namespace OblivionMp.Quests.Serverside.World;

internal sealed partial class WorldFlags
{
    private IEntities
        _entities;


    public WorldFlags(IEntities entities)
    {
        _entities = entities;
    }


    public event Action OnChanged;


    public float Get(string name)
    {
        WorldState state = _entities.World.As<WorldState>();

        int index = IndexOf(state, name);

        // A missing flag and a flag set to 0 read the same.
        if (index < 0)
            return 0;


        return state.GetFlags(index).Value;
    }

    public void Set(string name, float value)
    {
        // The limit counts UTF-8 bytes, not characters. A 32-character name of two-byte letters is
        // 64 bytes and is rejected.
        if (Encoding.UTF8.GetByteCount(name) > 63)
            throw new ArgumentException($"World flag name '{name}' exceeds 63 UTF8 bytes.", nameof(name));


        WorldState state = _entities.World.As<WorldState>();


        int index = IndexOf(state, name);

        if (index >= 0)
        {
            // The entry is a copy, so the change takes effect only once it is written back by
            // SetFlags.
            var entry = state.GetFlags(index);
            entry.Value = value;

            state.SetFlags(index, ref entry);
        }

        else
        {
            BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry
                entry = default;

            entry.Name = new BraviLor.Native.Container.NativeString64(name);
            entry.Value = value;


            state.AddFlags(ref entry);
        }

        // Fires on every Set, even when the value did not change.
        OnChanged?.Invoke();
    }
}

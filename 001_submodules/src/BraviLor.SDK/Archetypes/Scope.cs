using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes;

/// <summary>A scope entity that new entities are created in and queries are narrowed to.</summary>
public readonly struct Scope
{
    private Scope(EntityHandle handle)
    {
        Handle = handle;
    }

    internal EntityHandle Handle { get; }

    public static Scope Of<T>(in T scope) where T : struct, IArchetypeQueryable, IScope => new(scope.Handle);
}

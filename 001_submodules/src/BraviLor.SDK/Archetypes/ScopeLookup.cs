using BraviLor.SDK.Entities;
using Friflo.Engine.ECS;

namespace BraviLor.SDK.Archetypes;

/// <summary>The nearest scope of a kind an entity lives in, found by walking up its scopes.</summary>
internal static class ScopeLookup
{
    public static bool TryFind<TScope>(IEntityApi api, EntityHandle entity, out TScope scope)
        where TScope : struct, IArchetypeQueryable
    {
        RawEntity current = entity.Raw;
        while (api.TryGetScope(current, out RawEntity parent))
        {
            var handle = new EntityHandle(parent, api);
            if (handle.Is<TScope>())
            {
                scope = new TScope { Handle = handle };
                return true;
            }

            current = parent;
        }

        scope = default;
        return false;
    }
}

using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace BraviLor.SDK.Server.Events;

/// Derives a scope from its actual position in the ECS. The area or cell an
/// entity belongs to is the one it is indexed into. This is what \Cell vs
/// \Area authorisation rests on.
internal sealed class ServerNetworkedEventScopes(IEntityApi api)
{
    public bool TryFindArea(AreaId id, out Area area) => TryFind(id, out area);

    public bool TryFindCell(FullCellId id, out Cell cell) => TryFind(id, out cell);

    public bool TryFindAreaOf(EntityHandle entity, out AreaId area) {
        var found = ScopeLookup.TryFind(api, entity, out Area scope);
        area = found ? scope.AreaId : default;
        return found;
    }

    public bool TryFindCellOf(EntityHandle entity, out FullCellId cell) {
        var found = ScopeLookup.TryFind(api, entity, out Cell scope);
        cell = found ? scope.FullCellId : default;
        return found;
    }

    private bool TryFind<TScope, TId>(TId id, out TScope scope)
        where TScope : struct, IArchetypeQueryable, IIndexed<TId>
    {
        if (IndexRegistry.TryFind<TScope, TId>(api, id, out var entity)) {
            scope = new TScope { Handle = new EntityHandle(entity, api) };
            return true;
        }

        scope = default;
        return false;
    }
}

// Stand-in for BraviLor.Api.Multiplayer.ECS.Components.PlayerScopeComponent: the component of a player scope entity,
// indexed by its PlayerId.
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Components;

public struct PlayerScopeComponent : IReadyComponent, IIndexedComponent<PlayerId>
{
    private PlayerId _playerId;
    private byte _apiMask;

    public PlayerId PlayerId { readonly get => _playerId; set => _playerId = value; }

    public readonly PlayerId GetIndexedValue() => _playerId;

    public readonly bool ChangedFromApi => _apiMask != 0;

    public void ClearApiFlag() => _apiMask = 0;

    public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

    public static class Fields
    {
        public static readonly Field<PlayerScopeComponent, PlayerId> PlayerId = new(
            0,
            static c => c.PlayerId,
            static (ref PlayerScopeComponent c, PlayerId v) => c.PlayerId = v,
            static (ref PlayerScopeComponent c, PlayerId v, int _) => { c.PlayerId = v; c._apiMask |= 1 << 0; },
            static c => (c._apiMask & (1 << 0)) != 0);
    }
}

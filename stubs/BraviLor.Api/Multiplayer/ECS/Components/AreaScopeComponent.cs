// Stand-in for BraviLor.Api.Multiplayer.ECS.Components.AreaScopeComponent: the component of an area scope entity,
// indexed by its AreaId.
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Components;

public struct AreaScopeComponent : IReadyComponent, IIndexedComponent<AreaId>
{
    private AreaId _areaId;
    private PlayerId _masterClient;
    private byte _apiMask;

    public AreaId AreaId { readonly get => _areaId; set => _areaId = value; }

    public PlayerId MasterClient { readonly get => _masterClient; set => _masterClient = value; }

    public readonly AreaId GetIndexedValue() => _areaId;

    public readonly bool ChangedFromApi => _apiMask != 0;

    public void ClearApiFlag() => _apiMask = 0;

    public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

    public static class Fields
    {
        public static readonly Field<AreaScopeComponent, AreaId> AreaId = new(
            0,
            static c => c.AreaId,
            static (ref AreaScopeComponent c, AreaId v) => c.AreaId = v,
            static (ref AreaScopeComponent c, AreaId v, int _) => { c.AreaId = v; c._apiMask |= 1 << 0; },
            static c => (c._apiMask & (1 << 0)) != 0);

        public static readonly Field<AreaScopeComponent, PlayerId> MasterClient = new(
            1,
            static c => c.MasterClient,
            static (ref AreaScopeComponent c, PlayerId v) => c.MasterClient = v,
            static (ref AreaScopeComponent c, PlayerId v, int _) => { c.MasterClient = v; c._apiMask |= 1 << 1; },
            static c => (c._apiMask & (1 << 1)) != 0);
    }
}

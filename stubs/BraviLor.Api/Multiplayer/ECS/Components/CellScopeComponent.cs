// Stand-in for BraviLor.Api.Multiplayer.ECS.Components.CellScopeComponent: the component of a cell scope entity,
// indexed by its FullCellId.
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Components;

public struct CellScopeComponent : IReadyComponent, IIndexedComponent<FullCellId>
{
    private FullCellId _fullCellId;
    private PlayerId _masterClient;
    private byte _apiMask;

    public FullCellId FullCellId { readonly get => _fullCellId; set => _fullCellId = value; }

    public PlayerId MasterClient { readonly get => _masterClient; set => _masterClient = value; }

    public readonly FullCellId GetIndexedValue() => _fullCellId;

    public readonly bool ChangedFromApi => _apiMask != 0;

    public void ClearApiFlag() => _apiMask = 0;

    public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

    public static class Fields
    {
        public static readonly Field<CellScopeComponent, FullCellId> FullCellId = new(
            0,
            static c => c.FullCellId,
            static (ref CellScopeComponent c, FullCellId v) => c.FullCellId = v,
            static (ref CellScopeComponent c, FullCellId v, int _) => { c.FullCellId = v; c._apiMask |= 1 << 0; },
            static c => (c._apiMask & (1 << 0)) != 0);

        public static readonly Field<CellScopeComponent, PlayerId> MasterClient = new(
            1,
            static c => c.MasterClient,
            static (ref CellScopeComponent c, PlayerId v) => c.MasterClient = v,
            static (ref CellScopeComponent c, PlayerId v, int _) => { c.MasterClient = v; c._apiMask |= 1 << 1; },
            static c => (c._apiMask & (1 << 1)) != 0);
    }
}

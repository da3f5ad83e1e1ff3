// Stand-in for BraviLor.Api.ECS.Components.INativeInit: a component holding native containers, which it creates
// with the given allocator when it is added.
using BraviLor.Native.LowLevel;

namespace BraviLor.Api.ECS.Components;

public interface INativeInit
{
    void Init(AllocatorKind allocatorKind);
}

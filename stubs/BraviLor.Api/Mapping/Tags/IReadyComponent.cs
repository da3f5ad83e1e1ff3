// Stand-in for BraviLor.Api.Mapping.Tags.IReadyComponent: a generated component that tracks which fields the api wrote.
using Friflo.Engine.ECS;

namespace BraviLor.Api.Mapping.Tags;

public interface IReadyComponent : IComponent
{
    bool ChangedFromApi { get; }

    void ClearApiFlag();

    void ClearApiFlag(int field);
}

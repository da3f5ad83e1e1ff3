// Stand-in for BraviLor.Api.Saves.SaveLayerComponent: the component naming the save layer an entity belongs to.
using Friflo.Engine.ECS;

namespace BraviLor.Api.Saves;

public struct SaveLayerComponent : IComponent
{
    public SaveLayerComponent(SaveLayer layer) { Layer = layer; }

    public SaveLayer Layer;
}

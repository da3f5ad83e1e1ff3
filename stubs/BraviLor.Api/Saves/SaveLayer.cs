// Stand-in for BraviLor.Api.Saves.SaveLayer: which save an entity's components are stored in.
namespace BraviLor.Api.Saves;

public enum SaveLayer : byte
{
    Session,
    Permanent,
    World,
    Area,
    Cell,
    Player
}

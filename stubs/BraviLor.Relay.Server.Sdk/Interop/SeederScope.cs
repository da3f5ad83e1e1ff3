// Stand-in for BraviLor.Relay.Server.Sdk.Interop.SeederScope: the kind of scope a seeder seeds.
namespace BraviLor.Relay.Server.Sdk.Interop;

public enum SeederScope : int
{
    World = 1,
    Cell = 2
}

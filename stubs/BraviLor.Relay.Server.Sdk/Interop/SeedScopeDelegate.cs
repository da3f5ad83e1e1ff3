// Stand-in for BraviLor.Relay.Server.Sdk.Interop.SeedScopeDelegate: runs seeder number `seeder` on the world or cell
// entity `scope`.
namespace BraviLor.Relay.Server.Sdk.Interop;

public delegate void SeedScopeDelegate(int seeder, int scope);

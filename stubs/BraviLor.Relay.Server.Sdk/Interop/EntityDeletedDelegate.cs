// Stand-in for BraviLor.Relay.Server.Sdk.Interop.EntityDeletedDelegate: run before the server deletes an entity.
namespace BraviLor.Relay.Server.Sdk.Interop;

public delegate void EntityDeletedDelegate(int entity);

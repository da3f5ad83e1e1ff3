// Stand-in for BraviLor.Relay.Server.Sdk.Interop.PostCreateEntityInitDelegate: run after the server creates an entity.
namespace BraviLor.Relay.Server.Sdk.Interop;

public delegate void PostCreateEntityInitDelegate(int entity, bool local);

// Stand-in for BraviLor.Relay.Server.Sdk.InternedStringsPointers: the native server's interned string table.
namespace BraviLor.Relay.Server.Sdk;

public struct InternedStringsPointers
{
    public nint Context;
}

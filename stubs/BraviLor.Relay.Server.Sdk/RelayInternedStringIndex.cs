// Stand-in for BraviLor.Relay.Server.Sdk.RelayInternedStringIndex: the index over the native interned string table
// that mod components read interned strings through.
namespace BraviLor.Relay.Server.Sdk;

public sealed class RelayInternedStringIndex(InternedStringsPointers pointers)
{
    public InternedStringsPointers Pointers { get; } = pointers;
}

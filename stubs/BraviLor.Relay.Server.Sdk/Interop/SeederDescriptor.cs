// Stand-in for BraviLor.Relay.Server.Sdk.Interop.SeederDescriptor: one mod seeder as the native server sees it.
namespace BraviLor.Relay.Server.Sdk.Interop;

public struct SeederDescriptor
{
    /// <summary>What the seeder seeds: the world or a cell.</summary>
    public SeederScope Scope;
}

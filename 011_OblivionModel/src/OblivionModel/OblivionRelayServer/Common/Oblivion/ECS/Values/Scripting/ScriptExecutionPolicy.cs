/*
 * Two byte-sized script policies that both use 0 for SessionDefault: one says whether a script
 * runs, up to PerPlayer 4, and the other says where it targets, up to Never 3.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;

public enum ScriptRunPolicy : byte
{
    SessionDefault = 0,
    Run = 1,
    Block = 2,
    OwnerOnly = 3,
    PerPlayer = 4,
}

public enum ScriptTargetPolicy : byte
{
    SessionDefault = 0,
    Everywhere = 1,
    AuthorityOnly = 2,
    Never = 3,
}

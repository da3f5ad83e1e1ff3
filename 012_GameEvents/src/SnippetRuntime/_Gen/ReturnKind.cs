/*
 * Classifies snippet returns as sync or async, each with or without a value.
 */
namespace OblivionMpCSharpMod.SnippetRuntime;

internal enum ReturnKind
{
    SyncVoid = 0,
    SyncValue = 1,
    AsyncVoid = 2,
    AsyncValue = 3,
}

/*
 * Per-player byte storage keyed by Guid; TryLoad's nullable result allows null.
 */
namespace OblivionMpCSharpMod.Save.Store;

internal interface ISaveStore
{
    byte[]? TryLoad(Guid playerId);
    void Save(Guid playerId, byte[] data);
}

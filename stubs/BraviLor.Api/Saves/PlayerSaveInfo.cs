// Stand-in for BraviLor.Api.Saves.PlayerSaveInfo: a player's save as the save service returns it.
namespace BraviLor.Api.Saves;

public readonly record struct PlayerSaveInfo(byte[] Content);

// Stand-in for BraviLor.Relay.Client.SaveApi: the relay's save service for the player's save. No such service runs
// here: the save is kept in memory for the session.
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Client;

public sealed class SaveApi
{
    private byte[]? _save;

    public Task<PlayerSaveInfo?> DownloadPlayerSaveAsync() =>
        Task.FromResult(_save == null ? (PlayerSaveInfo?)null : new PlayerSaveInfo(_save));

    public Task UploadPlayerSaveAsync(byte[] content)
    {
        _save = content.ToArray();
        return Task.CompletedTask;
    }
}

/*
 * Loads and uploads saves through the relay SaveApi. The playerId parameter is never sent to the
 * API; it is used only in the error log.
 */
using Microsoft.Extensions.Logging;
using BraviLor.Api.Saves;
using BraviLor.Relay.Client;

namespace OblivionMpCSharpMod.Save.Store;

internal class ServerSaveStore(ClientEcsUpdateLoop ecsLoop, SaveApi api, ILogger logger) : ISaveStore
{
	public byte[]? TryLoad(Guid playerId)
	{
		var task = api.DownloadPlayerSaveAsync();
		// The caller waits here, through the ECS loop, until the download finishes.
		var saveInfo = ecsLoop.Wait(task);

		if (saveInfo is null)
		{
			return null;
		}

		return saveInfo.Value.Content;
	}

	public void Save(Guid playerId, byte[] data)
	{
		// The upload runs fire-and-forget, so Save returns before it completes, and upload errors
		// are only logged.
		Task.Run(async () =>
		{
			try
			{
				await api.UploadPlayerSaveAsync(data);
			}
			catch (Exception ex)
			{
				logger.LogError(ex, "Error uploading player save for player {PlayerId}", playerId);
			}
		});
	}
}

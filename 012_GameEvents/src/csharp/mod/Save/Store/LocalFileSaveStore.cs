/*
 * Keeps each player's save as a file in the mod's Saves folder. The file name comes from the Guid
 * in 32-hex-digit "N" form, for example player_<32 digits>.sav.
 */
using Microsoft.Extensions.Logging;
using BraviLor.Sdk.Common;

namespace OblivionMpCSharpMod.Save.Store;

internal sealed class LocalFileSaveStore(ILogger logger, ModData modData) : ISaveStore
{
	public byte[]? TryLoad(Guid playerId)
	{
		var path = GetPlayerSavePath(playerId);

		// A missing file means no save, so null is returned rather than an exception.
		if (!File.Exists(path))
			return null;

		var data = File.ReadAllBytes(path);

		logger.LogDebug("Loaded player save from {Path} ({Bytes} bytes).", path, data.Length);

		return data;
	}

	public void Save(Guid playerId, byte[] data)
	{
		var path = GetPlayerSavePath(playerId);
		var tempPath = path + ".tmp";

		// Writing to a .tmp file and then moving it over the target keeps a half-written save from
		// replacing the existing one.
		File.WriteAllBytes(tempPath, data);
		File.Move(tempPath, path, overwrite: true);

		logger.LogDebug("Wrote player save to {Path} ({Bytes} bytes).", path, data.Length);
	}

	private string GetSaveDirectory()
	{
		var dir = Path.Combine(modData.ModPath, "Saves");
		// The folder is created on every path lookup; this does nothing if it already exists.
		Directory.CreateDirectory(dir);
		return dir;
	}

	private string GetPlayerSavePath(Guid playerId) => Path.Combine(GetSaveDirectory(), $"player_{playerId:N}.sav");
}

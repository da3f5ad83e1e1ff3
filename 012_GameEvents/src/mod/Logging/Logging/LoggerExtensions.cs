/*
 * Logs that the named property is null, at debug or error level. The name fills the {Value}
 * placeholder.
 */
using Microsoft.Extensions.Logging;

namespace OblivionMpCSharpMod.Logging;

internal static class LoggerExtensions
{
	public static void LogNullDebug(this ILogger logger, string propertyName)
	{
		logger.LogDebug("{Value} is null", propertyName);
	}
	
	public static void LogNull(this ILogger logger, string propertyName)
	{
		logger.LogError("{Value} is null", propertyName);
	}
}

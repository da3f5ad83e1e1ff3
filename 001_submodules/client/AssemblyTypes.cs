using System.Reflection;
using Microsoft.Extensions.Logging;

namespace BraviLor.SDK.Client;

/// <summary>The types of an assembly that load; the ones that do not (a missing dependency) are skipped and logged.</summary>
public static class AssemblyTypes
{
    public static IEnumerable<Type> Loadable(Assembly assembly, ILogger logger)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException ex)
        {
            logger.LogWarning("{Count} type(s) of {Assembly} do not load and are skipped", ex.Types.Count(t => t == null), assembly.GetName().Name);
            return ex.Types.OfType<Type>();
        }
    }
}

/*
 * Logs, when its scope starts, each native component type the registry reports with its index,
 * size and whether it holds no managed references, then their count. Size and reference check come
 * by reflection, closing the generic helpers over each runtime type.
 */
using System.Runtime.CompilerServices;
using BraviLor.Api.DI;
using BraviLor.Api.ECS.Registry;
using Microsoft.Extensions.Logging;

namespace OblivionMpCSharpMod.ECS.Registry;

/// <summary>Logs the native components the game and the mod share, with their index, size and whether they are blittable.</summary>
internal sealed class NativeComponentLogger(INativeComponentRegistry registry, ILogger logger) : IHostedService
{
    public void OnScopeStart()
    {
        var types = registry.GetComponentTypes();
        for (int i = 0; i < types.Count; i++)
        {
            logger.LogDebug("Native component {Index}: {Name}, {Size} bytes{Blittable}", i, types[i].Name,
                SizeOf(types[i]), IsBlittable(types[i]) ? ", blittable" : "");
        }
        logger.LogInformation("{Count} native component type(s) shared with the game", types.Count);
    }

    private static int SizeOf(Type type) => (int)typeof(Unsafe).GetMethod(nameof(Unsafe.SizeOf))!.MakeGenericMethod(type).Invoke(null, null)!;

    /// <summary>
    /// Blittable here means the type neither is nor contains a managed reference, so a class never
    /// counts as blittable.
    /// </summary>
    private static bool IsBlittable(Type type) =>
        !(bool)typeof(RuntimeHelpers).GetMethod(nameof(RuntimeHelpers.IsReferenceOrContainsReferences))!.MakeGenericMethod(type).Invoke(null, null)!;
}

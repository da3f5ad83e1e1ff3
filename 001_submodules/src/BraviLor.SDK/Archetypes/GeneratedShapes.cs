/*
 * Looks for a public static parameterless RegisterAll on the generated type in each distinct
 * assembly and invokes it at most once per process. Each success or failure goes to the caller's
 * callbacks, which decide whether to log or throw.
 */
using System.Reflection;

namespace BraviLor.SDK.Archetypes;

/// <summary>
/// Runs each assembly's generated <c>BraviLor.SDK.Generated.ShapeRegistrations.RegisterAll</c> once: the archetype,
/// index, mixin and service registrations its module initializers would make.
/// </summary>
public static class GeneratedShapes
{
    private const string RegistrationsType = "BraviLor.SDK.Generated.ShapeRegistrations";
    private static readonly HashSet<Assembly> Applied = new();

    public static void ApplyAll(IEnumerable<Assembly> assemblies, Action<Assembly> applied, Action<Assembly, Exception> failed)
    {
        foreach (Assembly assembly in assemblies.Distinct())
        {
            MethodInfo? registerAll = assembly.GetType(RegistrationsType, throwOnError: false)
                ?.GetMethod("RegisterAll", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes);
            // Assemblies without the generated type are skipped and not recorded, so a later call
            // checks them again.
            if (registerAll == null)
                continue;

            // The assembly is marked before invoking, so a registration that failed is not retried
            // by a later call.
            lock (Applied)
            {
                if (!Applied.Add(assembly))
                    continue;
            }

            try
            {
                registerAll.Invoke(null, null);
                applied(assembly);
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps the registration's exception; unwrapping reports the
                // registration's own error.
                failed(assembly, ex.InnerException ?? ex);
            }
            catch (Exception ex)
            {
                failed(assembly, ex);
            }
        }
    }
}

/*
 * Lets a service type resolve to the container's own TImpl instance instead of constructing
 * another one.
 */
using DryIoc;

namespace OblivionMpCSharpMod;

internal static class DryIocExtensions
{
    public static void RegisterReused<TService, TImpl>(this IContainer container) where TImpl : TService
    {
        // Arg.Of fetches TImpl from the container, so TImpl needs its own registration.
        container.Register<TService, TImpl>(Made.Of<TImpl>(() => ReturnThis(Arg.Of<TImpl>())), Reuse.Singleton);
    }

    private static T ReturnThis<T>(T value)
    {
        return value;
    }
}

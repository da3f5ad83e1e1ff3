// Stand-in for DryIoc's reuses and Made/Arg: a registration's reuse is recorded (the container keeps one instance per
// registration whatever it is); Made.Of wraps a factory whose Arg.Of calls resolve from the container making it.
namespace DryIoc;

public interface IReuse;

public sealed class SingletonReuse : IReuse;

public sealed class TransientReuse : IReuse;

public static class Reuse
{
    public static readonly IReuse Singleton = new SingletonReuse();

    public static readonly IReuse Transient = new TransientReuse();
}

public sealed class Made
{
    private Made(Func<object?> factory) => Factory = factory;

    internal Func<object?> Factory { get; }

    public static Made Of<T>(Func<T> factory) => new(() => factory());
}

public static class Arg
{
    [ThreadStatic] internal static IResolverContext? Context;

    /// <summary>The service resolved from the container that runs the factory.</summary>
    public static T Of<T>() => (Context ?? throw new InvalidOperationException("Arg.Of outside a factory")).Resolve<T>();
}

// Stand-in for DryIoc.ServiceRegistrationInfo: one registration as the container lists it, with its factory (the
// implementation type and the reuse it was registered with), its order and its key.
namespace DryIoc;

public readonly record struct ServiceRegistrationInfo(Type ServiceType, Type ImplementationType)
{
    public Factory Factory { get; init; } = new(ImplementationType, null);

    public int FactoryRegistrationOrder { get; init; }

    public object? OptionalServiceKey { get; init; }
}

public sealed class Factory(Type implementationType, IReuse? reuse)
{
    public Type? ImplementationType { get; } = implementationType;

    public IReuse? Reuse { get; } = reuse;
}

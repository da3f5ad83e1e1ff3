// Stand-in for DryIoc.IResolverContext and IContainer: what an initializer or a factory gets to resolve further
// services with, and the container's registration surface.
namespace DryIoc;

public interface IResolverContext
{
    object Resolve(Type serviceType);

    TService Resolve<TService>();

    IEnumerable<TService> ResolveMany<TService>();
}

public interface IContainer : IResolverContext, IDisposable
{
    void Register<TService, TImplementation>(Made made, IReuse? reuse = null) where TImplementation : TService;
}

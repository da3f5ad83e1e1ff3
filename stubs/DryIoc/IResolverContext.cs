// Stand-in for DryIoc.IResolverContext: what an initializer gets to resolve further services with.
namespace DryIoc;

public interface IResolverContext
{
    object Resolve(Type serviceType);

    TService Resolve<TService>();
}

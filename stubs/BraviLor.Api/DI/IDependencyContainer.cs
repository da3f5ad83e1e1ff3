// Stand-in for BraviLor.Api.DI.IDependencyContainer: the host's service container (register, resolve).
namespace BraviLor.Api.DI;

public interface IDependencyContainer
{
    void RegisterSingleton<TService>(TService instance);

    void RegisterSingleton<TService>() where TService : class;

    /// <summary>Registers the type as a singleton; unless <paramref name="replace"/>, an earlier registration of it stays.</summary>
    void RegisterSingleton<TService>(bool replace) where TService : class;

    void RegisterSingleton<TService, TImplementation>() where TImplementation : TService;

    TService Resolve<TService>();
}

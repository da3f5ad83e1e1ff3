// Stand-in for BraviLor.Api.DI.DependencyContainerBase: the host's container over DryIoc. Registrations are
// singletons; Init registers the container itself as IDependencyContainer; StartHostedServices starts each
// registered IHostedService once.
using DryIoc;

namespace BraviLor.Api.DI;

public abstract class DependencyContainerBase : IDependencyContainer, IDisposable
{
    private readonly HashSet<object> _started = new(ReferenceEqualityComparer.Instance);

    public Container Container { get; } = new();

    public virtual void Init()
    {
        Container.RegisterInstance<IDependencyContainer>(this);
    }

    public void RegisterSingleton<TService>(TService instance) => Container.RegisterInstance(instance);

    public void RegisterSingleton<TService>() where TService : class => Container.Register<TService>();

    public void RegisterSingleton<TService>(bool replace) where TService : class
    {
        if (replace || !Container.IsRegistered(typeof(TService)))
            Container.Register<TService>();
    }

    public void RegisterSingleton<TService, TImplementation>() where TImplementation : TService =>
        Container.Register<TService, TImplementation>();

    public TService Resolve<TService>() => Container.Resolve<TService>();

    public IEnumerable<TService> ResolveAll<TService>() => Container.ResolveMany<TService>();

    /// <summary>Disposes the container and the instances it made.</summary>
    public virtual void Dispose() => Container.Dispose();

    public void StartHostedServices()
    {
        var hosted = Container.GetServiceRegistrations()
            .Where(r => typeof(IHostedService).IsAssignableFrom(r.ImplementationType))
            .Select(r => r.ServiceType)
            .Distinct()
            .ToList();
        foreach (var serviceType in hosted)
        {
            var service = (IHostedService)Container.Resolve(serviceType);
            if (_started.Add(service))
                service.OnScopeStart();
        }
    }
}

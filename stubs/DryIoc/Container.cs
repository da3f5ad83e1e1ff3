// Stand-in for DryIoc.Container. Registrations are singletons by default (one instance per registration, shared by
// the service types of one RegisterMany); constructors are injected from registrations, IEnumerable<T> from all of
// T's registrations; a later registration of a service type wins for Resolve, ResolveMany returns all in order.
using System.Reflection;

namespace DryIoc;

public sealed class Container : IResolverContext
{
    private readonly List<(Type Service, Registration Registration)> _registrations = new();
    private readonly List<(Type Target, Action<object, IResolverContext> Initialize)> _initializers = new();
    private readonly HashSet<Registration> _creating = new();

    public void Register<TService>() => Add(typeof(TService), new Registration(typeof(TService), null));

    public void Register<TService, TImplementation>() where TImplementation : TService =>
        Add(typeof(TService), new Registration(typeof(TImplementation), null));

    public void RegisterInstance<TService>(TService instance) =>
        Add(typeof(TService), new Registration(instance!.GetType(), instance));

    public void RegisterInitializer<TTarget>(Action<TTarget, IResolverContext> initialize) =>
        _initializers.Add((typeof(TTarget), (service, context) => initialize((TTarget)service, context)));

    public void RegisterMany<TImplementation>(Func<Type, bool>? serviceTypeCondition = null)
    {
        var registration = new Registration(typeof(TImplementation), null);
        var serviceTypes = new List<Type>();
        for (var type = typeof(TImplementation); type != null && type != typeof(object); type = type.BaseType)
            serviceTypes.Add(type);
        serviceTypes.AddRange(typeof(TImplementation).GetInterfaces());
        foreach (var serviceType in serviceTypes.Where(t => serviceTypeCondition?.Invoke(t) ?? true))
            Add(serviceType, registration);
    }

    public bool IsRegistered(Type serviceType) => _registrations.Any(r => r.Service == serviceType);

    public IEnumerable<ServiceRegistrationInfo> GetServiceRegistrations() =>
        _registrations.Select(r => new ServiceRegistrationInfo(r.Service, r.Registration.ImplementationType)).ToList();

    public TService Resolve<TService>() => (TService)Resolve(typeof(TService));

    public object Resolve(Type serviceType)
    {
        for (var i = _registrations.Count - 1; i >= 0; i--)
        {
            if (_registrations[i].Service == serviceType)
                return Instance(_registrations[i].Registration);
        }

        if (serviceType.IsGenericType && serviceType.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            return ResolveMany(serviceType.GetGenericArguments()[0]);
        throw new InvalidOperationException($"Unable to resolve {serviceType}: it is not registered.");
    }

    public IEnumerable<TService> ResolveMany<TService>() => ResolveMany(typeof(TService)).Cast<TService>().ToList();

    private Array ResolveMany(Type serviceType)
    {
        var instances = _registrations.Where(r => r.Service == serviceType).Select(r => Instance(r.Registration)).ToList();
        var array = Array.CreateInstance(serviceType, instances.Count);
        for (var i = 0; i < instances.Count; i++)
            array.SetValue(instances[i], i);
        return array;
    }

    private void Add(Type serviceType, Registration registration) => _registrations.Add((serviceType, registration));

    private object Instance(Registration registration)
    {
        if (registration.Instance != null)
            return registration.Instance;
        if (!_creating.Add(registration))
            throw new InvalidOperationException($"Recursive dependency while creating {registration.ImplementationType}.");
        try
        {
            var instance = Create(registration.ImplementationType);
            registration.Instance = instance;
            foreach (var (target, initialize) in _initializers)
            {
                if (target.IsInstanceOfType(instance))
                    initialize(instance, this);
            }
            return instance;
        }
        finally
        {
            _creating.Remove(registration);
        }
    }

    private object Create(Type type)
    {
        var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
            .OrderByDescending(c => c.GetParameters().Length);
        foreach (var constructor in constructors)
        {
            var parameters = constructor.GetParameters();
            if (parameters.All(CanResolve))
                return constructor.Invoke(parameters.Select(ResolveParameter).ToArray());
        }

        var missing = type.GetConstructors().SelectMany(c => c.GetParameters()).Where(p => !CanResolve(p))
            .Select(p => p.ParameterType.Name).Distinct();
        throw new InvalidOperationException($"Unable to create {type}: no registration for {string.Join(", ", missing)}.");
    }

    private bool CanResolve(ParameterInfo parameter) =>
        IsRegistered(parameter.ParameterType) || parameter.HasDefaultValue
        || parameter.ParameterType.IsGenericType && parameter.ParameterType.GetGenericTypeDefinition() == typeof(IEnumerable<>);

    private object? ResolveParameter(ParameterInfo parameter) =>
        !IsRegistered(parameter.ParameterType) && parameter.HasDefaultValue ? parameter.DefaultValue : Resolve(parameter.ParameterType);

    private sealed class Registration(Type implementationType, object? instance)
    {
        public Type ImplementationType { get; } = implementationType;

        public object? Instance { get; set; } = instance;
    }
}

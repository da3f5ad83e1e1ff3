// Stand-in for DryIoc.Container. Every registration makes one instance at its first resolve and keeps it (the reuse a
// registration names is only recorded); the service types of one RegisterMany share it. Constructors are injected from
// registrations, IEnumerable<T> from all of T's registrations, an open generic registration closes over what is asked.
// A later registration of a service type wins for Resolve, ResolveMany returns all in order. Keyed registrations are
// resolved by their key only. Disposing the container disposes the instances it made, newest first.
using System.Reflection;

namespace DryIoc;

/// <summary>
/// Registrations live in one list with their key. Find searches it from the newest entry. Instance
/// keeps the made object on its Registration, or one object per closed type for open generics. Made
/// stops recursion, sets Arg.Context while the factory runs, records the object for Dispose and
/// runs every initializer whose type matches it.
/// </summary>
public sealed class Container : IContainer
{
    private readonly List<(Type Service, object? Key, Registration Registration)> _registrations = new();
    private readonly List<(Type Target, Action<object, IResolverContext> Initialize)> _initializers = new();
    private readonly HashSet<Registration> _creating = new();
    private readonly List<object> _made = new();
    private int _order;

    public void Register<TService>(IReuse? reuse = null, object? serviceKey = null) =>
        Add(typeof(TService), serviceKey, new Registration(typeof(TService), null, reuse, null));

    public void Register<TService, TImplementation>(IReuse? reuse = null, object? serviceKey = null) where TImplementation : TService =>
        Add(typeof(TService), serviceKey, new Registration(typeof(TImplementation), null, reuse, null));

    public void Register<TService, TImplementation>(Made made, IReuse? reuse = null) where TImplementation : TService =>
        Add(typeof(TService), null, new Registration(typeof(TImplementation), null, reuse, _ => made.Factory()!));

    /// <summary>Registers an implementation type, or an open generic one for its open generic service.</summary>
    public void Register(Type serviceType, Type implementationType, IReuse? reuse = null) =>
        Add(serviceType, null, new Registration(implementationType, null, reuse, null));

    public void RegisterDelegate<TService>(Func<IResolverContext, TService> factory, IReuse? reuse = null) =>
        Add(typeof(TService), null, new Registration(typeof(TService), null, reuse, context => factory(context)!));

    public void RegisterInstance<TService>(TService instance, object? serviceKey = null) =>
        Add(typeof(TService), serviceKey, new Registration(instance!.GetType(), instance, Reuse.Singleton, null));

    public void RegisterInitializer<TTarget>(Action<TTarget, IResolverContext> initialize) =>
        _initializers.Add((typeof(TTarget), (service, context) => initialize((TTarget)service, context)));

    public void RegisterMany<TImplementation>(Func<Type, bool>? serviceTypeCondition = null, bool nonPublicServiceTypes = false)
    {
        var registration = new Registration(typeof(TImplementation), null, null, null);
        var serviceTypes = new List<Type>();
        for (var type = typeof(TImplementation); type != null && type != typeof(object); type = type.BaseType)
            serviceTypes.Add(type);
        serviceTypes.AddRange(typeof(TImplementation).GetInterfaces());
        foreach (var serviceType in serviceTypes.Where(t => (nonPublicServiceTypes || t.IsPublic || t.IsNestedPublic)
                                                            && (serviceTypeCondition?.Invoke(t) ?? true)))
            Add(serviceType, null, registration);
    }

    public bool IsRegistered(Type serviceType) => Find(serviceType, null) != null;

    public IEnumerable<ServiceRegistrationInfo> GetServiceRegistrations() =>
        _registrations.Select(r => new ServiceRegistrationInfo(r.Service, r.Registration.ImplementationType)
        {
            Factory = new Factory(r.Registration.ImplementationType, r.Registration.Reuse),
            FactoryRegistrationOrder = r.Registration.Order,
            OptionalServiceKey = r.Key,
        }).ToList();

    public TService Resolve<TService>() => (TService)Resolve(typeof(TService));

    public TService Resolve<TService>(object? serviceKey) => (TService)Resolve(typeof(TService), serviceKey);

    public object Resolve(Type serviceType) => Resolve(serviceType, null);

    public object Resolve(Type serviceType, object? serviceKey)
    {
        if (Find(serviceType, serviceKey) is { } found)
            return Instance(found.Registration, found.Closed);
        if (serviceKey == null && serviceType.IsGenericType && serviceType.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            return ResolveMany(serviceType.GetGenericArguments()[0]);
        // DryIoc reports a missing registration with its own ContainerException. This stub throws
        // InvalidOperationException instead, for this case, for recursion and for a type it cannot
        // construct.
        throw new InvalidOperationException($"Unable to resolve {serviceType}{(serviceKey == null ? "" : $" with key {serviceKey}")}: it is not registered.");
    }

    public IEnumerable<TService> ResolveMany<TService>() => ResolveMany(typeof(TService)).Cast<TService>().ToList();

    public void Dispose()
    {
        for (var i = _made.Count - 1; i >= 0; i--)
            (_made[i] as IDisposable)?.Dispose();
        _made.Clear();
    }

    private (Registration Registration, Type Closed)? Find(Type serviceType, object? key)
    {
        // Searching from the end makes the newest registration win. DryIoc, by default, throws
        // when one service type has several unkeyed registrations and a single instance is
        // resolved.
        for (var i = _registrations.Count - 1; i >= 0; i--)
        {
            var (service, registrationKey, registration) = _registrations[i];
            if (!Equals(registrationKey, key))
                continue;
            if (service == serviceType)
                return (registration, registration.ImplementationType);
            if (serviceType.IsGenericType && service.IsGenericTypeDefinition && service == serviceType.GetGenericTypeDefinition())
                return (registration, registration.ImplementationType.MakeGenericType(serviceType.GetGenericArguments()));
        }
        return null;
    }

    private Array ResolveMany(Type serviceType)
    {
        var instances = _registrations.Where(r => r.Service == serviceType && r.Key == null)
            .Select(r => Instance(r.Registration, r.Registration.ImplementationType)).ToList();
        var array = Array.CreateInstance(serviceType, instances.Count);
        for (var i = 0; i < instances.Count; i++)
            array.SetValue(instances[i], i);
        return array;
    }

    private void Add(Type serviceType, object? key, Registration registration)
    {
        registration.Order = registration.Order == 0 ? ++_order : registration.Order;
        _registrations.Add((serviceType, key, registration));
    }

    private object Instance(Registration registration, Type closed)
    {
        if (closed != registration.ImplementationType)
        {
            // An open generic registration keeps one instance per closed type.
            if (!registration.Closed.TryGetValue(closed, out var made))
                registration.Closed[closed] = made = Made(new Registration(closed, null, registration.Reuse, null));
            return made;
        }
        return registration.Instance ??= Made(registration);
    }

    private object Made(Registration registration)
    {
        if (!_creating.Add(registration))
            throw new InvalidOperationException($"Recursive dependency while creating {registration.ImplementationType}.");
        var previous = Arg.Context;
        try
        {
            Arg.Context = this;
            var instance = registration.Factory?.Invoke(this) ?? Create(registration.ImplementationType);
            registration.Instance = instance;
            if (!_made.Contains(instance, ReferenceEqualityComparer.Instance))
                _made.Add(instance);
            foreach (var (target, initialize) in _initializers)
            {
                if (target.IsInstanceOfType(instance))
                    initialize(instance, this);
            }
            return instance;
        }
        finally
        {
            Arg.Context = previous;
            _creating.Remove(registration);
        }
    }

    private object Create(Type type)
    {
        // This picks the public constructor with the most parameters that can all be resolved.
        // DryIoc, by default, throws when an implementation type has more than one public
        // constructor.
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

    private sealed class Registration(Type implementationType, object? instance, IReuse? reuse, Func<IResolverContext, object>? factory)
    {
        public Type ImplementationType { get; } = implementationType;

        public object? Instance { get; set; } = instance;

        public IReuse? Reuse { get; } = reuse;

        public Func<IResolverContext, object>? Factory { get; } = factory;

        public int Order { get; set; }

        public Dictionary<Type, object> Closed { get; } = new();
    }
}

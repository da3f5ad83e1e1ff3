// Stand-in for DryIoc.ServiceRegistrationInfo: one registration as the container lists it.
namespace DryIoc;

public readonly record struct ServiceRegistrationInfo(Type ServiceType, Type ImplementationType);

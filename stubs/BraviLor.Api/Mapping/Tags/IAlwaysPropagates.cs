// Stand-in for BraviLor.Api.Mapping.Tags' event propagation tags: an event the mapping always hands on (to the ECS and
// the game), only to the ECS, or only to the game, whoever owns what it names.
using BraviLor.Api.Interop.Registry;

namespace BraviLor.Api.Mapping.Tags;

public interface IAlwaysPropagates : IInteropType;

public interface IAlwaysPropagatesToEcsOnly : IInteropType;

public interface IAlwaysPropagatesToGameOnly : IInteropType;

/// <summary>The context of an event that names no entity.</summary>
public readonly struct EmptyContext;

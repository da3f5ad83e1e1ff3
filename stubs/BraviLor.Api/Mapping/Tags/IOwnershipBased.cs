// Stand-in for BraviLor.Api.Mapping.Tags.IOwnershipBased: tags a component written by the entity's owner, or an event
// that its owner raises and the other players' games play.
using BraviLor.Api.Interop.Registry;

namespace BraviLor.Api.Mapping.Tags;

public interface IOwnershipBased : IInteropType
{
}

// Stand-in for BraviLor.Api.Mapping.Tags.IOwnershipBased: tags a component written by the entity's owner.
namespace BraviLor.Api.Mapping.Tags;

public interface IOwnershipBased
{
}

// Stand-in for BraviLor.Api.Mapping.Tags.IServerAuthoritative: tags a component only the server writes.
namespace BraviLor.Api.Mapping.Tags;

public interface IServerAuthoritative
{
}

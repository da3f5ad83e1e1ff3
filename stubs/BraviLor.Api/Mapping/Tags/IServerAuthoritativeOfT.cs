// Stand-in for BraviLor.Api.Mapping.Tags.IServerAuthoritative<TContext>: tags a component only the server writes,
// naming the context the component is mapped in.
namespace BraviLor.Api.Mapping.Tags;

public interface IServerAuthoritative<TContext> : IServerAuthoritative
{
}

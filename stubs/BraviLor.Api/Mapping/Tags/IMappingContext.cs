// Stand-in for BraviLor.Api.Mapping.Tags.IMappingContext<TContext>: tags a component mapped in the given context.
namespace BraviLor.Api.Mapping.Tags;

public interface IMappingContext<TContext>
{
}

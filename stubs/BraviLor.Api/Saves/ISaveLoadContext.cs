// Stand-in for BraviLor.Api.Saves.ISaveLoadContext: what a save being loaded passes to the values it reads.
namespace BraviLor.Api.Saves;

public interface ISaveLoadContext
{
}

// Stand-in for BraviLor.Api.Saves.ISaveWriteContext: what a save being written passes to the values it writes.
namespace BraviLor.Api.Saves;

public interface ISaveWriteContext
{
}

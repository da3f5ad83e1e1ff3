// Stand-in for BraviLor.Api.Multiplayer.Interning.IInternedComponent: tags a component with interned string fields.
namespace BraviLor.Api.Multiplayer.Interning;

public interface IInternedComponent
{
}

// Stand-in for BraviLor.Api.Serialization.NetworkVisibility: to whom a derived networked component is sent.
namespace BraviLor.Api.Serialization;

public enum NetworkVisibility
{
    All
}

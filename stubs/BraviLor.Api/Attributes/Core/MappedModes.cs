// Stand-in for BraviLor.Api.Attributes.Core.MappedModes: options of the Mapped attribute.
namespace BraviLor.Api.Attributes.Core;

public enum MappedModes
{
    Dynamic
}

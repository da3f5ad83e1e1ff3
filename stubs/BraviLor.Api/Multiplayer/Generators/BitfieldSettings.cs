// Stand-in for BraviLor.Api.Multiplayer.Generators.BitfieldSettings: options of the Bitfield generator hint.
namespace BraviLor.Api.Multiplayer.Generators;

public enum BitfieldSettings
{
    Api
}

/*
 * Contract for binding types that report their validity through IsValid.
 */
namespace OblivionMpCSharpMod.Interop.Systems;

internal interface INativeBinding
{
    bool IsValid { get; }
}

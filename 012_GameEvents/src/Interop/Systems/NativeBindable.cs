/*
 * Contract for types that take an unmanaged binding struct through BindNative.
 */
namespace OblivionMpCSharpMod.Interop.Systems;

internal interface INativeBindable<in TBinding>
    where TBinding : unmanaged
{
    void BindNative(TBinding binding);
}

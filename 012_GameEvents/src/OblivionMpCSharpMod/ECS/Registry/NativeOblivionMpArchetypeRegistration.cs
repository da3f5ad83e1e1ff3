/*
 * When bound, hands the game each OblivionMP archetype the registration lists, as its id and name,
 * in one call per archetype. Nothing is kept, so the game learns of archetypes only through
 * BindNative.
 */
using System.Runtime.InteropServices;
using BraviLor.Native.Container;

namespace OblivionMpCSharpMod.ECS.Registry;

/// <summary>Tells the game the ids of the OblivionMP archetypes it tells entities apart by.</summary>
internal sealed unsafe class NativeOblivionMpArchetypeRegistration(ClientOblivionMpArchetypeRegistration archetypes)
{
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding
    {
        public nint Target;

        /// <summary>(target, archetype id, archetype name).</summary>
        public delegate* unmanaged<nint, ushort, NativeString64, void> RegisterArchetype;

        public readonly bool IsValid => Target != 0 && RegisterArchetype != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("NativeOblivionMpArchetypeRegistration.NativeBinding is incomplete.");
        }
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();
        // The binding is checked before any call, so an incomplete one throws and no archetype is
        // sent.
        foreach (var (name, id) in archetypes.All)
            binding.RegisterArchetype(binding.Target, id.Value, new NativeString64(name));
    }
}

using BraviLor.Api.ECS.Managers;
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Components;

// The part [NativeComponent(mapping: true)] would generate for MappingComponent: when a mapped entity is deleted, the
// game lets go of the object it was mapped to.
internal partial class MappingComponentExtensions
{
    public unsafe partial class NativeEntityDeleteImpl
    {
        private NativeBinding _binding;

        public partial struct NativeBinding
        {
            public void* Target;

            /// <summary>(target, entity id, the game object).</summary>
            public delegate* unmanaged<void*, int, nint, void> OnEntityDeleteHandler;
        }

        public void BindNative(NativeBinding binding)
        {
            binding.EnsureValid();
            _binding = binding;
        }

        public void OnEntityDelete(Entity entity)
        {
            if (_binding.IsValid && entity.TryGetComponent(out MappingComponent<nint> mapping) && mapping.GameObject != 0)
                _binding.OnEntityDeleteHandler(_binding.Target, entity.Id, mapping.GameObject);
        }
    }
}

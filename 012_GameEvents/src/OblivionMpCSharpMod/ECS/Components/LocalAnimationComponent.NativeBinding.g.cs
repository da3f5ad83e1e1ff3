using BraviLor.Api.ECS.Managers;
using Friflo.Engine.ECS;

namespace OblivionMpCSharpMod.ECS.Components;

// The component's fields and the part [NativeComponent] would generate: when an entity with a local animation is
// deleted, the game lets go of the animation state it made for the entity's pawn.
internal partial struct LocalAnimationComponent
{
    /// <summary>The game's animation state for the entity's pawn (0 = none yet).</summary>
    public nint AnimationState;

    public unsafe partial class NativeEntityDeleteImpl
    {
        private NativeBinding _binding;

        public partial struct NativeBinding
        {
            public void* Target;

            /// <summary>(target, entity id, the animation state).</summary>
            public delegate* unmanaged<void*, int, nint, void> OnEntityDeleteHandler;
        }

        public void BindNative(NativeBinding binding)
        {
            binding.EnsureValid();
            _binding = binding;
        }

        public void OnEntityDelete(Entity entity)
        {
            if (_binding.IsValid && entity.TryGetComponent(out LocalAnimationComponent animation))
                _binding.OnEntityDeleteHandler(_binding.Target, entity.Id, animation.AnimationState);
        }
    }
}

/*
 * Registers an interpolation handler for each of two component types, transform and animation
 * movement, with the registry passed to Register.
 */
using OblivionMpCSharpMod.ECS.Managers;
using OblivionMpCSharpMod.Interpolation;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Native.LowLevel;

namespace OblivionMpCSharpMod
{
    internal class OblivionInterpolationRegistration : IInterpolationRegistration
    {
        public void Register(InterpolationSystemRegistry interpSystemRegistry)
        {
            // Each call pairs the component type argument with its own new handler instance.
            interpSystemRegistry.AddInterpolation<TransformComponent>(new TransformInterpolation());
            interpSystemRegistry.AddInterpolation<AnimationMovementComponent>(new AnimationMovementInterpolation());
        }
    }
}

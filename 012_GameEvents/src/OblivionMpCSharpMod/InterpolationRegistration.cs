using OblivionMpCSharpMod.ECS.Managers;
using OblivionMpCSharpMod.Interpolation;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using Ixdetro.Native.LowLevel;

namespace OblivionMpCSharpMod
{
    internal class OblivionInterpolationRegistration : IInterpolationRegistration
    {
        public void Register(InterpolationSystemRegistry interpSystemRegistry)
        {
            interpSystemRegistry.AddInterpolation<TransformComponent>(new TransformInterpolation());
            interpSystemRegistry.AddInterpolation<AnimationMovementComponent>(new AnimationMovementInterpolation());
        }
    }
}

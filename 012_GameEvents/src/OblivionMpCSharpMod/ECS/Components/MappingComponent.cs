/*
 * Checks that a native binding's Target and OnEntityDeleteHandler are both set, either as a
 * boolean query or by throwing, so callers can stop before using a null member.
 */
using Friflo.Engine.ECS;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.ECS.Managers;
using BraviLor.Relay.Client;

namespace BraviLor.Api.ECS.Components;

internal partial class MappingComponentExtensions
{
    public partial class NativeEntityDeleteImpl : IEntityDeleteImpl
    {
        public unsafe partial struct NativeBinding
        {
            /// <summary>
            /// True only when both members are non-null, but it does not say which one is missing.
            /// </summary>
            public bool IsValid => Target != null && OnEntityDeleteHandler != null;

            public void EnsureValid()
            {
                EnsureValid("MappingComponent.NativeEntityDeleteImpl");
            }

            /// <summary>
            /// Checks run in a fixed order, so when both members are null only the Target message
            /// is thrown. The path prefixes the message, giving "X.Target is null".
            /// </summary>
            public void EnsureValid(string path)
            {
                if (Target == null)
                    throw new InvalidOperationException($"{path}.Target is null");
                if (OnEntityDeleteHandler == null)
                    throw new InvalidOperationException($"{path}.OnEntityDeleteHandler is null");
            }
        }
    }
}

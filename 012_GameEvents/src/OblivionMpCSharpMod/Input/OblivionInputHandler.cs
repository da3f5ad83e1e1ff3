/*
 * Validates the input handler's native binding: Target, RegisterKeydownEvent and CanApplyInput
 * must all be non-null, checked either as a boolean or by throwing InvalidOperationException.
 */
using Microsoft.Extensions.Logging;
using BraviLor.Api.Attributes;
using BraviLor.Api.DI;
using BraviLor.Relay.Client;
using OblivionMpCSharpMod.Logging;

namespace OblivionMpCSharpMod.Input;

/// <summary>
/// Binds native key-down registration and input checks.
/// </summary>
internal partial class OblivionInputHandler : IDisposable
{
    [DeriveNativeBinding]
    public unsafe partial struct NativeBinding
    {
        public bool IsValid => Target != null && RegisterKeydownEvent != null && CanApplyInput != null;

        public void EnsureValid()
        {
            // With this default path the messages read "NativeBinding.Target is null" and so on.
            EnsureValid("NativeBinding");
        }

        public void EnsureValid(string path)
        {
            // Only the first null member in this order is reported; later ones surface only after
            // earlier ones are set.
            if (Target == null)
                throw new InvalidOperationException($"{path}.Target is null");
            if (RegisterKeydownEvent == null)
                throw new InvalidOperationException($"{path}.RegisterKeydownEvent is null");
            if (CanApplyInput == null)
                throw new InvalidOperationException($"{path}.CanApplyInput is null");
        }
    }
}

namespace OblivionMpCSharpMod.Input;

// The part [DeriveNativeBinding] would generate: the binding's fields, and the registration of each key combination
// with the game, whose key-down callback runs the combination's binds when the game lets input apply.
internal unsafe partial class OblivionInputHandler
{
    private NativeBinding _binding;

    public partial struct NativeBinding
    {
        public void* Target;

        /// <summary>
        /// (target, key, modifier keys, key source, callback): from now on the game calls the callback (no arguments)
        /// each time the combination goes down; the callback returns 1 when the mod took the key press, 0 when the game
        /// should handle it as usual. Key, modifiers and source are the values of BraviLor.Sdk.Common.Input.
        /// </summary>
        public delegate* unmanaged<void*, int, int, int, nint, void> RegisterKeydownEvent;

        /// <summary>(target) → 1 when player input may drive the mod now (no menu, console or text entry holds it).</summary>
        public delegate* unmanaged<void*, byte> CanApplyInput;
    }

    /// <summary>Registers a combination with the game once it is bound; each combination is registered only once.</summary>
    private void BindNatively(KeyCombination combination, Combination group)
    {
        if (group.BoundNatively || !_binding.IsValid)
            return;

        PressedDelegate pressed = () => OnPressed(group);
        nint callback = _delegateStore.PinDelegate(pressed);
        _binding.RegisterKeydownEvent(_binding.Target, (int)combination.Key, (int)combination.Modifiers, (int)combination.Source, callback);
        group.BoundNatively = true;
    }

    private byte OnPressed(Combination group)
    {
        try
        {
            if (!_binding.IsValid || _binding.CanApplyInput(_binding.Target) == 0)
                return 0;
            return Press(group);
        }
        catch (Exception exception)
        {
            Logging.Logging.LogException(exception, "Exception in a key bind");
            return 0;
        }
    }
}

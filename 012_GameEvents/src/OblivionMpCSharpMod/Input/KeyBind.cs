namespace OblivionMpCSharpMod.Input;

/// <summary>
/// An action bound to a key combination through the <see cref="OblivionInputHandler"/>; disposing it removes the bind.
/// </summary>
internal sealed class KeyBind : IDisposable
{
    private readonly OblivionInputHandler _handler;

    public KeyBind(OblivionInputHandler handler, KeyCombination combination, Action<KeyBind> pressed)
    {
        _handler = handler;
        Combination = combination;
        Pressed = pressed;
    }

    public KeyCombination Combination { get; }

    /// <summary>Runs when the combination goes down and the game lets input apply.</summary>
    public Action<KeyBind> Pressed { get; }

    public void Dispose() => _handler.Remove(this);
}

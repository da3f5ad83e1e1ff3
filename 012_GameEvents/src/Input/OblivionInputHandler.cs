/*
 * Groups key binds by key combination and runs a group's callbacks on Press. Registering adds a
 * bind and binds its combination natively; BindNative stores a validated binding and re-binds
 * every known combination; Remove drops one bind. All changes happen under _lock, while Press
 * reads a group's array without taking the lock.
 */
using BraviLor.Api.Interop;
using BraviLor.Sdk.Common.Input;

namespace OblivionMpCSharpMod.Input;

internal partial class OblivionInputHandler : IDisposable
{
    private readonly PinnedDelegateStore _delegateStore = new();
    private readonly Lock _lock = new();
    private readonly Dictionary<KeyCombination, Combination> _combinations = new();

    public void Dispose() => _delegateStore.Dispose();

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();

        lock (_lock)
        {
            _binding = binding;

            // ToList copies the pairs first, so the loop walks a snapshot rather than the live
            // dictionary.
            foreach (
                var (combination, group) in _combinations
                    .Select(static pair => pair)
                    .ToList()
            )
                BindNatively(combination, group);
        }
    }

    public KeyBind RegisterKeydownEvent(
        Key key,
        ModifierKeys modifierKeys,
        KeySource source,
        Action<KeyBind> pressed
    )
    {
        var combination = new KeyCombination(key, modifierKeys, source);
        var bind = new KeyBind(this, combination, pressed);

        lock (_lock)
        {
            if (!_combinations.TryGetValue(bind.Combination, out var group))
            {
                group = new Combination();
                _combinations.Add(bind.Combination, group);
            }

            // Builds a new array instead of changing the old one, so a Press that already holds
            // the old array keeps iterating a stable list.
            group.Binds = [.. group.Binds, bind];
            BindNatively(combination, group);
        }

        return bind;
    }

    internal void Remove(KeyBind bind)
    {
        lock (_lock)
        {
            // Matches by reference, so only this KeyBind instance is dropped. A group whose last
            // bind is removed stays in the dictionary.
            if (
                _combinations.TryGetValue(bind.Combination, out var group)
            )
                group.Binds = group
                    .Binds.Where(other => !ReferenceEquals(other, bind))
                    .ToArray();
        }
    }

    private static byte Press(Combination combination)
    {
        var binds = combination.Binds;

        foreach (var bind in binds)
            bind.Pressed(bind);

        // Returns 1 if any bind was called and 0 if the group was empty, for example after every
        // bind has been removed.
        return (byte)(binds.Length > 0 ? 1 : 0);
    }

    private sealed class Combination
    {
        public volatile KeyBind[] Binds = [];
        public bool BoundNatively;
    }

    private delegate byte PressedDelegate();

}

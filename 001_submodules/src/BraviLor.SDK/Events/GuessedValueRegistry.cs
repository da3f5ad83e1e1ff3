/*
 * Lets prediction callbacks write guessed values into networked component fields locally, without
 * marking them for replication, and put the server value back later. RunPrediction opens a scope
 * that collects rollbacks. Guess works only inside that scope and uses one per-field registry for
 * each component type and field id. While a registry holds any guess, it hooks the delta pipeline.
 * Before a server delta is read, it restores the server value. After the read, it reapplies the
 * guess if the server left the value unchanged and otherwise drops the guess. Before a send, it
 * clears the dirty flag so guesses are never replicated.
 */
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ECS;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Events;

internal sealed class GuessedValueRegistry
{
    private readonly PredictionDeltaHooks _deltaHooks;
    private readonly Dictionary<(Type ComponentType, int FieldId), object> _fields;

    /// <summary>
    /// Rollback list of the innermost running prediction; null when no prediction is running.
    /// </summary>
    private List<Action>? _rollbacks;

    public GuessedValueRegistry(PredictionDeltaHooks deltaHooks)
    {
        _deltaHooks = deltaHooks;
        _fields = new();
    }

    /// <summary>
    /// Runs a predicting callback with the rollback scope that its guesses register in. The returned
    /// action rolls back every guess that ended unfinalized; it is null when there could be none.
    /// </summary>
    public Action? RunPrediction(Action prediction)
    {
        // The outer scope is saved and restored in finally, so nested predictions each collect
        // their own rollbacks.
        List<Action>? outer = _rollbacks;
        List<Action> rollbacks = new();
        _rollbacks = rollbacks;
        try
        {
            prediction();
        }
        finally
        {
            _rollbacks = outer;
        }

        if (rollbacks.Count == 0)
            return null;

        // Rollbacks run in the order they were registered. Each one is a no-op if its guess has
        // already been dropped.
        return () => rollbacks.ForEach(rollback => rollback());
    }

    public void Guess<TComponent, T>(
        EntityHandle entity, Field<TComponent, T> field, T value, string member)
        where TComponent : struct, INetworkedComponent
    {
        List<Action>? rollbacks = _rollbacks;
        if (rollbacks == null)
            throw new InvalidOperationException(
                $"'{member}' can only be predicted inside the callback passed to .Predicting().");

        Action rollback = FieldGuesses(field).Guess(entity, value);
        rollbacks.Add(rollback);
    }

    private FieldGuessRegistry<TComponent, T> FieldGuesses<TComponent, T>(Field<TComponent, T> field)
        where TComponent : struct, INetworkedComponent
    {
        // The key pairs the component type with the field id, so equal ids in different components
        // stay separate.
        var key = (typeof(TComponent), field.Id);
        if (!_fields.TryGetValue(key, out object? value))
            _fields[key] = value = new FieldGuessRegistry<TComponent, T>(field, _deltaHooks.For<TComponent>());

        return (FieldGuessRegistry<TComponent, T>)value;
    }

    private sealed class FieldGuessRegistry<TComponent, T> where TComponent : struct, INetworkedComponent
    {
        private readonly Field<TComponent, T> _field;
        private readonly PredictionDeltaHooks<TComponent> _deltaHooks;

        private readonly PredictionDeltaHooks<TComponent>.DeltaHook _beforeDeltaRead;
        private readonly PredictionDeltaHooks<TComponent>.DeltaHook _afterDeltaRead;
        private readonly Action _beforeDeltaSend;

        private readonly Dictionary<int, GuessedValue> _guesses = new();

        /// <summary>
        /// Counter that gives each new guess chain on an entity its own group. A stale rollback can
        /// then recognise that it no longer owns the entry.
        /// </summary>
        private long _lastGuessGroup;

        public FieldGuessRegistry(Field<TComponent, T> field, PredictionDeltaHooks<TComponent> deltaHooks)
        {
            _field = field;
            _deltaHooks = deltaHooks;
            _beforeDeltaRead = BeforeDeltaRead;
            _afterDeltaRead = AfterDeltaRead;
            _beforeDeltaSend = BeforeDeltaSend;
        }

        public Action Guess(EntityHandle entity, T value)
        {
            ref TComponent component = ref entity.GetComponent<TComponent>();

            // A repeat guess keeps the original server value and group. For example, with a server
            // value of 5, guessing 7 and then 9 still stores 5, and the rollback writes 5.
            bool extendsGuess = _guesses.TryGetValue(entity.Id, out GuessedValue existing);
            T serverValue = extendsGuess ? existing.ServerValue : _field.Get(component);
            long group = extendsGuess ? existing.Group : ++_lastGuessGroup;

            // Hooks are subscribed when the first guess arrives and unsubscribed when the last one
            // leaves, so each registry subscribes at most once.
            if (_guesses.Count == 0)
                SubscribeToDeltaHooks();

            _guesses[entity.Id] = new GuessedValue { Entity = entity, ServerValue = serverValue, Guess = value, Group = group };
            WriteWithoutReplicating(ref component, value, entity.Id);

            return () => RestoreServerValue(entity.Id, group);
        }

        private void RestoreServerValue(int entityId, long group)
        {
            // Ignores a rollback whose guess was already dropped or replaced by a newer group.
            if (!_guesses.TryGetValue(entityId, out GuessedValue guess) || guess.Group != group)
                return;

            _guesses.Remove(entityId);
            // The entity may have died or lost the component since the guess; then the entry is
            // only forgotten.
            if (HasLiveComponent(guess.Entity))
                WriteWithoutReplicating(ref guess.Entity.GetComponent<TComponent>(), guess.ServerValue, entityId);

            if (_guesses.Count == 0)
                UnsubscribeFromDeltaHooks();
        }

        private void BeforeDeltaRead(int entityId, ref TComponent component)
        {
            // Puts the server value back first, so the incoming delta is applied to server state
            // rather than to the guess.
            if (_guesses.TryGetValue(entityId, out GuessedValue guess))
                WriteWithoutReplicating(ref component, guess.ServerValue, entityId);
        }

        private void AfterDeltaRead(int entityId, ref TComponent component)
        {
            if (!_guesses.TryGetValue(entityId, out GuessedValue guess))
                return;

            // If the server changed the field, the server wins and the guess is dropped. For
            // example, with server 5 and guess 7: a delta that writes 6 leaves 6, while an
            // unchanged 5 becomes 7 again.
            if (!EqualityComparer<T>.Default.Equals(_field.Get(component), guess.ServerValue))
            {
                _guesses.Remove(entityId);
                if (_guesses.Count == 0)
                    UnsubscribeFromDeltaHooks();
                return;
            }

            WriteWithoutReplicating(ref component, guess.Guess, entityId);
        }

        private void BeforeDeltaSend()
        {
            foreach (GuessedValue guess in _guesses.Values)
            {
                if (HasLiveComponent(guess.Entity))
                    guess.Entity.GetComponent<TComponent>().ClearDirty(_field.Id);
            }
        }

        private void WriteWithoutReplicating(ref TComponent component, T value, int entityId)
        {
            _field.SetFromApi(ref component, value, entityId);
            // Clearing the dirty bit right after the write keeps the local value out of outgoing
            // deltas.
            component.ClearDirty(_field.Id);
        }

        private static bool HasLiveComponent(EntityHandle entity) =>
            entity.IsAlive() && entity.HasComponent<TComponent>();

        private void SubscribeToDeltaHooks()
        {
            _deltaHooks.BeforeDeltaRead += _beforeDeltaRead;
            _deltaHooks.AfterDeltaRead += _afterDeltaRead;
            _deltaHooks.BeforeDeltaSend += _beforeDeltaSend;
        }

        private void UnsubscribeFromDeltaHooks()
        {
            _deltaHooks.BeforeDeltaRead -= _beforeDeltaRead;
            _deltaHooks.AfterDeltaRead -= _afterDeltaRead;
            _deltaHooks.BeforeDeltaSend -= _beforeDeltaSend;
        }

        private struct GuessedValue
        {
            public EntityHandle Entity;
            public T ServerValue;
            public T Guess;
            public long Group;
        }
    }
}

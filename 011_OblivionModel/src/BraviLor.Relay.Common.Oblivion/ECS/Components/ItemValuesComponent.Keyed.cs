using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

// The by-key getter of the Values dictionary (the generated accessor 006's ItemValuesMixinAccessors calls).
public partial struct ItemValuesComponent
{
    public ItemValue GetValues(in uint key) =>
        _values.TryGetValue(in key, out ItemValue value) ? value : throw new KeyNotFoundException($"No value for form {key:X8}.");
}

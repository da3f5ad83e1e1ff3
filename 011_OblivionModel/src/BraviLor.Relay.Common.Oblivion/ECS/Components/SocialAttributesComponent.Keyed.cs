namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

// The by-key getter of the Attribute dictionary (the generated accessor 006's SocialAttributesAccessors calls).
public partial struct SocialAttributesComponent
{
    public float GetAttribute(in byte key) =>
        _attribute.TryGetValue(in key, out float value) ? value : throw new KeyNotFoundException($"No attribute {key}.");
}

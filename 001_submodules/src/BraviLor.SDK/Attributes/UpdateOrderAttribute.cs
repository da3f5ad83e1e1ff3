namespace BraviLor.SDK.Attributes;

/// <summary>Where an updating service ticks among the others; lower ticks first.</summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public sealed class UpdateOrderAttribute : Attribute
{
    public UpdateOrderAttribute(int order)
    {
        Order = order;
    }

    public int Order { get; }
}

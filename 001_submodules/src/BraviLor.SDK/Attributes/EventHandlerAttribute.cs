namespace BraviLor.SDK.Attributes;

/// <summary>Marks a method as a networked event handler run at a stage; the generated *EventHandlers call it.</summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class EventHandlerAttribute : Attribute
{
    public EventHandlerAttribute(Stage stage = Stage.Apply)
    {
        Stage = stage;
    }

    public Stage Stage { get; }
}

#nullable enable
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class ScriptTriggerLeftEventHandlers : global::BraviLor.SDK.Events.INetworkedEventHandlers<global::OblivionMP.SDK.Common.Events.ScriptTriggerLeftEvent>
{
    private global::OblivionMP.SDK.Serverside.Events.ScriptEventsHandler _scriptEventsHandler;

    public ScriptTriggerLeftEventHandlers(global::OblivionMP.SDK.Serverside.Events.ScriptEventsHandler scriptEventsHandler)
    {
        _scriptEventsHandler = scriptEventsHandler;
        After = global::System.Array.Empty<global::System.String>();
    }

    public global::System.String Mod => "OblivionMP.SDK.Serverside";

    public global::System.Collections.Generic.IReadOnlyList<global::System.String> After { get; }

    public void Run(global::BraviLor.SDK.Attributes.Stage stage, ref global::OblivionMP.SDK.Common.Events.ScriptTriggerLeftEvent networkEvent, global::BraviLor.SDK.Events.EventContext context)
    {
        switch (stage)
        {
            case global::BraviLor.SDK.Attributes.Stage.Validate:
                _scriptEventsHandler.OnScriptTriggerLeftValidate(in networkEvent, context);
                return;
            case global::BraviLor.SDK.Attributes.Stage.Apply:
                _scriptEventsHandler.OnScriptTriggerLeft(in networkEvent, context);
                return;
        }
    }
}

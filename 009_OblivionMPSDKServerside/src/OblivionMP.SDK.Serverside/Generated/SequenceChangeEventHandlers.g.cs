#nullable enable
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class SequenceChangeEventHandlers : global::BraviLor.SDK.Events.INetworkedEventHandlers<global::OblivionMP.SDK.Common.Events.SequenceChangeEvent>
{
    private global::OblivionMP.SDK.Serverside.Events.RefStateEventsHandler _refStateEventsHandler;

    public SequenceChangeEventHandlers(global::OblivionMP.SDK.Serverside.Events.RefStateEventsHandler refStateEventsHandler)
    {
        _refStateEventsHandler = refStateEventsHandler;
        After = global::System.Array.Empty<global::System.String>();
    }

    public global::System.String Mod => "OblivionMP.SDK.Serverside";

    public global::System.Collections.Generic.IReadOnlyList<global::System.String> After { get; }

    public void Run(global::BraviLor.SDK.Attributes.Stage stage, ref global::OblivionMP.SDK.Common.Events.SequenceChangeEvent networkEvent, global::BraviLor.SDK.Events.EventContext context)
    {
        switch (stage)
        {
            case global::BraviLor.SDK.Attributes.Stage.Validate:
                _refStateEventsHandler.OnSequenceChangeValidate(in networkEvent, context);
                return;
            case global::BraviLor.SDK.Attributes.Stage.Apply:
                _refStateEventsHandler.OnSequenceChange(in networkEvent, context);
                return;
        }
    }
}

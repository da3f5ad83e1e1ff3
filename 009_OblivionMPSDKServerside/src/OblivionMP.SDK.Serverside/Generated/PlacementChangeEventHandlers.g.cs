#nullable enable
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class PlacementChangeEventHandlers : global::BraviLor.SDK.Events.INetworkedEventHandlers<global::OblivionMP.SDK.Common.Events.PlacementChangeEvent>
{
    private global::OblivionMP.SDK.Serverside.Events.RefStateEventsHandler _refStateEventsHandler;

    public PlacementChangeEventHandlers(global::OblivionMP.SDK.Serverside.Events.RefStateEventsHandler refStateEventsHandler)
    {
        _refStateEventsHandler = refStateEventsHandler;
        After = global::System.Array.Empty<global::System.String>();
    }

    public global::System.String Mod => "OblivionMP.SDK.Serverside";

    public global::System.Collections.Generic.IReadOnlyList<global::System.String> After { get; }

    public void Run(global::BraviLor.SDK.Attributes.Stage stage, ref global::OblivionMP.SDK.Common.Events.PlacementChangeEvent networkEvent, global::BraviLor.SDK.Events.EventContext context)
    {
        switch (stage)
        {
            case global::BraviLor.SDK.Attributes.Stage.Validate:
                _refStateEventsHandler.OnPlacementChangeValidate(in networkEvent, context);
                return;
            case global::BraviLor.SDK.Attributes.Stage.Apply:
                _refStateEventsHandler.OnPlacementChange(in networkEvent, context);
                return;
            case global::BraviLor.SDK.Attributes.Stage.Rejected:
            {
                if (context.CancellationReason is global::OblivionMP.SDK.Common.Events.PlacementChangeReject placementChangeRejectReason)
                {
                    _refStateEventsHandler.OnPlacementChangeRejected(in networkEvent, placementChangeRejectReason, context);
                }

                return;
            }
        }
    }
}

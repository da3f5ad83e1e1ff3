using System.Collections.Generic;

using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Events;

using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;

#pragma warning disable CS9113
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class DoorTransitionEventHandlers(DoorEventsHandler doorEventsHandler) : INetworkedEventHandlers<DoorTransitionEvent>
{
    public string Mod => "OblivionMP.SDK.Serverside";
    public IReadOnlyList<string> After { get; } = [];

    public void Run(Stage stage, ref DoorTransitionEvent networkEvent, EventContext context)
    {
        switch (stage)
        {
            case Stage.Validate:
                doorEventsHandler.OnDoorTransitionValidate(in networkEvent, context);
                break;
            case Stage.Apply:
                doorEventsHandler.OnDoorTransition(in networkEvent, context);
                break;
            case Stage.Rejected:
                if (context.CancellationReason is DoorTransitionReject reject) doorEventsHandler.OnDoorTransitionRejected(in networkEvent, reject, context);
                break;
        }
    }
}

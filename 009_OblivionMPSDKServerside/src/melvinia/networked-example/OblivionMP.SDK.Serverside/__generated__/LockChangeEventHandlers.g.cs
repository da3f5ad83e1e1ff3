using System.Collections.Generic;

using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Events;

using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;

#pragma warning disable CS9113
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class LockChangeEventHandlers(LockEventsHandler lockEventsHandler) : INetworkedEventHandlers<LockChangeEvent>
{
    public string Mod => "OblivionMP.SDK.Serverside";
    public IReadOnlyList<string> After { get; } = [];

    public void Run(Stage stage, ref LockChangeEvent networkEvent, EventContext context)
    {
        switch (stage)
        {
            case Stage.Validate:
                lockEventsHandler.OnLockChangeValidate(in networkEvent, context);
                break;
            case Stage.Apply:
                lockEventsHandler.OnLockChange(in networkEvent, context);
                break;
            case Stage.Rejected:
                if (context.CancellationReason is LockChangeReject reject) lockEventsHandler.OnLockChangeRejected(in networkEvent, reject, context);
                break;
        }
    }
}

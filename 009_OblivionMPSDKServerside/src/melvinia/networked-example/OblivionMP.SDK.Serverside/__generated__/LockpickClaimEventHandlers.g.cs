using System.Collections.Generic;

using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Events;

using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;

#pragma warning disable CS9113
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class LockpickClaimEventHandlers(LockEventsHandler lockEventsHandler) : INetworkedEventHandlers<LockpickClaimEvent>
{
    public string Mod => "OblivionMP.SDK.Serverside";
    public IReadOnlyList<string> After { get; } = [];

    public void Run(Stage stage, ref LockpickClaimEvent networkEvent, EventContext context)
    {
        switch (stage)
        {
            case Stage.Validate:
                lockEventsHandler.OnLockpickClaimValidate(in networkEvent, context);
                break;
            case Stage.Apply:
                lockEventsHandler.OnLockpickClaim(in networkEvent, context);
                break;
            case Stage.Rejected:
                if (context.CancellationReason is LockpickReject reject) lockEventsHandler.OnLockpickClaimRejected(in networkEvent, reject, context);
                break;
        }
    }
}

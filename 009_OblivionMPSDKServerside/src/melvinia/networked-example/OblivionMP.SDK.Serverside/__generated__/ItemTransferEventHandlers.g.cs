using System.Collections.Generic;

using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Events;

using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;

#pragma warning disable CS9113
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class ItemTransferEventHandlers(ItemTransferEventHandler itemTransferEventHandler) : INetworkedEventHandlers<ItemTransferEvent>
{
    public string Mod => "OblivionMP.SDK.Serverside";
    public IReadOnlyList<string> After { get; } = [];

    public void Run(Stage stage, ref ItemTransferEvent networkEvent, EventContext context)
    {
        switch (stage)
        {
            case Stage.Validate:
                itemTransferEventHandler.OnItemTransferEventValidate(in networkEvent, context);
                break;
            case Stage.Apply:
                itemTransferEventHandler.OnItemTransferEvent(in networkEvent, context);
                break;
        }
    }
}

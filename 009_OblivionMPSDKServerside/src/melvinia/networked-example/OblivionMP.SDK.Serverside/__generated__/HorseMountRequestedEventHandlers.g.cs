using System.Collections.Generic;

using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Events;

using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;

#pragma warning disable CS9113
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class HorseMountRequestedEventHandlers(HorseEventsHandler horseEventsHandler) : INetworkedEventHandlers<HorseMountRequestedEvent>
{
    public string Mod => "OblivionMP.SDK.Serverside";
    public IReadOnlyList<string> After { get; } = [];

    public void Run(Stage stage, ref HorseMountRequestedEvent networkEvent, EventContext context)
    {
        switch (stage)
        {
            case Stage.Validate:
                horseEventsHandler.OnHorseMountRequestedValidate(in networkEvent, context);
                break;
            case Stage.Apply:
                horseEventsHandler.OnHorseMountRequested(in networkEvent, context);
                break;
        }
    }
}

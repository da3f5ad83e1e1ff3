using System.Collections.Generic;

using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Events;

using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;

#pragma warning disable CS9113
namespace OblivionMP.SDK.Serverside.Generated;

internal sealed class HorseDismountedEventHandlers(HorseEventsHandler horseEventsHandler) : INetworkedEventHandlers<HorseDismountedEvent>
{
    public string Mod => "OblivionMP.SDK.Serverside";
    public IReadOnlyList<string> After { get; } = [];

    public void Run(Stage stage, ref HorseDismountedEvent networkEvent, EventContext context)
    {
        switch (stage)
        {
            case Stage.Apply:
                horseEventsHandler.OnHorseDismounted(in networkEvent, context);
                break;
        }
    }
}

namespace BraviLor.SDK.Services;

/// <summary>Whether a service is switched on; services start on.</summary>
public sealed class ServiceSwitch
{
    public bool On { get; internal set; } = true;
}

namespace OblivionMP.SDK.Common.Events;

public enum HorseMountReject
{
    /// <summary>Another rider already occupies the horse's rider slot; clear their mount first.</summary>
    Occupied,
}

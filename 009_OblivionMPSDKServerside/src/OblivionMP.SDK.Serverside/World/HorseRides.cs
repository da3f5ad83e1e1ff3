using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Api.Idents;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>Which player may ride a ridable, and whether the attempt sticks.</summary>
/// <remarks>
/// <para>
/// A horse somebody else is on keeps that rider, so two clients naming the same
/// one cannot trade it mid ride. The rider is also named by reference.
/// </para>
/// <para>
/// Dismounting is matched on the player rather than judged.
/// </para>
/// </remarks>
internal sealed class HorseRides
{
    private readonly ILogger _logger;

    public HorseRides(ILogger logger) => _logger = logger;

    /// <summary>Whether the rider may take this ridable.</summary>
    public bool CanMount(Npc horse, Character rider, PlayerId sender)
    {
        RiddenBy ridden = horse.As<RiddenBy>();
        uint riderRefId = RiderRefIdOf(rider);
        if (ridden.Rider == PlayerId.Invalid || (ridden.Rider == sender && ridden.RiderRefId == riderRefId))
            return true;

        _logger.LogInformation(
            "Horse {RefId:X} refused to {Sender} (npc {RiderRefId:X}), {Rider} (npc {CurrentRiderRefId:X}) rides it",
            horse.RefId,
            sender,
            riderRefId,
            ridden.Rider,
            ridden.RiderRefId);
        return false;
    }

    /// <summary>The horse now carries this rider, named by reference.</summary>
    public void Mount(Npc horse, Character rider, PlayerId sender)
    {
        RiddenBy ridden = horse.As<RiddenBy>();
        ridden.Rider = sender;
        ridden.RiderRefId = RiderRefIdOf(rider);
        _logger.LogInformation(
            "Horse {RefId:X} is ridden by {Sender} (npc {RiderRefId:X})",
            horse.RefId,
            sender,
            ridden.RiderRefId);
    }

    /// <summary>The horse has no rider, unless the attempt came from somebody other than its rider.</summary>
    /// <remarks>
    /// An attempt from anyone else changes nothing: clearing the rider then
    /// would leave the horse rider-less while its rider is still mounted.
    /// </remarks>
    public void Dismount(Npc horse, PlayerId sender)
    {
        RiddenBy ridden = horse.As<RiddenBy>();
        if (ridden.Rider != sender)
        {
            _logger.LogInformation(
                "Horse {RefId:X} dismounted by {Sender} while {Rider} rides it, nothing changes",
                horse.RefId,
                sender,
                ridden.Rider);
            return;
        }

        ridden.Rider = PlayerId.Invalid;
        ridden.RiderRefId = 0;
        _logger.LogInformation("Horse {RefId:X} is no longer ridden by {Sender}", horse.RefId, sender);
    }

    private static uint RiderRefIdOf(Character rider)
    {
        Npc npc = default;
        return rider.TryAs(out npc) ? npc.RefId : 0;
    }
}

using System;

using OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Relay.Common.Oblivion;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside;

/// <summary>
/// Hands out real server ref ids and never a number a live server-assigned ref still holds. On the first
/// mint of a session the counter resumes past the world's mark and past every server-assigned ref alive.
/// </summary>
public sealed class ServerRefIds(IEntities entities)
{
    private bool _resumed;

    /// <summary>
    /// The next free real ref id, committed to the world's mark the moment it is handed out.
    /// </summary>
    public uint Next()
    {
        var mark = entities.World.As<ServerRefIdMark>();

        // Only the first call scans live refs; after that the mark alone is trusted, since every
        // id handed out has already advanced it.
        var id = _resumed ? mark.NextServerRefId : Resume(mark.NextServerRefId, FirstFree());
        _resumed = true;

        mark.NextServerRefId = id + 1;
        return id;
    }

    /// <summary>
    /// The counter a resumed session starts from: past the mark, past every assigned ref alive, and
    /// never below 0xFFF00000.
    /// </summary>
    public static uint Resume(uint savedNext, uint liveFirstFree) =>
        Math.Max(Math.Max(savedNext, liveFirstFree), OblivionRefIds.FirstServerAssigned);

    private uint FirstFree()
    {
        uint first = OblivionRefIds.FirstServerAssigned;

        foreach (var entity in entities.Query<RefIdMixin>())
        {
            uint id = entity.RefId;

            // Yields one past the highest live server-assigned id, whatever the query order: live
            // 0xFFF00007 and 0xFFF00003 give 0xFFF00008.
            if (OblivionRefIds.IsServerAssigned(id) && id >= first)
                first = id + 1;
        }

        return first;
    }
}

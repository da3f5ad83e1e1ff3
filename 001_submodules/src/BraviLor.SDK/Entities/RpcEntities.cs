/*
 * Decodes the layout RpcEntityCodec writes and turns each id into an archetype view over the
 * shared entity api. Every failure is logged with the message and member name and reported as
 * false.
 */
using BraviLor.SDK.Archetypes;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using Microsoft.Extensions.Logging;

namespace BraviLor.SDK.Entities;

/// <summary>
/// Reads the entities a message names (by entity id, an optional one behind a presence flag) as archetype views,
/// refusing ids that are dead or not of the expected archetype.
/// </summary>
public sealed class RpcEntities
{
    private readonly IEntityApi _api;
    private readonly ILogger _logger;

    internal RpcEntities(IEntityApi api, ILogger logger)
    {
        _api = api;
        _logger = logger;
    }

    public bool TryRead<T>(NetDataReader reader, out T shape, string message, string member)
        where T : struct, IArchetypeQueryable
    {
        shape = default;
        if (!reader.TryGetInt(out int id))
        {
            _logger.LogWarning("{Message}.{Member} is cut short: no entity id.", message, member);
            return false;
        }

        // The handle is built before any check; TryAs then tests both liveness and the archetype's
        // components, so a stale id and an id of the wrong type are refused alike.
        var handle = new EntityHandle(new RawEntity(id), _api);
        if (!handle.TryAs(out shape))
        {
            _logger.LogWarning("{Message}.{Member} names entity {Id}, which is not a live {Archetype}.",
                message, member, id, typeof(T).Name);
            return false;
        }

        return true;
    }

    public bool TryReadOptional<T>(NetDataReader reader, out T? shape, string message, string member)
        where T : struct, IArchetypeQueryable
    {
        shape = null;
        if (!reader.TryGetBool(out bool present))
        {
            _logger.LogWarning("{Message}.{Member} is cut short: no presence flag.", message, member);
            return false;
        }

        // An absent entity counts as success with a null shape, so false always means the message
        // was cut short or named a bad entity.
        if (!present)
            return true;
        if (!TryRead(reader, out T value, message, member))
            return false;

        shape = value;
        return true;
    }
}

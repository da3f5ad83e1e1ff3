/*
 * Decides whether an origin may raise an event. The server always may. Anyone else is judged by
 * the policy: everyone is allowed, nobody is allowed, the subject's metadata owner is allowed, or
 * the master client of the event's cell or area is allowed.
 */
using System;
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace BraviLor.SDK.Server.Events;

/// Authorisation, derived and never granted. Every fact here is read from the
/// ECS, and the answer says who may tell the world an event happened.
///
/// The server is never refused.
internal sealed class ServerNetworkedEventPolicy(ServerNetworkedEventScopes scopes) {
    public bool Allows(
        Policy policy,
        EntityHandle? subject,
        AreaId? area,
        FullCellId? cell,
        PlayerId origin)
    {
        // Because this comes first, neither ServerAuthoritative nor a missing subject, area or
        // cell can block the server.
        if (origin == PlayerId.Server) {
            return true;
        }

        // A dead subject, one without metadata, or a cell or area not found in the index all yield
        // false, which leads to a refusal.
        return policy switch {
            Policy.Anyone => true,
            Policy.ServerAuthoritative => false,
            Policy.SubjectOwner => Required(subject, "[Subject]").TryGetOwner(out var owner) && owner == origin,
            Policy.CellMaster => scopes.TryFindCell(Required(cell, "[Cell]"), out var claimed) && claimed.MasterClient == origin,
            Policy.AreaMaster => scopes.TryFindArea(Required(area, "[Area]"), out var claimed) && claimed.MasterClient == origin,
            _ => throw new ArgumentOutOfRangeException(nameof(policy), policy, "Unhandled networked event policy."),
        };
    }

    /// <summary>
    /// A policy that needs a member the event lacks throws instead of refusing, and the exception
    /// leaves Dispatch without any refusal being sent.
    /// </summary>
    private static TMember Required<TMember>(TMember? member, string marker) where TMember : struct {
        if (member is not { } bound) {
            throw new ArgumentOutOfRangeException(
                nameof(member),
                "This policy checks the event's " + marker + " member, "
                + "and the event has none.");
        }

        return bound;
    }
}

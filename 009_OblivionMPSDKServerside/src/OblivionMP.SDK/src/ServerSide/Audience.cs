/*
 * Describes who a message is aimed at, either every player in the world or one player, and answers
 * whether a given player falls within it.
 */
using System;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Api.Idents;

namespace OblivionMP.SDK.Serverside;

public readonly record struct Audience
{
    private readonly AudienceKind _kind;
    private readonly PlayerId _player;

    public AudienceKind Kind => _kind;

    /// <summary>
    /// World stores the default player id, which Includes never reads for this kind.
    /// </summary>
    public static Audience World => new(AudienceKind.World, default);

    private Audience(AudienceKind kind, PlayerId player)
    {
        _kind = kind;
        _player = player;
    }

    public static Audience ForPlayer(PlayerId player) => new(AudienceKind.Player, player);

    /// <summary>
    /// World admits any player, Player compares the stored id by equality, and any other kind value
    /// throws.
    /// </summary>
    public bool Includes(PlayerId player) => Kind switch
    {
        AudienceKind.World => true,
        AudienceKind.Player => _player.Equals(player),
        _ => throw new ArgumentOutOfRangeException(nameof(Kind), $"Unhandled audience kind {Kind}"),
    }; 
}

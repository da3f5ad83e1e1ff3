using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;

using LiteNetLib.Utils;

namespace OblivionMp.ChatMod.Common;

/// <summary>
/// A chat line on the wire, server to client. <see cref="Kind"/> tells the client how to render
/// it: a <see cref="ChatLineKind.Player"/> line is an utterance showing the speaker's nickname,
/// <see cref="ChatLineKind.System"/> is a server notice, and
/// <see cref="ChatLineKind.CommandReply"/> is plain output to the requester.
/// </summary>
[DeriveINetSerializable((SerializableMode)13)]
public struct ChatLine : INetSerializable
{
    public ChatLineKind Kind;

    /// <summary>
    /// Who said it. <c>PlayerId.Server</c> on a line built by <see cref="FromServer"/>.
    /// </summary>
    public PlayerId Sender;

    /// <summary>
    /// The nickname to attach to an utterance. Empty on a line built by <see cref="FromServer"/>.
    /// </summary>
    public string Nickname;

    /// <summary>The message itself, without its nickname.</summary>
    public string Text;

    public static ChatLine FromPlayer(PlayerId sender, string nickname, string text) => new()
    {
        Kind     = ChatLineKind.Player,
        Sender   = sender,
        Nickname = nickname,
        Text     = text,
    };

    public static ChatLine FromServer(ChatLineKind kind, string text) => new()
    {
        Kind     = kind,
        Sender   = PlayerId.Server,
        Nickname = string.Empty,
        Text     = text,
    };

    public void Serialize(NetDataWriter writer)
    {
        writer.Put((byte)Kind);
        Sender.Serialize(writer);
        writer.Put(Nickname);
        writer.Put(Text);
    }

    public void Deserialize(NetDataReader reader)
    {
        Kind = (ChatLineKind)reader.GetByte();
        Sender.Deserialize(reader);
        Nickname = reader.GetString();
        Text = reader.GetString();
    }
}

/// <summary>
/// What <see cref="ChatLine.Text"/> is, and so how the client renders it.
/// </summary>
public enum ChatLineKind : byte
{
    /// <summary>An utterance; shown with the speaker's nickname.</summary>
    Player,

    /// <summary>A server notice.</summary>
    System,

    /// <summary>Plain output, addressed to whoever asked.</summary>
    CommandReply,

    /// <summary>The server refused a message.</summary>
    Rejection,

    /// <summary><c>/me</c>: the sender's name and an action.</summary>
    Action,

    /// <summary>The environment talking, not a character.</summary>
    Ambient,

    /// <summary>Out of character speech.</summary>
    Ooc,

    /// <summary>A whisper.</summary>
    Private,
}

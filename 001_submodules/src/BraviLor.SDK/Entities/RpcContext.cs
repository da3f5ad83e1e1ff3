using BraviLor.Api.Idents;

namespace BraviLor.SDK.Entities;

/// <summary>What an RPC handler is told about the message it handles.</summary>
public readonly struct RpcContext
{
    public RpcContext(PlayerId sender)
    {
        Sender = sender;
    }

    /// <summary>The player who sent the message.</summary>
    public PlayerId Sender { get; }
}

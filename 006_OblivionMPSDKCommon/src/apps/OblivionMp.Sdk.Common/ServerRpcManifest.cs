/*
 * Holds fixed metadata for the CoreRpcContracts set: an identifier string, one relay message code
 * per contract method, event totals and two settable offset bytes. The codes run from 150 to 165
 * in alphabetical order of the method names. For example, DiscoveredCellActors gets 150 and
 * SummonRequested gets 165.
 */
using System.ComponentModel;
using BraviLor.Api.Multiplayer.Protocol.Enums;

namespace OblivionMp.Sdk.Common;

/// <summary>SDK-internal manifest for the CoreRpcContracts assembly.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class ServerRpcManifest
{
    public const string Id = "OblivionMp.Sdk.Common";
    /// <summary>
    /// Both offsets are mutable static properties that start at 0; nothing in this class reads or
    /// sets them.
    /// </summary>
    public static byte Offset { get; set; }
    public static byte ClientOffset { get; set; }

    /// <summary>
    /// Matches the code block: 165 − 150 + 1 = 16, one code for each of the sixteen contract
    /// methods.
    /// </summary>
    public const byte TotalEventCount = 16;
    public const RelayMessageCode DiscoveredCellActorsCode = (RelayMessageCode)150;
    public const RelayMessageCode DiscoveredCellSpawnersCode = (RelayMessageCode)151;
    public const RelayMessageCode DiscoveredLeveledListsCode = (RelayMessageCode)152;
    public const RelayMessageCode DiscoveredUnmappedActorCode = (RelayMessageCode)153;
    public const RelayMessageCode HealthChangedCode = (RelayMessageCode)154;
    public const RelayMessageCode MarkCellDiscoveredCode = (RelayMessageCode)155;
    public const RelayMessageCode NpcFollowedThroughDoorCode = (RelayMessageCode)156;
    /// <summary>
    /// Although this contract is ServerToClient, its code falls in the same block counted by
    /// TotalEventCount.
    /// </summary>
    public const RelayMessageCode NpcFoundInAnotherAreaCode = (RelayMessageCode)157;
    public const RelayMessageCode NpcLeftThroughDoorCode = (RelayMessageCode)158;
    public const RelayMessageCode NpcStayedBehindCode = (RelayMessageCode)159;
    public const RelayMessageCode RequestItemTransferCode = (RelayMessageCode)160;
    public const RelayMessageCode RequestTimeChangeCode = (RelayMessageCode)161;
    public const RelayMessageCode RequestWeatherChangeCode = (RelayMessageCode)162;
    public const RelayMessageCode RotateCellMastersCode = (RelayMessageCode)163;
    public const RelayMessageCode SummonEndedCode = (RelayMessageCode)164;
    public const RelayMessageCode SummonRequestedCode = (RelayMessageCode)165;

    /// <summary>
    /// Zero, while the ServerToClient contract NpcFoundInAnotherArea is counted inside
    /// TotalEventCount with code 157.
    /// </summary>
    public const byte TotalClientEventCount = 0;
}

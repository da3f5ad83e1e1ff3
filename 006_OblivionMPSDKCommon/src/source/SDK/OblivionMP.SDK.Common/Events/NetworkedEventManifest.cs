/*
 * Holds fixed relay message codes for this SDK's 28 networked event types, plus an identifier
 * string and a settable offset. The codes run consecutively from 13 to 40, one per event in
 * alphabetical order of event name. Since they are const, callers compile these values into their
 * own code.
 */
using System.ComponentModel;
using BraviLor.Api.Multiplayer.Protocol.Enums;

namespace OblivionMP.SDK.Common.Events;

/// <summary>
/// Hidden from editor completion lists, though it stays public and callable.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class NetworkedEventManifest
{
  public const string Id = "OblivionMP.SDK.Common";
  /// <summary>
  /// A single process-wide static value; the const codes below never include it, because const
  /// values are fixed at compile time.
  /// </summary>
  public static ushort Offset { get; set; }
  /// <summary>
  /// Matches the code span below: 40 - 13 + 1 = 28, so adding an event means updating this count
  /// too.
  /// </summary>
  public const ushort TotalEventCount = 28;
  /// <summary>
  /// Casting integers to the enum lets these codes exist without named members in RelayMessageCode.
  /// </summary>
  public const RelayMessageCode DockEventCode = (RelayMessageCode)13;
  public const RelayMessageCode DoorTransitionEventCode = (RelayMessageCode)14;
  public const RelayMessageCode HealthChangedEventCode = (RelayMessageCode)15;
  public const RelayMessageCode HorseDismountedEventCode = (RelayMessageCode)16;
  public const RelayMessageCode HorseMountRequestedEventCode = (RelayMessageCode)17;
  public const RelayMessageCode ItemTransferEventCode = (RelayMessageCode)18;
  public const RelayMessageCode LinkedPathPointsChangeEventCode = (RelayMessageCode)19;
  public const RelayMessageCode LockChangeEventCode = (RelayMessageCode)20;
  public const RelayMessageCode LockpickClaimEventCode = (RelayMessageCode)21;
  public const RelayMessageCode LockpickReleaseEventCode = (RelayMessageCode)22;
  public const RelayMessageCode PlacementChangeEventCode = (RelayMessageCode)23;
  public const RelayMessageCode PlayerConsumeEventCode = (RelayMessageCode)24;
  public const RelayMessageCode PresenceChangeEventCode = (RelayMessageCode)25;
  public const RelayMessageCode ScriptActivationEventCode = (RelayMessageCode)26;
  public const RelayMessageCode ScriptButtonChosenEventCode = (RelayMessageCode)27;
  public const RelayMessageCode ScriptDialogueResultEventCode = (RelayMessageCode)28;
  public const RelayMessageCode ScriptHitEventCode = (RelayMessageCode)29;
  public const RelayMessageCode ScriptHitWithEventCode = (RelayMessageCode)30;
  public const RelayMessageCode ScriptTriggerEnteredEventCode = (RelayMessageCode)31;
  public const RelayMessageCode ScriptTriggerLeftEventCode = (RelayMessageCode)32;
  public const RelayMessageCode ScriptVariablesChangeEventCode = (RelayMessageCode)33;
  public const RelayMessageCode SequenceChangeEventCode = (RelayMessageCode)34;
  public const RelayMessageCode ShieldBashEventCode = (RelayMessageCode)35;
  public const RelayMessageCode SpellCastEventCode = (RelayMessageCode)36;
  public const RelayMessageCode SpellReleaseCastEventCode = (RelayMessageCode)37;
  public const RelayMessageCode TimeChangeEventCode = (RelayMessageCode)38;
  public const RelayMessageCode UndockEventCode = (RelayMessageCode)39;
  /// <summary>
  /// Highest code in the block, so the next event added would take 41.
  /// </summary>
  public const RelayMessageCode WeatherChangeEventCode = (RelayMessageCode)40;
}

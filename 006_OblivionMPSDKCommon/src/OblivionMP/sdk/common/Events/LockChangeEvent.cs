/*
 * Defines the wire payloads for a set of networked events, each a struct implementing
 * INetworkedEvent. The NetworkedEvent attribute on each struct sets its scope (Global or Area),
 * its policy (SubjectOwner or ServerAuthoritative) and, for most, a Reject type. Code adds a
 * per-event constant from NetworkedEventManifest to the shared Offset and casts the sum to
 * RelayMessageCode. Serialize writes fields in a fixed order: entity fields through
 * RpcEntityCodec, scalars and ids through writer.Put, enums narrowed to one byte, and vectors
 * through their Serialize extension. That write order is the payload layout, so any reader must
 * consume fields in exactly the same sequence.
 */
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using BraviLor.Api.Extensions;
using BraviLor.Api.Multiplayer.Extensions;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using LiteNetLib.Utils;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using OblivionMP.SDK.Common.Archetypes;

namespace OblivionMP.SDK.Common.Events;

/// <summary>
/// Global scope with the SubjectOwner policy; the subject is the property marked [Subject] below,
/// and LockChangeReject is named as the rejection type.
/// </summary>
[NetworkedEvent(EventScope.Global, Policy.SubjectOwner, Reject = typeof(LockChangeReject))]
public struct LockChangeEvent : INetworkedEvent {
	/// <summary>
	/// Actor is nullable, so Serialize writes it with WriteOptional rather than Write, and a lock
	/// change can be encoded with no acting character.
	/// </summary>
	[Subject]
	public MainCharacter? Actor { get; set; }
	public uint RefId { get; set; }
	public bool IsLocked { get; set; }
	public int Level { get; set; }
	public LockChangeSource Source { get; set; }

	/// <summary>
	/// The code is the manifest constant plus the shared Offset, so if the constant were 3 and
	/// Offset 100, the cast would yield message code 103; every event in this file follows the same
	/// pattern with its own constant.
	/// </summary>
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.LockChangeEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		// Copied to a local because a property cannot be passed by ref, and the codec takes its
		// entity argument by ref.
		var actor = Actor;
		// The entity is written first, ahead of RefId, IsLocked, Level and Source, and the field
		// name is passed along with it.
		RpcEntityCodec.WriteOptional<MainCharacter>(writer, ref actor, "Actor");
		writer.Put(RefId);
		writer.Put(IsLocked);
		writer.Put(Level);
		// Source goes on the wire as a single byte, so its underlying value must fit in 0 to 255
		// to survive the round trip.
		writer.Put((byte)Source);
	}
}

/// <summary>
/// Area-scoped, unlike LockChangeEvent, and it names LockpickReject as its rejection type.
/// </summary>
[NetworkedEvent(EventScope.Area, Policy.SubjectOwner, Reject = typeof(LockpickReject))]
public struct LockpickClaimEvent : INetworkedEvent {
	[Subject]
	public MainCharacter Picker { get; set; }
	public uint RefId { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.LockpickClaimEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var picker = Picker;
		// Picker is non-nullable here, so plain Write is used and a picker entity is always
		// encoded.
		RpcEntityCodec.Write<MainCharacter>(writer, ref picker, "Picker");
		writer.Put(RefId);
	}
}

/// <summary>
/// Same payload layout as LockpickClaimEvent (picker then RefId) but with no Reject type; only Code
/// distinguishes the two on the wire.
/// </summary>
[NetworkedEvent(EventScope.Area, Policy.SubjectOwner)]
public struct LockpickReleaseEvent : INetworkedEvent {
	[Subject]
	public MainCharacter Picker { get; set; }
	public uint RefId { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.LockpickReleaseEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var picker = Picker;
		RpcEntityCodec.Write<MainCharacter>(writer, ref picker, "Picker");
		writer.Put(RefId);
	}
}

/// <summary>
/// Server-authoritative and carries no [Subject] property; the payload is RefId, Cell, Position and
/// Rotation in that order.
/// </summary>
[NetworkedEvent(EventScope.Global, Policy.ServerAuthoritative, Reject = typeof(PlacementChangeReject))]
public struct PlacementChangeEvent : INetworkedEvent {
	public uint RefId { get; set; }
	public BraviLor.Api.Idents.FullCellId Cell { get; set; }
	public System.Numerics.Vector3 Position { get; set; }
	public float Rotation { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.PlacementChangeEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		writer.Put(RefId);
		writer.Put(Cell);
		// The vector is written through its Serialize extension rather than writer.Put, placing it
		// between Cell and Rotation.
		Position.Serialize(writer);
		writer.Put(Rotation);
	}
}

/// <summary>
/// Area-scoped, owned by the consuming character, with a Reject type absent.
/// </summary>
[NetworkedEvent(EventScope.Area, Policy.SubjectOwner)]
public struct PlayerConsumeEvent : INetworkedEvent {
	[Subject]
	public Character Character { get; set; }
	public NetworkFormId Item { get; set; }
	public ConsumeKind Kind { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.PlayerConsumeEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var character = Character;
		RpcEntityCodec.Write<Character>(writer, ref character, "Character");
		writer.Put(Item);
		// Kind is narrowed to a byte, so its enum values must stay within 0 to 255.
		writer.Put((byte)Kind);
	}
}

/// <summary>
/// Server-authoritative toggle of one presence flag on a reference; Flag is sent as a byte followed
/// by the bool Value.
/// </summary>
[NetworkedEvent(EventScope.Global, Policy.ServerAuthoritative, Reject = typeof(PresenceChangeReject))]
public struct PresenceChangeEvent : INetworkedEvent {
	public uint RefId { get; set; }
	public PresenceFlag Flag { get; set; }
	public bool Value { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.PresenceChangeEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		writer.Put(RefId);
		writer.Put((byte)Flag);
		writer.Put(Value);
	}
}

/// <summary>
/// The script events from here on share ScriptEventReject and each carries an explicit [Area]
/// AreaId written straight after the entity.
/// </summary>
[NetworkedEvent(EventScope.Area, Policy.SubjectOwner, Reject = typeof(ScriptEventReject))]
public struct ScriptActivationEvent : INetworkedEvent {
	[Subject]
	public Character? Instigator { get; set; }
	[Area]
	public BraviLor.Api.Idents.AreaId Area { get; set; }
	public uint RefId { get; set; }
	public BraviLor.Relay.Common.Oblivion.FormId Script { get; set; }
	/// <summary>
	/// Seed is written last, after Script, as a 64-bit value.
	/// </summary>
	public ulong Seed { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptActivationEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var instigator = Instigator;
		RpcEntityCodec.WriteOptional<Character>(writer, ref instigator, "Instigator");
		writer.Put(Area);
		writer.Put(RefId);
		writer.Put(Script);
		writer.Put(Seed);
	}
}

[NetworkedEvent(EventScope.Area, Policy.SubjectOwner, Reject = typeof(ScriptEventReject))]
public struct ScriptButtonChosenEvent : INetworkedEvent {
	[Subject]
	public MainCharacter Player { get; set; }
	[Area]
	public BraviLor.Api.Idents.AreaId Area { get; set; }
	public uint RefId { get; set; }
	public BraviLor.Relay.Common.Oblivion.FormId Script { get; set; }
	/// <summary>
	/// Button is a signed byte, so negative values are representable and are written as-is.
	/// </summary>
	public sbyte Button { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptButtonChosenEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var player = Player;
		RpcEntityCodec.Write<MainCharacter>(writer, ref player, "Player");
		writer.Put(Area);
		writer.Put(RefId);
		writer.Put(Script);
		writer.Put(Button);
	}
}

[NetworkedEvent(EventScope.Area, Policy.SubjectOwner, Reject = typeof(ScriptEventReject))]
public struct ScriptDialogueResultEvent : INetworkedEvent {
	[Subject]
	public Character Talker { get; set; }
	[Area]
	public BraviLor.Api.Idents.AreaId Area { get; set; }
	public uint RefId { get; set; }
	public BraviLor.Relay.Common.Oblivion.FormId TopicInfo { get; set; }
	public ulong Seed { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptDialogueResultEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var talker = Talker;
		RpcEntityCodec.Write<Character>(writer, ref talker, "Talker");
		writer.Put(Area);
		writer.Put(RefId);
		writer.Put(TopicInfo);
		writer.Put(Seed);
	}
}

[NetworkedEvent(EventScope.Area, Policy.SubjectOwner, Reject = typeof(ScriptEventReject))]
public struct ScriptHitEvent : INetworkedEvent {
	[Subject]
	public Character Attacker { get; set; }
	[Area]
	public BraviLor.Api.Idents.AreaId Area { get; set; }
	public uint RefId { get; set; }
	public BraviLor.Relay.Common.Oblivion.FormId Script { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptHitEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var attacker = Attacker;
		RpcEntityCodec.Write<Character>(writer, ref attacker, "Attacker");
		writer.Put(Area);
		writer.Put(RefId);
		writer.Put(Script);
	}
}

[NetworkedEvent(EventScope.Area, Policy.SubjectOwner, Reject = typeof(ScriptEventReject))]
public struct ScriptHitWithEvent : INetworkedEvent {
	[Subject]
	public Character Attacker { get; set; }
	[Area]
	public BraviLor.Api.Idents.AreaId Area { get; set; }
	public uint RefId { get; set; }
	public BraviLor.Relay.Common.Oblivion.FormId Script { get; set; }
	/// <summary>
	/// Weapon is the only addition over ScriptHitEvent's layout and is written last, so the two
	/// payloads differ only by this trailing field and their Code.
	/// </summary>
	public BraviLor.Relay.Common.Oblivion.FormId Weapon { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptHitWithEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var attacker = Attacker;
		RpcEntityCodec.Write<Character>(writer, ref attacker, "Attacker");
		writer.Put(Area);
		writer.Put(RefId);
		writer.Put(Script);
		writer.Put(Weapon);
	}
}

/// <summary>
/// ScriptTriggerEnteredEvent and ScriptTriggerLeftEvent have identical fields and write order;
/// readers tell them apart only by Code.
/// </summary>
[NetworkedEvent(EventScope.Area, Policy.SubjectOwner, Reject = typeof(ScriptEventReject))]
public struct ScriptTriggerEnteredEvent : INetworkedEvent {
	[Subject]
	public Character Actor { get; set; }
	[Area]
	public BraviLor.Api.Idents.AreaId Area { get; set; }
	public uint RefId { get; set; }
	public BraviLor.Relay.Common.Oblivion.FormId Script { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptTriggerEnteredEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var actor = Actor;
		RpcEntityCodec.Write<Character>(writer, ref actor, "Actor");
		writer.Put(Area);
		writer.Put(RefId);
		writer.Put(Script);
	}
}

[NetworkedEvent(EventScope.Area, Policy.SubjectOwner, Reject = typeof(ScriptEventReject))]
public struct ScriptTriggerLeftEvent : INetworkedEvent {
	[Subject]
	public Character Actor { get; set; }
	[Area]
	public BraviLor.Api.Idents.AreaId Area { get; set; }
	public uint RefId { get; set; }
	public BraviLor.Relay.Common.Oblivion.FormId Script { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptTriggerLeftEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var actor = Actor;
		RpcEntityCodec.Write<Character>(writer, ref actor, "Actor");
		writer.Put(Area);
		writer.Put(RefId);
		writer.Put(Script);
	}
}

/// <summary>
/// Server-authoritative and Global; Variables is written as a whole through a writer.Put overload
/// after RefId and Script.
/// </summary>
[NetworkedEvent(EventScope.Global, Policy.ServerAuthoritative, Reject = typeof(ScriptVariablesChangeReject))]
public struct ScriptVariablesChangeEvent : INetworkedEvent {
	public uint RefId { get; set; }
	public BraviLor.Relay.Common.Oblivion.FormId Script { get; set; }
	public ScriptVariablesData Variables { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptVariablesChangeEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		writer.Put(RefId);
		writer.Put(Script);
		writer.Put(Variables);
	}
}

[NetworkedEvent(EventScope.Global, Policy.ServerAuthoritative, Reject = typeof(SequenceChangeReject))]
public struct SequenceChangeEvent : INetworkedEvent {
	public uint RefId { get; set; }
	/// <summary>
	/// Sequence is written as a string through writer.Put, after RefId.
	/// </summary>
	public string Sequence { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.SequenceChangeEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		writer.Put(RefId);
		writer.Put(Sequence);
	}
}

[NetworkedEvent(EventScope.Area, Policy.SubjectOwner)]
public struct ShieldBashEvent : INetworkedEvent {
	[Subject]
	public Character Attacker { get; set; }
	/// <summary>
	/// Struck has no [Subject] attribute, so ownership rests on Attacker; both entities are written
	/// through Write, Attacker first.
	/// </summary>
	public Character Struck { get; set; }
	/// <summary>
	/// ActionIndex is written last as an unsigned 32-bit value.
	/// </summary>
	public uint ActionIndex { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ShieldBashEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var attacker = Attacker;
		RpcEntityCodec.Write<Character>(writer, ref attacker, "Attacker");
		var struck = Struck;
		RpcEntityCodec.Write<Character>(writer, ref struck, "Struck");
		writer.Put(ActionIndex);
	}
}

/// <summary>
/// Area-scoped cast start; the payload is only the caster entity followed by the spell id.
/// </summary>
[NetworkedEvent(EventScope.Area, Policy.SubjectOwner)]
public struct SpellCastEvent : INetworkedEvent {
	[Subject]
	public Character Caster { get; set; }
	public NetworkFormId Spell { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.SpellCastEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var caster = Caster;
		RpcEntityCodec.Write<Character>(writer, ref caster, "Caster");
		writer.Put(Spell);
	}
}

[NetworkedEvent(EventScope.Area, Policy.SubjectOwner)]
public struct SpellReleaseCastEvent : INetworkedEvent {
	[Subject]
	public Character Caster { get; set; }
	/// <summary>
	/// IsStaff, AimDirection and CastIndex follow the caster in that order, with the direction
	/// written through its Serialize extension.
	/// </summary>
	public bool IsStaff { get; set; }
	public System.Numerics.Vector3 AimDirection { get; set; }
	public uint CastIndex { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.SpellReleaseCastEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var caster = Caster;
		RpcEntityCodec.Write<Character>(writer, ref caster, "Caster");
		writer.Put(IsStaff);
		AimDirection.Serialize(writer);
		writer.Put(CastIndex);
	}
}

/// <summary>
/// Server-authoritative time update whose [Area] is an Area entity rather than an AreaId, so it is
/// encoded through RpcEntityCodec instead of writer.Put.
/// </summary>
[NetworkedEvent(EventScope.Global, Policy.ServerAuthoritative)]
public struct TimeChangeEvent : INetworkedEvent {
	[Area]
	public BraviLor.SDK.Archetypes.Core.Area Area { get; set; }
	public float GameHour { get; set; }
	public float GameDaysPassed { get; set; }
	public float TimeScale { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.TimeChangeEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var area = Area;
		RpcEntityCodec.Write<BraviLor.SDK.Archetypes.Core.Area>(writer, ref area, "Area");
		// GameHour, GameDaysPassed and TimeScale follow the area as three floats in this order.
		writer.Put(GameHour);
		writer.Put(GameDaysPassed);
		writer.Put(TimeScale);
	}
}

/// <summary>
/// Carries only the subject character, so the payload is a single codec-written entity.
/// </summary>
[NetworkedEvent(EventScope.Area, Policy.SubjectOwner)]
public struct UndockEvent : INetworkedEvent {
	[Subject]
	public Character Character { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.UndockEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var character = Character;
		RpcEntityCodec.Write<Character>(writer, ref character, "Character");
	}
}

/// <summary>
/// Like TimeChangeEvent, the area is an entity written through the codec, followed by the weather
/// id and TransitionRatio as a float.
/// </summary>
[NetworkedEvent(EventScope.Global, Policy.ServerAuthoritative)]
public struct WeatherChangeEvent : INetworkedEvent {
	[Area]
	public BraviLor.SDK.Archetypes.Core.Area Area { get; set; }
	public BraviLor.Relay.Common.Oblivion.FormId WeatherFormId { get; set; }
	public float TransitionRatio { get; set; }
	public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.WeatherChangeEventCode + NetworkedEventManifest.Offset);

	public void Serialize(NetDataWriter writer) {
		var area = Area;
		RpcEntityCodec.Write<BraviLor.SDK.Archetypes.Core.Area>(writer, ref area, "Area");
		writer.Put(WeatherFormId);
		writer.Put(TransitionRatio);
	}
}

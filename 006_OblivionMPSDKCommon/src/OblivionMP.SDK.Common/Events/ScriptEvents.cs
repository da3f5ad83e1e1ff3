/*
 * Seven contracts tell the networked event layer how to route and decode one script event type
 * each: the hit, hit-with, trigger-entered, trigger-left, variables-change, button-chosen and
 * dialogue-result events. Each contract supplies a relay code, a delivery scope, a policy, the
 * subject entity, any area or cell, and a binary decoder. Every TryRead except the
 * variables-change one first resolves an entity through the shared entity reader and then reads
 * its remaining fields in a fixed order. WriteReason and ReadReason form a pair: a one-byte flag,
 * followed by an int only when the flag is 1.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using OblivionMP.SDK.Common.Archetypes;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Events;

/// <summary>
/// Contract for ScriptHitEvent, a hit by a MainCharacter attacker on a scripted reference,
/// delivered within the attacker's area.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ScriptHitEventContract : INetworkedEventContract<ScriptHitEvent>
{
    /// <summary>
    /// The wire code is the manifest's per-event code shifted by the shared Offset. For example, a
    /// manifest code of 3 with an Offset of 100 gives 103, so changing Offset moves every code in
    /// this file together.
    /// </summary>
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptHitEventCode + NetworkedEventManifest.Offset);
    /// <summary>
    /// Area scope goes with TryArea below, which always supplies an area for this event.
    /// </summary>
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    /// <summary>
    /// The attacker is the entity the event is about.
    /// </summary>
    public EntityHandle? Subject(in ScriptHitEvent networkEvent) => EntityHandle.Of(networkEvent.Attacker);

    /// <summary>
    /// No single recipient player is named, so delivery follows the scope alone.
    /// </summary>
    public PlayerId Target(in ScriptHitEvent networkEvent) => PlayerId.Invalid;

    /// <summary>
    /// Always succeeds and hands back the event's own Area, which the Area scope needs.
    /// </summary>
    public bool TryArea(in ScriptHitEvent networkEvent, out AreaId area) { area = networkEvent.Area; return true; }

    /// <summary>
    /// This event carries no cell, so the out value is default and the result is false.
    /// </summary>
    public bool TryCell(in ScriptHitEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    /// <summary>
    /// On failure networkEvent stays default, so callers must check the return value before using
    /// it.
    /// </summary>
    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out ScriptHitEvent networkEvent)
    {
        networkEvent = default;

        // The attacker comes first in the payload and must resolve as a MainCharacter; otherwise
        // decoding stops and the later fields are left unread.
        if (!entities.TryRead<MainCharacter>(reader, out var attacker, nameof(ScriptHitEvent), "Attacker"))
            return false;

        // The area, reference id and script are read in this order, which must match how the
        // payload was written, or every later value would be misread.
        var area = reader.Get<AreaId>();
        var refId = reader.GetUInt();
        var script = reader.Get<FormId>();

        networkEvent = new ScriptHitEvent
        {
            Attacker = attacker,
            Area = area,
            RefId = refId,
            Script = script
        };

        return true;
    }

    /// <summary>
    /// A ScriptEventReject is written as flag 1 followed by its int value. Any other reason,
    /// including null, is written as a single 0 byte.
    /// </summary>
    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is ScriptEventReject reject)
        {
            writer.Put((byte)1);
            writer.Put((int)reject);
            return;
        }

        writer.Put((byte)0);
    }

    /// <summary>
    /// This mirrors WriteReason. Flag 1 reads the int and casts it back, so 1 followed by an int
    /// gives a ScriptEventReject; any other flag returns null without reading further.
    /// </summary>
    public object ReadReason(NetDataReader reader)
    {
        return reader.GetByte() == 1 ? (ScriptEventReject)reader.GetInt() : null;
    }
}

/// <summary>
/// Contract for ScriptHitWithEvent, the hit event that also carries the weapon form used.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ScriptHitWithEventContract : INetworkedEventContract<ScriptHitWithEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptHitWithEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    public EntityHandle? Subject(in ScriptHitWithEvent networkEvent) => EntityHandle.Of(networkEvent.Attacker);

    public PlayerId Target(in ScriptHitWithEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in ScriptHitWithEvent networkEvent, out AreaId area) { area = networkEvent.Area; return true; }

    public bool TryCell(in ScriptHitWithEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out ScriptHitWithEvent networkEvent)
    {
        networkEvent = default;

        // Decoding stops early, as in the plain hit contract, if the attacker cannot be resolved
        // as a MainCharacter.
        if (!entities.TryRead<MainCharacter>(reader, out var attacker, nameof(ScriptHitWithEvent), "Attacker"))
            return false;

        var area = reader.Get<AreaId>();
        var refId = reader.GetUInt();
        var script = reader.Get<FormId>();
        // The weapon is the one field beyond the plain hit layout and comes last, after the
        // script.
        var weapon = reader.Get<FormId>();

        networkEvent = new ScriptHitWithEvent
        {
            Attacker = attacker,
            Area = area,
            RefId = refId,
            Script = script,
            Weapon = weapon
        };

        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is ScriptEventReject reject)
        {
            writer.Put((byte)1);
            writer.Put((int)reject);
            return;
        }

        writer.Put((byte)0);
    }

    public object ReadReason(NetDataReader reader)
    {
        return reader.GetByte() == 1 ? (ScriptEventReject)reader.GetInt() : null;
    }
}

/// <summary>
/// Contract for ScriptTriggerEnteredEvent, raised when an actor enters a scripted trigger; it is
/// routed by the event's area.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ScriptTriggerEnteredEventContract : INetworkedEventContract<ScriptTriggerEnteredEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptTriggerEnteredEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    public EntityHandle? Subject(in ScriptTriggerEnteredEvent networkEvent) => EntityHandle.Of(networkEvent.Actor);

    public PlayerId Target(in ScriptTriggerEnteredEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in ScriptTriggerEnteredEvent networkEvent, out AreaId area) { area = networkEvent.Area; return true; }

    public bool TryCell(in ScriptTriggerEnteredEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out ScriptTriggerEnteredEvent networkEvent)
    {
        networkEvent = default;

        // The entering actor is resolved first; the field name "Actor" is passed along with the
        // event name.
        if (!entities.TryRead<MainCharacter>(reader, out var actor, nameof(ScriptTriggerEnteredEvent), "Actor"))
            return false;

        // Same field order as the hit layout: area, reference id, then script.
        var area = reader.Get<AreaId>();
        var refId = reader.GetUInt();
        var script = reader.Get<FormId>();

        networkEvent = new ScriptTriggerEnteredEvent
        {
            Actor = actor,
            Area = area,
            RefId = refId,
            Script = script
        };

        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is ScriptEventReject reject)
        {
            writer.Put((byte)1);
            writer.Put((int)reject);
            return;
        }

        writer.Put((byte)0);
    }

    public object ReadReason(NetDataReader reader)
    {
        return reader.GetByte() == 1 ? (ScriptEventReject)reader.GetInt() : null;
    }
}

/// <summary>
/// Contract for ScriptTriggerLeftEvent, with the same payload and routing as the entered contract
/// but for leaving a trigger.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ScriptTriggerLeftEventContract : INetworkedEventContract<ScriptTriggerLeftEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptTriggerLeftEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    public EntityHandle? Subject(in ScriptTriggerLeftEvent networkEvent) => EntityHandle.Of(networkEvent.Actor);

    public PlayerId Target(in ScriptTriggerLeftEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in ScriptTriggerLeftEvent networkEvent, out AreaId area) { area = networkEvent.Area; return true; }

    public bool TryCell(in ScriptTriggerLeftEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out ScriptTriggerLeftEvent networkEvent)
    {
        networkEvent = default;

        // If the actor does not resolve, false is returned and nothing after it is read.
        if (!entities.TryRead<MainCharacter>(reader, out var actor, nameof(ScriptTriggerLeftEvent), "Actor"))
            return false;

        var area = reader.Get<AreaId>();
        var refId = reader.GetUInt();
        var script = reader.Get<FormId>();

        networkEvent = new ScriptTriggerLeftEvent
        {
            Actor = actor,
            Area = area,
            RefId = refId,
            Script = script
        };

        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is ScriptEventReject reject)
        {
            writer.Put((byte)1);
            writer.Put((int)reject);
            return;
        }

        writer.Put((byte)0);
    }

    public object ReadReason(NetDataReader reader)
    {
        return reader.GetByte() == 1 ? (ScriptEventReject)reader.GetInt() : null;
    }
}

/// <summary>
/// Contract for ScriptVariablesChangeEvent. It differs from the others: it has global scope, no
/// subject, no area and its own reject type.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ScriptVariablesChangeEventContract : INetworkedEventContract<ScriptVariablesChangeEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptVariablesChangeEventCode + NetworkedEventManifest.Offset);
    /// <summary>
    /// Global scope explains why TryArea below reports no area.
    /// </summary>
    public EventScope Scope => EventScope.Global;
    public Policy Policy => Policy.Anyone;

    /// <summary>
    /// No entity is tied to a variable change, so the subject is null.
    /// </summary>
    public EntityHandle? Subject(in ScriptVariablesChangeEvent networkEvent) => null;

    public PlayerId Target(in ScriptVariablesChangeEvent networkEvent) => PlayerId.Invalid;

    /// <summary>
    /// No area applies, so this returns false with a default area.
    /// </summary>
    public bool TryArea(in ScriptVariablesChangeEvent networkEvent, out AreaId area) { area = default; return false; }

    public bool TryCell(in ScriptVariablesChangeEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out ScriptVariablesChangeEvent networkEvent)
    {
        networkEvent = default;

        // No entity is read here, so this decoder has no failure branch and returns true once the
        // three fields are read.
        var refId = reader.GetUInt();
        var script = reader.Get<FormId>();
        // The variables are read as a single ScriptVariablesData value after the reference and
        // script.
        var vars = reader.Get<ScriptVariablesData>();

        networkEvent = new ScriptVariablesChangeEvent
        {
            RefId = refId,
            Script = script,
            Variables = vars
        };

        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason)
    {
        // The reject type here is ScriptVariablesChangeReject, not ScriptEventReject. A
        // ScriptEventReject passed in would fall through and be written as flag 0.
        if (reason is ScriptVariablesChangeReject reject)
        {
            writer.Put((byte)1);
            writer.Put((int)reject);
            return;
        }

        writer.Put((byte)0);
    }

    public object ReadReason(NetDataReader reader)
    {
        // A flag of 1 is decoded as a ScriptVariablesChangeReject, matching WriteReason above.
        return reader.GetByte() == 1 ? (ScriptVariablesChangeReject)reader.GetInt() : null;
    }
}

/// <summary>
/// Contract for ScriptButtonChosenEvent, a player's menu button choice sent back to a scripted
/// reference.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ScriptButtonChosenEventContract : INetworkedEventContract<ScriptButtonChosenEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptButtonChosenEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    public EntityHandle? Subject(in ScriptButtonChosenEvent networkEvent) => EntityHandle.Of(networkEvent.Player);

    public PlayerId Target(in ScriptButtonChosenEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in ScriptButtonChosenEvent networkEvent, out AreaId area) { area = networkEvent.Area; return true; }

    public bool TryCell(in ScriptButtonChosenEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out ScriptButtonChosenEvent networkEvent)
    {
        networkEvent = default;

        // The choosing player must resolve as a MainCharacter before any other field is read.
        if (!entities.TryRead<MainCharacter>(reader, out var player, nameof(ScriptButtonChosenEvent), "Player"))
            return false;

        var area = reader.Get<AreaId>();
        var refId = reader.GetUInt();
        var script = reader.Get<FormId>();
        // The button index is read as a signed byte, so the payload holds only values from -128 to
        // 127.
        var button = reader.GetSByte();

        networkEvent = new ScriptButtonChosenEvent
        {
            Player = player,
            Area = area,
            RefId = refId,
            Script = script,
            Button = button
        };

        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is ScriptEventReject reject)
        {
            writer.Put((byte)1);
            writer.Put((int)reject);
            return;
        }

        writer.Put((byte)0);
    }

    public object ReadReason(NetDataReader reader)
    {
        return reader.GetByte() == 1 ? (ScriptEventReject)reader.GetInt() : null;
    }
}

/// <summary>
/// Contract for ScriptDialogueResultEvent, a dialogue topic result tied to a talker and carrying a
/// seed.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ScriptDialogueResultEventContract : INetworkedEventContract<ScriptDialogueResultEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptDialogueResultEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    public EntityHandle? Subject(in ScriptDialogueResultEvent networkEvent) => EntityHandle.Of(networkEvent.Talker);

    public PlayerId Target(in ScriptDialogueResultEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in ScriptDialogueResultEvent networkEvent, out AreaId area) { area = networkEvent.Area; return true; }

    public bool TryCell(in ScriptDialogueResultEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out ScriptDialogueResultEvent networkEvent)
    {
        networkEvent = default;

        // The talker is resolved as a Character rather than a MainCharacter, unlike the other
        // contracts here.
        if (!entities.TryRead<Character>(reader, out var talker, nameof(ScriptDialogueResultEvent), "Talker"))
            return false;

        var area = reader.Get<AreaId>();
        var refId = reader.GetUInt();
        // A topic info form is read in place of the script form the other events carry.
        var topicInfo = reader.Get<FormId>();
        // The seed is the last field and is read as a 64-bit unsigned value.
        var seed = reader.GetULong();

        networkEvent = new ScriptDialogueResultEvent
        {
            Talker = talker,
            Area = area,
            RefId = refId,
            TopicInfo = topicInfo,
            Seed = seed
        };

        return true;
    }

    /// <summary>
    /// Same one-byte-flag encoding with ScriptEventReject as the hit and trigger contracts.
    /// </summary>
    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is ScriptEventReject reject)
        {
            writer.Put((byte)1);
            writer.Put((int)reject);
            return;
        }

        writer.Put((byte)0);
    }

    public object ReadReason(NetDataReader reader)
    {
        return reader.GetByte() == 1 ? (ScriptEventReject)reader.GetInt() : null;
    }
}

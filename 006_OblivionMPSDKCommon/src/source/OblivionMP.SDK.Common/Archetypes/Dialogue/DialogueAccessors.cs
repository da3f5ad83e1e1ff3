/*
 * Static helpers that read and edit the two lists in an entity's DialogueComponent, topics and
 * responses, through an EntityHandle. The Player projections and the DialogueTopics and
 * DialogueResponses scopes all route through these methods. Reads fetch the component and return
 * its data directly, with no Has check first. Every mutating call first asks the handle whether it
 * Mirrors the matching list field. When that returns false, the call does nothing and reports no
 * error. Components is the one-component set that DialogueExtends registers against Player.
 */
using System.ComponentModel;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class DialogueAccessors
{
	/// <summary>
	/// Only this method tests whether the component is present. The other reads and writes here
	/// assume it exists and leave the missing case to GetComponent.
	/// </summary>
	public static bool Has(in EntityHandle handle) => handle.HasComponent<DialogueComponent>();

	/// <summary>
	/// Returns the whole topic list as a read-only view. The overload that takes an index returns a
	/// single element instead.
	/// </summary>
	public static NativeList<DialogueTopic>.ReadOnly GetTopics(scoped in EntityHandle handle) => handle.GetComponent<DialogueComponent>().GetTopics();

	/// <summary>
	/// Replaces the whole topic list. The same Mirrors check on DialogueComponent.Fields.Topics
	/// guards every topic mutator in this class. If the check fails, the component is left
	/// untouched and the caller gets no signal.
	/// </summary>
	public static void SetTopics(scoped in EntityHandle handle, in NativeList<DialogueTopic> value) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueTopic>>(DialogueComponent.Fields.Topics)) return; handle.GetComponent<DialogueComponent>().SetTopics(in value); }

	public static DialogueTopic GetTopics(scoped in EntityHandle handle, int index) => handle.GetComponent<DialogueComponent>().GetTopics(index);

	public static void SetTopics(scoped in EntityHandle handle, int index, in DialogueTopic value) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueTopic>>(DialogueComponent.Fields.Topics)) return; handle.GetComponent<DialogueComponent>().SetTopics(index, in value); }

	public static bool ContainsTopics(scoped in EntityHandle handle, in DialogueTopic value) => handle.GetComponent<DialogueComponent>().ContainsTopics(in value);

	public static void AddTopics(scoped in EntityHandle handle, in DialogueTopic value) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueTopic>>(DialogueComponent.Fields.Topics)) return; handle.GetComponent<DialogueComponent>().AddTopics(in value); }

	public static void InsertTopics(scoped in EntityHandle handle, int index, in DialogueTopic value) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueTopic>>(DialogueComponent.Fields.Topics)) return; handle.GetComponent<DialogueComponent>().InsertTopics(index, in value); }

	/// <summary>
	/// When the Mirrors check fails, nothing is removed and default(DialogueTopic) is returned. The
	/// caller cannot tell this apart from removing an element whose value happens to be the
	/// default.
	/// </summary>
	public static DialogueTopic RemoveAtTopics(scoped in EntityHandle handle, int index) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueTopic>>(DialogueComponent.Fields.Topics)) return default; return handle.GetComponent<DialogueComponent>().RemoveAtTopics(index); }

	public static void ClearTopics(scoped in EntityHandle handle) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueTopic>>(DialogueComponent.Fields.Topics)) return; handle.GetComponent<DialogueComponent>().ClearTopics(); }

	public static NativeList<DialogueResponse>.ReadOnly GetResponses(scoped in EntityHandle handle) => handle.GetComponent<DialogueComponent>().GetResponses();

	/// <summary>
	/// Response mutators follow the topic pattern, but each gates on
	/// DialogueComponent.Fields.Responses. That check is separate from the one on Fields.Topics.
	/// </summary>
	public static void SetResponses(scoped in EntityHandle handle, in NativeList<DialogueResponse> value) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueResponse>>(DialogueComponent.Fields.Responses)) return; handle.GetComponent<DialogueComponent>().SetResponses(in value); }

	public static DialogueResponse GetResponses(scoped in EntityHandle handle, int index) => handle.GetComponent<DialogueComponent>().GetResponses(index);

	public static void SetResponses(scoped in EntityHandle handle, int index, in DialogueResponse value) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueResponse>>(DialogueComponent.Fields.Responses)) return; handle.GetComponent<DialogueComponent>().SetResponses(index, in value); }

	public static bool ContainsResponses(scoped in EntityHandle handle, in DialogueResponse value) => handle.GetComponent<DialogueComponent>().ContainsResponses(in value);

	public static void AddResponses(scoped in EntityHandle handle, in DialogueResponse value) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueResponse>>(DialogueComponent.Fields.Responses)) return; handle.GetComponent<DialogueComponent>().AddResponses(in value); }

	public static void InsertResponses(scoped in EntityHandle handle, int index, in DialogueResponse value) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueResponse>>(DialogueComponent.Fields.Responses)) return; handle.GetComponent<DialogueComponent>().InsertResponses(index, in value); }

	public static DialogueResponse RemoveAtResponses(scoped in EntityHandle handle, int index) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueResponse>>(DialogueComponent.Fields.Responses)) return default; return handle.GetComponent<DialogueComponent>().RemoveAtResponses(index); }

	public static void ClearResponses(scoped in EntityHandle handle) { if (!handle.Mirrors<DialogueComponent, NativeList<DialogueResponse>>(DialogueComponent.Fields.Responses)) return; handle.GetComponent<DialogueComponent>().ClearResponses(); }

	/// <summary>
	/// Both counts are read straight from the component with no Mirrors check, like the other
	/// reads.
	/// </summary>
	public static int TopicsCount(scoped in EntityHandle handle) => handle.GetComponent<DialogueComponent>().TopicsCount;

	public static int ResponsesCount(scoped in EntityHandle handle) => handle.GetComponent<DialogueComponent>().ResponsesCount;

	/// <summary>
	/// Built once when the class is initialized. DialogueExtends passes it to
	/// ArchetypeRegistry.Extend.
	/// </summary>
	public static BraviLor.SDK.Archetypes.ComponentSet Components { get; } = BraviLor.SDK.Archetypes.ComponentSet.Of<DialogueComponent>();
}

/*
 * Two ref structs that bind an EntityHandle once and give a list-like surface over one of the
 * dialogue lists. Each member passes the stored handle to the matching DialogueAccessors method.
 * Writes therefore keep that method's Mirrors check, and RemoveAt returns a default value when the
 * removal is skipped.
 */
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Being a ref struct, a scope cannot be boxed, stored in a class field, or captured by a lambda.
/// </summary>
public readonly ref struct DialogueTopics(in EntityHandle handle)
{
	/// <summary>
	/// Set once at construction and never reassigned, so every call acts on the same entity.
	/// </summary>
	private readonly EntityHandle _handle = handle;

	public NativeList<DialogueTopic>.ReadOnly Get() => DialogueAccessors.GetTopics(in _handle);

	public void Set(in NativeList<DialogueTopic> value) => DialogueAccessors.SetTopics(in _handle, in value);

	public DialogueTopic Get(int index) => DialogueAccessors.GetTopics(in _handle, index);

	public void Set(int index, in DialogueTopic value) => DialogueAccessors.SetTopics(in _handle, index, in value);

	public bool Contains(in DialogueTopic value) => DialogueAccessors.ContainsTopics(in _handle, in value);

	public void Add(in DialogueTopic value) => DialogueAccessors.AddTopics(in _handle, in value);

	public void Insert(int index, in DialogueTopic value) => DialogueAccessors.InsertTopics(in _handle, index, in value);

	/// <summary>
	/// Returns default(DialogueTopic) if the Mirrors check skips the removal.
	/// </summary>
	public DialogueTopic RemoveAt(int index) => DialogueAccessors.RemoveAtTopics(in _handle, index);

	public void Clear() => DialogueAccessors.ClearTopics(in _handle);

	public int Count => DialogueAccessors.TopicsCount(in _handle);
}

/// <summary>
/// Same shape as DialogueTopics, but bound to the responses list and its own Mirrors gate.
/// </summary>
public readonly ref struct DialogueResponses(in EntityHandle handle)
{
	private readonly EntityHandle _handle = handle;

	public NativeList<DialogueResponse>.ReadOnly Get() => DialogueAccessors.GetResponses(in _handle);

	public void Set(in NativeList<DialogueResponse> value) => DialogueAccessors.SetResponses(in _handle, in value);

	public DialogueResponse Get(int index) => DialogueAccessors.GetResponses(in _handle, index);

	public void Set(int index, in DialogueResponse value) => DialogueAccessors.SetResponses(in _handle, index, in value);

	public bool Contains(in DialogueResponse value) => DialogueAccessors.ContainsResponses(in _handle, in value);

	public void Add(in DialogueResponse value) => DialogueAccessors.AddResponses(in _handle, in value);

	public void Insert(int index, in DialogueResponse value) => DialogueAccessors.InsertResponses(in _handle, index, in value);

	public DialogueResponse RemoveAt(int index) => DialogueAccessors.RemoveAtResponses(in _handle, index);

	public void Clear() => DialogueAccessors.ClearResponses(in _handle);

	public int Count => DialogueAccessors.ResponsesCount(in _handle);
}

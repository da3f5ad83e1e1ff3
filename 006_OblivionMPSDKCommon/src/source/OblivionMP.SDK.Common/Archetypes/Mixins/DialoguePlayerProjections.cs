/*
 * Extension methods and extension properties that expose an entity's dialogue topics and responses
 * directly on a Player. Each member turns the Player into an EntityHandle with EntityHandle.Of and
 * forwards to the matching DialogueAccessors method. As a result, the unchecked reads and
 * Mirrors-gated writes behave exactly as they do there. Every mutating method carries a Changes
 * attribute naming the list field it edits, and no read method carries one.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Container;
using BraviLor.SDK.Attributes.Generated;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class DialogueOnPlayer
{
	/// <summary>
	/// Returns the whole list as a read-only view. Use the indexed overload below to read a single
	/// topic.
	/// </summary>
	public static NativeList<DialogueTopic>.ReadOnly GetDialogueTopics(this in Player shape)
	{
		var _e = EntityHandle.Of(in shape);
		return DialogueAccessors.GetTopics(in _e);
	}

	/// <summary>
	/// Each topic mutator here is tagged with the same "Dialogue.Field.Topics" string. If the
	/// Mirrors check in DialogueAccessors fails, the call returns without changing anything.
	/// </summary>
	[Changes("Dialogue.Field.Topics")]
	public static void SetDialogueTopics(this in Player shape, in NativeList<DialogueTopic> value)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.SetTopics(in _e, in value);
	}

	public static DialogueTopic GetDialogueTopics(this in Player shape, int index)
	{
		var _e = EntityHandle.Of(in shape);
		return DialogueAccessors.GetTopics(in _e, index);
	}

	[Changes("Dialogue.Field.Topics")]
	public static void SetDialogueTopics(this in Player shape, int index, in DialogueTopic value)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.SetTopics(in _e, index, in value);
	}

	public static bool ContainsDialogueTopics(this in Player shape, in DialogueTopic value)
	{
		var _e = EntityHandle.Of(in shape);
		return DialogueAccessors.ContainsTopics(in _e, in value);
	}

	[Changes("Dialogue.Field.Topics")]
	public static void AddDialogueTopics(this in Player shape, in DialogueTopic value)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.AddTopics(in _e, in value);
	}

	[Changes("Dialogue.Field.Topics")]
	public static void InsertDialogueTopics(this in Player shape, int index, in DialogueTopic value)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.InsertTopics(in _e, index, in value);
	}

	/// <summary>
	/// Returns the removed topic, or default(DialogueTopic) when the Mirrors check skips the
	/// removal.
	/// </summary>
	[Changes("Dialogue.Field.Topics")]
	public static DialogueTopic RemoveAtDialogueTopics(this in Player shape, int index)
	{
		var _e = EntityHandle.Of(in shape);
		return DialogueAccessors.RemoveAtTopics(in _e, index);
	}

	[Changes("Dialogue.Field.Topics")]
	public static void ClearDialogueTopics(this in Player shape)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.ClearTopics(in _e);
	}

	public static NativeList<DialogueResponse>.ReadOnly GetDialogueResponses(this in Player shape)
	{
		var _e = EntityHandle.Of(in shape);
		return DialogueAccessors.GetResponses(in _e);
	}

	/// <summary>
	/// The response mutators follow the topic pattern and are tagged "Dialogue.Field.Responses"
	/// instead.
	/// </summary>
	[Changes("Dialogue.Field.Responses")]
	public static void SetDialogueResponses(this in Player shape, in NativeList<DialogueResponse> value)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.SetResponses(in _e, in value);
	}

	public static DialogueResponse GetDialogueResponses(this in Player shape, int index)
	{
		var _e = EntityHandle.Of(in shape);
		return DialogueAccessors.GetResponses(in _e, index);
	}

	[Changes("Dialogue.Field.Responses")]
	public static void SetDialogueResponses(this in Player shape, int index, in DialogueResponse value)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.SetResponses(in _e, index, in value);
	}

	public static bool ContainsDialogueResponses(this in Player shape, in DialogueResponse value)
	{
		var _e = EntityHandle.Of(in shape);
		return DialogueAccessors.ContainsResponses(in _e, in value);
	}

	[Changes("Dialogue.Field.Responses")]
	public static void AddDialogueResponses(this in Player shape, in DialogueResponse value)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.AddResponses(in _e, in value);
	}

	[Changes("Dialogue.Field.Responses")]
	public static void InsertDialogueResponses(this in Player shape, int index, in DialogueResponse value)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.InsertResponses(in _e, index, in value);
	}

	/// <summary>
	/// As with topics, a skipped removal returns default(DialogueResponse) rather than failing.
	/// </summary>
	[Changes("Dialogue.Field.Responses")]
	public static DialogueResponse RemoveAtDialogueResponses(this in Player shape, int index)
	{
		var _e = EntityHandle.Of(in shape);
		return DialogueAccessors.RemoveAtResponses(in _e, index);
	}

	[Changes("Dialogue.Field.Responses")]
	public static void ClearDialogueResponses(this in Player shape)
	{
		var _e = EntityHandle.Of(in shape);
		DialogueAccessors.ClearResponses(in _e);
	}

	/// <summary>
	/// A C# extension block exposes the counts as properties on Player. Each get rebuilds the
	/// handle and reads the count again.
	/// </summary>
	extension(in Player shape)
	{
		public int DialogueTopicsCount
		{
			get
			{
				var _e = EntityHandle.Of(in shape);
				return DialogueAccessors.TopicsCount(in _e);
			}
		}

		public int DialogueResponsesCount
		{
			get
			{
				var _e = EntityHandle.Of(in shape);
				return DialogueAccessors.ResponsesCount(in _e);
			}
		}
	}

}

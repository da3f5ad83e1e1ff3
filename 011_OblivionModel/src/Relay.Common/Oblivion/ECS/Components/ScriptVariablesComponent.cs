/*
 * Holds a native list of ScriptVariable values and a uint roll index as an ECS component, and
 * tracks changes to each of the two fields with bits. The Variables field uses value 1 and
 * RollIndex uses value 2. _dirtyMask gathers every write so WriteDelta can send only the changed
 * fields; _apiMask marks writes that count as API changes. Full state moves through
 * Serialize/Deserialize and changed fields through WriteDelta/ReadDelta. The tracking readers
 * compare the context's last observed time with per-entity timestamps in ChangeComponent, which
 * are fetched through the current ComponentWriteContext's conflict resolver. Saves go through
 * WriteSave/ReadSave as a named object.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using System;
using System.Collections.Generic;
using BraviLor.Api;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Logging;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;


[DeriveSavableComponent]
[NativeComponent]
[DeriveINetworkedComponent(Mode = SerializableMode.Synced | SerializableMode.Snapshot | SerializableMode.Legacy)]
[EditorBrowsable(EditorBrowsableState.Never)]
public struct ScriptVariablesComponent: IServerAuthoritative, INativeInit, INetworkedComponent, IComponent, INetSerializable, IDisposable, ISavableComponent
{
	/// <summary>
	/// Value 1 flags Variables and value 2 flags RollIndex. Every mutator below sets the bit,
	/// WriteDelta writes the whole byte as its header, and ClearDirty resets it.
	/// </summary>
	private byte _dirtyMask;
	/// <summary>
	/// Uses the same bit layout as _dirtyMask. The _SetFromApi paths always set it, and other
	/// writes set it only when ComponentWriteContext.Current.AutoMarkApiOnWrite is on. The Fields
	/// accessors test it per field.
	/// </summary>
	private byte _apiMask;
	private NativeList<ScriptVariable> _variables;
	private uint _rollIndex;
	/// <summary>
	/// Each decoding path has its own scratch list, and the list is reused so a decode does not
	/// build a new list each call. ThreadStatic gives each thread its own set, which starts out
	/// default until TryCreate runs on that thread.
	/// </summary>
	[ThreadStatic]
        private static NativeList<ScriptVariable> _threadLocal0;
	[ThreadStatic]
        private static NativeList<ScriptVariable> _threadLocal1;
	[ThreadStatic]
        private static NativeList<ScriptVariable> _threadLocal2;
	[ThreadStatic]
        private static NativeList<ScriptVariable> _threadLocal3;
	[ThreadStatic]
        private static NativeList<ScriptVariable> _threadLocal4;
	[ThreadStatic]
        private static NativeList<ScriptVariable> _threadLocal5;
	/// <summary>
	/// Creates the list with room for 8 items under the given allocator; the list setters move it
	/// to Persistent when its kind ranks lower.
	/// </summary>
	public void Init(AllocatorKind allocatorKind){
		_variables = new NativeList<ScriptVariable>(8, allocatorKind);
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
                public Type GetChangeComponent()
                {
                    // The resolver looks up this nested type per entity id to read and stamp the
                    // last-changed time of each field.
                    return typeof(ScriptVariablesComponent.ChangeComponent);
                }
			    private bool IsVariablesDirty()
			    {
				return (_dirtyMask & 1) != 0;
			    }

			    private void SetVariablesDirty()
			    {
				_dirtyMask |= 1;
                            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1;
                }
			    }
			
						    /// <summary>
						    /// Returns a read-only view so that every edit goes through the methods
						    /// below, which raise the dirty bit.
						    /// </summary>
						    public NativeList<ScriptVariable>.ReadOnly GetVariables()
						    {
				return _variables.AsReadOnly();
						    }

						    public void SetVariables(in NativeList<ScriptVariable> value)
						    {
						      // Copies only when the list was never created or differs by Equals,
						      // so assigning an equal list leaves both masks alone and WriteDelta
						      // will not resend it.
						      if (!_variables.IsCreated || !_variables.Equals(in value))
						      {
                    // Upgrade allocator if needed
                    if (_variables.Kind < AllocatorKind.Persistent)
                    {
                        _variables.TryCreate(AllocatorKind.Persistent);
                    }
                    _variables.Assign(in value);
                _dirtyMask |= 1;
						    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
						    {
						        _apiMask |= 1;
						    }
						      }
				

						    }
				
					    public int VariablesCount
					    {
                                        get
                {
                    return _variables.Count;
                }
					    }

					    /// <summary>
					    /// Range checking is left to NativeList's indexer.
					    /// </summary>
					    public ScriptVariable GetVariables(int index)
					    {
				return _variables[index];
					    }

					    public void SetVariables(int index, in ScriptVariable value)
					    {
				// The flags are raised only when TrySet returns true.
				if(_variables.TrySet(index, in value)){
					    _dirtyMask |= 1;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 1;
                    }
                                        }
				
					    }
					    public bool ContainsVariables(in ScriptVariable value)
					    {
				return _variables.Contains(in value);
					    }

					    /// <summary>
					    /// This method and the three structural edits after it raise bit 1 without
					    /// comparing anything, so even ClearVariables on an empty list marks
					    /// Variables dirty.
					    /// </summary>
					    public void AddVariables(in ScriptVariable value)
					    {
				_variables.Add(in value);
					    _dirtyMask |= 1;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 1;
                    }
				
					    }

					    public void InsertVariables(int index, in ScriptVariable value)
					    {
				_variables.Insert(index, in value);
					    _dirtyMask |= 1;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 1;
                    }
				
					    }

					    public ScriptVariable RemoveAtVariables(int index)
					    {
				var removed = _variables.RemoveAt(index);
					    _dirtyMask |= 1;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 1;
                    }
					    return removed;
				
					    }

					    public void ClearVariables()
					    {
				_variables.Clear();
					    _dirtyMask |= 1;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 1;
                    }
				
					    }	    private void Variables_SetFromApi( NativeList<ScriptVariable> value, int id)
				    {
				      // Uses the same compare-and-copy as SetVariables, but always sets the API
				      // bit whatever AutoMarkApiOnWrite says.
				      if (!_variables.IsCreated || !_variables.Equals(in value))
				      {
                    // Upgrade allocator if needed
                    if (_variables.Kind < AllocatorKind.Persistent)
                    {
                        _variables.TryCreate(AllocatorKind.Persistent);
                    }
                    _variables.Assign(in value);
                _dirtyMask |= 1;
				_apiMask |= 1;
				      }
// The timestamp is stamped even when the value was equal, so an API write still counts as the
// latest change for this entity during conflict resolution.
if (ComponentWriteContext.Current.ConflictResolver != null)
{
ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).VariablesLastChanged = ComponentWriteContext.Current.LastObservedTime;
}

				    }
[EditorBrowsable(EditorBrowsableState.Never)]
			    public void VariablesNotifyChanged(int id)
			    {
if (ComponentWriteContext.Current.ConflictResolver != null)
{
ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).VariablesLastChanged = ComponentWriteContext.Current.LastObservedTime;
}

			    }
			    private bool IsRollIndexDirty()
			    {
				return (_dirtyMask & 2) != 0;
			    }

			    private void SetRollIndexDirty()
			    {
				_dirtyMask |= 2;
                            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 2;
                }
			    }
			
					    public uint RollIndex
					    {
			      get {
				return _rollIndex;
			      }
			      set {
				// Equal values are ignored, so setting the same roll index raises no bits.
				if(_rollIndex != value)
				{
					_rollIndex = value;
					_dirtyMask |= 2;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 2;
                    }
				}
			      }
			    }    private void RollIndex_SetFromApi(uint value, int id)
				    {
				      // Like the RollIndex setter, but it always sets API bit 2 and then stamps
				      // RollIndexLastChanged for entity id.
				      if (_rollIndex != value)
				      {
				_rollIndex = value;
				_dirtyMask |= 2;
				_apiMask |= 2;
				      }
if (ComponentWriteContext.Current.ConflictResolver != null)
{
ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).RollIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
}

				    }
[EditorBrowsable(EditorBrowsableState.Never)]
			    public void RollIndexNotifyChanged(int id)
			    {
if (ComponentWriteContext.Current.ConflictResolver != null)
{
ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).RollIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
}

			    }
			
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
                public void ClearApiFlag(){
			    _apiMask = 0;
		}
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
                public void ClearApiFlag(int field){
			    _apiMask = (byte)(_apiMask & ~(1 << field));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
                public readonly bool ChangedFromApi => _apiMask != 0;

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
                public void MarkChangedFromApi(){
		    // Copies the dirty bits, so every field written since the last ClearDirty is reported
		    // as an API change.
		    _apiMask = _dirtyMask;
                }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
                public void MarkAllChangedFromApi(){
		    // 3 sets both field bits.
		    _apiMask = 3;
                }

    /// <summary>
    /// Writes an int count, then each item, then the uint roll index. A list that was never created
    /// is written as count 0.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {


{
var cnt = _variables.IsCreated ? _variables.Count : 0;
	    writer.Put(cnt);
	    if (cnt > 0) {
	      foreach (var item in _variables){
		      item.Serialize(writer);
	       }
	    }
}

{
	    uint __backing = _rollIndex;           writer.Put(__backing);
}

    }



			    /// <summary>
			    /// Reads in the same order Serialize writes. Both values go through SetVariables
			    /// and the RollIndex property, so only values that differ raise dirty bits.
			    /// </summary>
			    public void Deserialize(NetDataReader reader)
			    {

  
			    { int cnt;
			      _threadLocal0.TryCreate(AllocatorKind.Persistent);
			      cnt = reader.GetInt();
			      _threadLocal0.Clear();
			      for (var i = 0; i < cnt; ++i) {
				 var item = default(ScriptVariable);
				 item.Deserialize(reader);
				 _threadLocal0.Add(item);
			      }
			      // SetVariables copies from the scratch list, which stays with the thread and is
			      // cleared on the next call.
			      SetVariables(in _threadLocal0);
			    }
			   { uint __backing = 0;
			      __backing = reader.GetUInt();
			      RollIndex = __backing;
			   }
			    }
			
		/// <summary>
		/// Applies each incoming field only when lastObserved &gt;= lastChanged. For example, with
		/// lastObserved 10 and VariablesLastChanged 12, the incoming list is read and dropped. With
		/// no resolver, lastChanged is 0, so every field applies.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
			    public void DeserializeTracking(NetDataReader reader, int id)
			    {
                            uint lastObserved = ComponentWriteContext.Current.LastObservedTime;
var resolver = ComponentWriteContext.Current.ConflictResolver;
var lastChanged = resolver == null ? 0u : resolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).VariablesLastChanged;
if (lastObserved >= lastChanged)
{
  
			    { int cnt;
			      _threadLocal1.TryCreate(AllocatorKind.Persistent);
			      cnt = reader.GetInt();
			      _threadLocal1.Clear();
			      for (var i = 0; i < cnt; ++i) {
				 var item = default(ScriptVariable);
				 item.Deserialize(reader);
				 _threadLocal1.Add(item);
			      }
			      SetVariables(in _threadLocal1);
if (ComponentWriteContext.Current.ConflictResolver != null)
{
ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).VariablesLastChanged = ComponentWriteContext.Current.LastObservedTime;
}
			    }
}else{
			     // The count and every item must still be read, or the RollIndex uint would be
			     // taken from the middle of the list bytes.
			     _threadLocal2.TryCreate(AllocatorKind.Persistent);
			      int cnt = reader.GetInt();
			      _threadLocal2.Clear();
			      for (var i = 0; i < cnt; ++i) {
				var item = default(ScriptVariable);
				item.Deserialize(reader);
				_threadLocal2.Add(item);
			      }
			}
                            uint lastObserved1 = ComponentWriteContext.Current.LastObservedTime;
var resolver1 = ComponentWriteContext.Current.ConflictResolver;
var lastChanged1 = resolver1 == null ? 0u : resolver1.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).RollIndexLastChanged;
if (lastObserved1 >= lastChanged1)
{
   { uint __backing = 0;
      __backing = reader.GetUInt();
      RollIndex = __backing;
if (ComponentWriteContext.Current.ConflictResolver != null)
{
ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).RollIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
}
   }
}else{
   // Skip: client has newer data for this field
   reader.GetUInt();

}
			    }
[EditorBrowsable(EditorBrowsableState.Never)]
		    public void WriteDelta(NetDataWriter writer)
		    {
			    // For example, when only RollIndex changed, this writes byte 2 and then one uint.
			    var bitmask = _dirtyMask;
			    writer.Put(bitmask);
			    if ((_dirtyMask & 1) != 0) {
    {
var cnt = _variables.IsCreated ? _variables.Count : 0;
	    writer.Put(cnt);
	    if (cnt > 0) {
	      foreach (var item in _variables){
		      item.Serialize(writer);
	       }
	    }
}

			    }
			    if ((_dirtyMask & 2) != 0) {
    {
	    uint __backing = _rollIndex;           writer.Put(__backing);
}

			    }
		    }
	[EditorBrowsable(EditorBrowsableState.Never)]
		    public void ReadDelta(NetDataReader reader)
		    {
			    // Reads only the fields whose bits are set, in WriteDelta's order. Applying them
			    // through the setters raises the local dirty bits again for any value that
			    // differs.
			    var bitmask = reader.GetByte();
			    if ((bitmask & 1) != 0) {
			       _threadLocal3.TryCreate(AllocatorKind.Persistent);
			       var cnt = reader.GetInt();
			       _threadLocal3.Clear();
			       for (var i = 0; i < cnt; ++i) {
				  var item = default(ScriptVariable);
				  item.Deserialize(reader);
				  _threadLocal3.Add(item);
			       }
			       SetVariables(in _threadLocal3);
			    }
			    if ((bitmask & 2) != 0) {
			       { uint __backing = 0;
				  __backing = reader.GetUInt();
				  RollIndex = __backing;
			       }
			    }
		    }
		// Note: this method does conflict resolution
		// Ignore any field with a value which is more recent on the client
		[EditorBrowsable(EditorBrowsableState.Never)]
		    public void ReadDeltaTracking(NetDataReader reader, int id)
		    {
			    var bitmask = reader.GetByte();
			    // The timestamp check and the skip happen only when the header bit is present; an
			    // absent field takes no bytes from the reader.
			    if ((bitmask & 1) != 0) {
			       uint lastObserved = ComponentWriteContext.Current.LastObservedTime;
			       var resolver = ComponentWriteContext.Current.ConflictResolver;
			       var lastChanged = resolver == null ? 0u : resolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).VariablesLastChanged;
			       if (lastObserved >= lastChanged)
{
  {
			       _threadLocal4.TryCreate(AllocatorKind.Persistent);
				var cnt = reader.GetInt();
				_threadLocal4.Clear();
				for (var i = 0; i < cnt; ++i) {
				   var item = default(ScriptVariable);
				   item.Deserialize(reader);
				   _threadLocal4.Add(item);
				}
				SetVariables(in _threadLocal4);
if (ComponentWriteContext.Current.ConflictResolver != null)
{
ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).VariablesLastChanged = ComponentWriteContext.Current.LastObservedTime;
}
  }
}else{
   // Drains the list into a separate scratch buffer so the reader stays aligned for the RollIndex
   // field.
   _threadLocal5.TryCreate(AllocatorKind.Persistent);
    int cnt = reader.GetInt();
    _threadLocal5.Clear();
    for (var i = 0; i < cnt; ++i) {
      var item = default(ScriptVariable);
      item.Deserialize(reader);
      _threadLocal5.Add(item);
    }
}
			    }
			    if ((bitmask & 2) != 0) {
			       uint lastObserved1 = ComponentWriteContext.Current.LastObservedTime;
			       var resolver1 = ComponentWriteContext.Current.ConflictResolver;
			       var lastChanged1 = resolver1 == null ? 0u : resolver1.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).RollIndexLastChanged;
			       if (lastObserved1 >= lastChanged1)
{
  { uint __backing = 0;
    __backing = reader.GetUInt();
    RollIndex = __backing;
if (ComponentWriteContext.Current.ConflictResolver != null)
{
ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ScriptVariablesComponent.ChangeComponent>(id).RollIndexLastChanged = ComponentWriteContext.Current.LastObservedTime;
}
  }
}else{
   // Skip: client has newer data for this field
   reader.GetUInt();

}
			    }
		    }
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
                public void ClearDirty(){
			    // Leaves _apiMask as it is; ClearApiFlag resets that mask separately.
			    _dirtyMask = 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
                public bool IsDirty => _dirtyMask != 0;

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
                public void ClearDirty(int field){
			    // Uses the same bit positions as ClearApiFlag(int).
			    _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
		}
	    /// <summary>
	    /// Copies through the setters, so only fields that differ from value's get flagged.
	    /// </summary>
	    internal void Assign(in ScriptVariablesComponent value)
	    {
		    SetVariables(in value._variables);
	      RollIndex = value.RollIndex;
	    

	    }
	[EditorBrowsable(EditorBrowsableState.Never)]
	    public void Dispose()
	    {
		    // Frees the component's own list; the thread-static scratch lists are left alone.
		    _variables.Dispose();
	    }
	/// <summary>
	/// The save name and version identify this record in save data.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	    public readonly string SaveName => "ScriptVariablesComponent";
	[EditorBrowsable(EditorBrowsableState.Never)]
	    public readonly ushort SaveVersion => 1;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
	{

	// Writes an object holding a Variables array, each item saving itself, and a RollIndex number.
	writer.BeginObject();

		{
			writer.Name("Variables");
		    	var cnt = _variables.IsCreated ? _variables.Count : 0;
			writer.BeginArray(cnt);
			if (cnt > 0) {
			  foreach (var item in _variables){
			      item.WriteSave(writer, context);
		       }
			}
			writer.EndArray();
		}

		{
			writer.Name("RollIndex");
			writer.Write(_rollIndex);
		}

	writer.EndObject();

	}
	[EditorBrowsable(EditorBrowsableState.Never)]
		public void ReadSave(ISaveReader reader, ISaveLoadContext context)
		{

	reader.BeginObject();

		// Each field is read only if its name is present, so a missing field keeps its current
		// value. Writes here go straight to the fields, so no dirty or API bits are raised.
		if (reader.TryName("Variables")){ { 
			reader.BeginArray();
			      _variables.Clear();
			      while (reader.HasMoreElements()) {
			      var item = default(ScriptVariable);
			      item.ReadSave(reader, context);
			      _variables.Add(item);
			      }
			reader.EndArray();
		}}

		if (reader.TryName("RollIndex")){ { 
			      _rollIndex = reader.ReadUInt();

		}}

	reader.EndObject();

		}
	
		[ComponentKey("ScriptVariablesComponent.ChangeComponent")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public struct ChangeComponent : IComponent{
				public uint VariablesLastChanged;
				public uint RollIndexLastChanged;
}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static class Fields{
			public static readonly Field<ScriptVariablesComponent, NativeList<ScriptVariable>> Variables = new Field<ScriptVariablesComponent, NativeList<ScriptVariable>> (0, c => c._variables, (ref ScriptVariablesComponent c, NativeList<ScriptVariable> v) => c.SetVariables(in v), (ref ScriptVariablesComponent c, NativeList<ScriptVariable> v, int id) => c.Variables_SetFromApi(v, id), c => (c._apiMask & 1) != 0);
			public static readonly Field<ScriptVariablesComponent, uint> RollIndex = new Field<ScriptVariablesComponent, uint> (1, c => c.RollIndex, (ref ScriptVariablesComponent c, uint v) => c.RollIndex = v, (ref ScriptVariablesComponent c, uint v, int id) => c.RollIndex_SetFromApi(v, id), c => (c._apiMask & 2) != 0);
		}
	}

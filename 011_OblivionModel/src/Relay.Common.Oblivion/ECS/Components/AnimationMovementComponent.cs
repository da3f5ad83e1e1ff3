using System.Numerics;
using System.ComponentModel;
using LiteNetLib;
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer.Serialization;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Tags;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AnimationMovementComponent : BraviLor.Api.Mapping.Tags.IOwnershipBased, BraviLor.Api.Mapping.Tags.IMappingContext<Entity>, BraviLor.Api.Multiplayer.ECS.Components.INetworkedComponent, BraviLor.Api.Mapping.Tags.IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable
{
    public System.Numerics.Vector3 Velocity
    {
        get
        {
            return _velocity;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_velocity, value))
    {
    	// Apply the new value
    	_velocity = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 4096UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 4096UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void Velocity_SetFromApi(System.Numerics.Vector3 value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_velocity, value))
    {
    	// Apply the new value
    	_velocity = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 4096UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 4096UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).VelocityLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void VelocityNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).VelocityLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsAccelerationDirty()
    {
        return (_dirtyMask & 8192UL) != 0;
    }

    private void SetAccelerationDirty()
    {
        _dirtyMask |= 8192UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 8192UL;
    }

    public System.Numerics.Vector3 Acceleration
    {
        get
        {
            return _acceleration;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_acceleration, value))
    {
    	// Apply the new value
    	_acceleration = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 8192UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 8192UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void Acceleration_SetFromApi(System.Numerics.Vector3 value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_acceleration, value))
    {
    	// Apply the new value
    	_acceleration = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 8192UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 8192UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).AccelerationLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void AccelerationNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).AccelerationLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsCurrentOrientationAngleDirty()
    {
        return (_dirtyMask & 16384UL) != 0;
    }

    private void SetCurrentOrientationAngleDirty()
    {
        _dirtyMask |= 16384UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 16384UL;
    }

    public float CurrentOrientationAngle
    {
        get
        {
            return _currentOrientationAngle;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_currentOrientationAngle, value))
    {
    	// Apply the new value
    	_currentOrientationAngle = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 16384UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 16384UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void CurrentOrientationAngle_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_currentOrientationAngle, value))
    {
    	// Apply the new value
    	_currentOrientationAngle = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 16384UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 16384UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).CurrentOrientationAngleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void CurrentOrientationAngleNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).CurrentOrientationAngleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsStartPoseAlphaDirty()
    {
        return (_dirtyMask & 32768UL) != 0;
    }

    private void SetStartPoseAlphaDirty()
    {
        _dirtyMask |= 32768UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 32768UL;
    }

    public float StartPoseAlpha
    {
        get
        {
            return _startPoseAlpha;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.Unchanged(_startPoseAlpha, value, 0f, 1f, 8))
    {
    	// Apply the new value
    	_startPoseAlpha = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 32768UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 32768UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void StartPoseAlpha_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.Unchanged(_startPoseAlpha, value, 0f, 1f, 8))
    {
    	// Apply the new value
    	_startPoseAlpha = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 32768UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 32768UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).StartPoseAlphaLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void StartPoseAlphaNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).StartPoseAlphaLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsLeanPoseAlphaDirty()
    {
        return (_dirtyMask & 65536UL) != 0;
    }

    private void SetLeanPoseAlphaDirty()
    {
        _dirtyMask |= 65536UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 65536UL;
    }

    public float LeanPoseAlpha
    {
        get
        {
            return _leanPoseAlpha;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.Unchanged(_leanPoseAlpha, value, 0f, 1f, 8))
    {
    	// Apply the new value
    	_leanPoseAlpha = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 65536UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 65536UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void LeanPoseAlpha_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.Unchanged(_leanPoseAlpha, value, 0f, 1f, 8))
    {
    	// Apply the new value
    	_leanPoseAlpha = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 65536UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 65536UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).LeanPoseAlphaLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void LeanPoseAlphaNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).LeanPoseAlphaLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsLeanVerticalDirty()
    {
        return (_dirtyMask & 131072UL) != 0;
    }

    private void SetLeanVerticalDirty()
    {
        _dirtyMask |= 131072UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 131072UL;
    }

    public float LeanVertical
    {
        get
        {
            return _leanVertical;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_leanVertical, value))
    {
    	// Apply the new value
    	_leanVertical = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 131072UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 131072UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void LeanVertical_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_leanVertical, value))
    {
    	// Apply the new value
    	_leanVertical = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 131072UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 131072UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).LeanVerticalLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void LeanVerticalNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).LeanVerticalLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsLeanHorizontalDirty()
    {
        return (_dirtyMask & 262144UL) != 0;
    }

    private void SetLeanHorizontalDirty()
    {
        _dirtyMask |= 262144UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 262144UL;
    }

    public float LeanHorizontal
    {
        get
        {
            return _leanHorizontal;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_leanHorizontal, value))
    {
    	// Apply the new value
    	_leanHorizontal = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 262144UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 262144UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void LeanHorizontal_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_leanHorizontal, value))
    {
    	// Apply the new value
    	_leanHorizontal = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 262144UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 262144UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).LeanHorizontalLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void LeanHorizontalNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).LeanHorizontalLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsUpperBodyAngleDirty()
    {
        return (_dirtyMask & 524288UL) != 0;
    }

    private void SetUpperBodyAngleDirty()
    {
        _dirtyMask |= 524288UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 524288UL;
    }

    public float UpperBodyAngle
    {
        get
        {
            return _upperBodyAngle;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_upperBodyAngle, value))
    {
    	// Apply the new value
    	_upperBodyAngle = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 524288UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 524288UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void UpperBodyAngle_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_upperBodyAngle, value))
    {
    	// Apply the new value
    	_upperBodyAngle = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 524288UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 524288UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).UpperBodyAngleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void UpperBodyAngleNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).UpperBodyAngleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsHorizontalSpeedDirty()
    {
        return (_dirtyMask & 1048576UL) != 0;
    }

    private void SetHorizontalSpeedDirty()
    {
        _dirtyMask |= 1048576UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1048576UL;
    }

    public float HorizontalSpeed
    {
        get
        {
            return _horizontalSpeed;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_horizontalSpeed, value))
    {
    	// Apply the new value
    	_horizontalSpeed = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 1048576UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 1048576UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void HorizontalSpeed_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_horizontalSpeed, value))
    {
    	// Apply the new value
    	_horizontalSpeed = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 1048576UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 1048576UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).HorizontalSpeedLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void HorizontalSpeedNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).HorizontalSpeedLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsVerticalSpeedDirty()
    {
        return (_dirtyMask & 2097152UL) != 0;
    }

    private void SetVerticalSpeedDirty()
    {
        _dirtyMask |= 2097152UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2097152UL;
    }

    public float VerticalSpeed
    {
        get
        {
            return _verticalSpeed;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_verticalSpeed, value))
    {
    	// Apply the new value
    	_verticalSpeed = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 2097152UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 2097152UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void VerticalSpeed_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_verticalSpeed, value))
    {
    	// Apply the new value
    	_verticalSpeed = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 2097152UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 2097152UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).VerticalSpeedLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void VerticalSpeedNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).VerticalSpeedLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsStrideScaleDirty()
    {
        return (_dirtyMask & 4194304UL) != 0;
    }

    private void SetStrideScaleDirty()
    {
        _dirtyMask |= 4194304UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 4194304UL;
    }

    public float StrideScale
    {
        get
        {
            return _strideScale;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_strideScale, value))
    {
    	// Apply the new value
    	_strideScale = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 4194304UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 4194304UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void StrideScale_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_strideScale, value))
    {
    	// Apply the new value
    	_strideScale = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 4194304UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 4194304UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).StrideScaleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void StrideScaleNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).StrideScaleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsClampedAxisDirty()
    {
        return (_dirtyMask & 8388608UL) != 0;
    }

    private void SetClampedAxisDirty()
    {
        _dirtyMask |= 8388608UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 8388608UL;
    }

    public float ClampedAxis
    {
        get
        {
            return _clampedAxis;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_clampedAxis, value))
    {
    	// Apply the new value
    	_clampedAxis = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 8388608UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 8388608UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void ClampedAxis_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_clampedAxis, value))
    {
    	// Apply the new value
    	_clampedAxis = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 8388608UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 8388608UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).ClampedAxisLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ClampedAxisNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).ClampedAxisLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsMinMaxForwardAngleDirty()
    {
        return (_dirtyMask & 16777216UL) != 0;
    }

    private void SetMinMaxForwardAngleDirty()
    {
        _dirtyMask |= 16777216UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 16777216UL;
    }

    public float MinMaxForwardAngle
    {
        get
        {
            return _minMaxForwardAngle;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_minMaxForwardAngle, value))
    {
    	// Apply the new value
    	_minMaxForwardAngle = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 16777216UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 16777216UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void MinMaxForwardAngle_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_minMaxForwardAngle, value))
    {
    	// Apply the new value
    	_minMaxForwardAngle = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 16777216UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 16777216UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).MinMaxForwardAngleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void MinMaxForwardAngleNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).MinMaxForwardAngleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsMinMaxBackwardAngleDirty()
    {
        return (_dirtyMask & 33554432UL) != 0;
    }

    private void SetMinMaxBackwardAngleDirty()
    {
        _dirtyMask |= 33554432UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 33554432UL;
    }

    public float MinMaxBackwardAngle
    {
        get
        {
            return _minMaxBackwardAngle;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_minMaxBackwardAngle, value))
    {
    	// Apply the new value
    	_minMaxBackwardAngle = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 33554432UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 33554432UL;
    	};
    }
};}
        }
    }

    // SetFromApi method.
    private void MinMaxBackwardAngle_SetFromApi(float value, int id)
    {{
        {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_minMaxBackwardAngle, value))
    {
    	// Apply the new value
    	_minMaxBackwardAngle = value;
        
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 33554432UL;
        
    	// Always mark the field as dirty for the API
    	_apiMask |= 33554432UL;
    };
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).MinMaxBackwardAngleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    // Notification method that records the change time for conflict resolution. Can be called by a mutable reference to this object.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void MinMaxBackwardAngleNotifyChanged(int id)
    {{
        {
	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
	{
		BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationMovementComponent.ChangeComponent>(id).MinMaxBackwardAngleLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
	}
};}
    }

    private bool IsCombatLeanVerticalDirty()
    {
        return (_dirtyMask & 67108864UL) != 0;
    }

    private void SetCombatLeanVerticalDirty()
    {
        _dirtyMask |= 67108864UL;
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 67108864UL;
    }

    public float CombatLeanVertical
    {
        get
        {
            return _combatLeanVertical;
        }
        set
        {{
            {
    if (!BraviLor.Api.Multiplayer.Serialization.Quantization.UnchangedHalf(_combatLeanVertical, value))
    {
    	// Apply the new value
    	_combatLeanVertical = value;
    
    	// Mark the field as dirty so it's networked
    	_dirtyMask |= 67108864UL;
        
    	// If the API is enabled for writes, also mark the field as dirty for the API
    	if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
    	{
    		_apiMask |= 67108864UL;
    	};
    }
};}
        }
    }
}

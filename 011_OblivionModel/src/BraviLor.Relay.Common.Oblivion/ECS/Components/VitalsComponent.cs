/*
 * Holds an entity's current and base health, magicka and fatigue as an ECS component, with a
 * derived death check.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Friflo.Engine.ECS;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Generators;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Both, false)]
[DeriveSavableComponent]
[NativeComponent(nativeSync: false)]
public partial struct VitalsComponent : IOwnershipBased
{
    /// <summary>
    /// Current values, each paired with one of the base fields below.
    /// </summary>
    private float _hp;
    private float _magicka;
    private float _fatigue;
    private float _hpBase;
    private float _magickaBase;
    private float _fatigueBase;

    /// <summary>
    /// Dead only when base health is positive and current health is at most zero, so hp 0 with base
    /// 0 still reads as alive.
    /// </summary>
    public readonly bool IsDead => _hpBase > 0f && _hp <= 0f;
}

/*
 * Checks that the shapes applied by ServerWorld's static constructor give a new Door its mixin
 * components and tag. It also checks that the LockState accessors and Door's properties read and
 * write the same storage, and that an extension property on Area keeps a FormId.
 */
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;

namespace OblivionMP.SDK.Common.Tests;

public class ShapeTests : IDisposable
{
    private readonly ServerWorld _world = new();

    public void Dispose() => _world.Dispose();

    [Fact]
    public void A_door_created_after_the_shape_registrations_carries_its_mixins_components_and_tags()
    {
        // Confirms the shapes ran for Door's assembly before any Door is made.
        Assert.Contains(typeof(Door).Assembly, ServerWorld.ShapedAssemblies);
        Door door = _world.Entities.Create<Door>();
        EntityHandle handle = EntityHandle.Of(door);

        Assert.True(handle.HasComponent<LockComponent>());
        Assert.True(handle.HasComponent<RefIdComponent>());
        Assert.True(handle.HasComponent<ScriptPolicyComponent>());
        Assert.True(handle.HasComponent<AllowOwnershipTransferOnScopeEnterTag>());
    }

    [Fact]
    public void A_mixin_accessor_writes_a_field_through_the_entity_handle_and_reads_it_back()
    {
        Door door = _world.Entities.Create<Door>();
        EntityHandle handle = EntityHandle.Of(door);

        // Written through the accessor, read through the property, and the reverse for IsLocked:
        // both paths share storage.
        LockStateAccessors.SetLevel(in handle, 75);
        door.IsLocked = true;

        Assert.Equal(75, door.Level);
        Assert.True(LockStateAccessors.GetIsLocked(in handle));
    }

    [Fact]
    public void A_mixin_extending_a_core_archetype_is_read_and_written_through_its_extension_property()
    {
        Area area = _world.Entities.Create<Area>();

        // The value set on the Area is read back unchanged.
        area.WeatherFormId = new FormId(0x38EEE);

        Assert.Equal(new FormId(0x38EEE), area.WeatherFormId);
    }
}

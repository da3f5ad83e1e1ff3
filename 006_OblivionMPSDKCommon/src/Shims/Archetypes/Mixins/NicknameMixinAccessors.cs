/*
 * Reads and writes the Nickname field of NicknameComponent on an entity. It follows the same
 * pattern as the other accessor classes: a getter, a setter that calls handle.Write keyed by field
 * id, and a TryGet. Its Components set is what NicknameMixinExtends passes to the archetype
 * registry. NicknameMixinOnPlayer routes Player's Nickname property through these helpers.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;
using NicknameField = BraviLor.Relay.Common.Oblivion.ECS.Components.NicknameComponent.Fields;
using NicknameComponent = BraviLor.Relay.Common.Oblivion.ECS.Components.NicknameComponent;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class NicknameMixinAccessors
{
    public static ComponentSet Components { get; } =
        ComponentSet.Of<NicknameComponent>();

    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<NicknameComponent>();

    public static NativeString256 GetNickname(in EntityHandle handle)
        => handle.GetComponent<NicknameComponent>().Nickname;

    public static void SetNickname(in EntityHandle handle, NativeString256 value)
        => handle.Write<NicknameComponent, NativeString256>(NicknameField.Nickname, value);

    /// <summary>
    /// Returns false with a default NativeString256 when the entity has no NicknameComponent.
    /// </summary>
    public static bool TryGetNickname(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<NicknameComponent>(out var state))
        {
            value = state.Nickname;
            return true;
        }

        value = default;
        return false;
    }
}

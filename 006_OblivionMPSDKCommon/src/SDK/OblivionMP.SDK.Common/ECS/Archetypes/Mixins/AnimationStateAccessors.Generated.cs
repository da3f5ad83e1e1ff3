/*
 * Reads and writes the fields of an entity's AnimationStateComponent through an EntityHandle, with
 * one group of static helpers per field. Each scalar or string field has a getter that reads the
 * property from the component view returned by GetComponent, and a setter that passes the field's
 * id from AnimationStateComponent.Fields to handle.Write with WriteKind.Mirror. Most of these
 * fields also have a TryGet form that asks TryGetComponent first and falls back to a default
 * value. Each list field has whole-list, indexed, contains, add, insert, remove and clear helpers,
 * and every list mutator first asks handle.Mirrors about that field and returns without acting
 * when the answer is false. Apart from the static Components set, the class keeps no state, so
 * every value lives in the component the handle points at.
 */
#nullable enable
#pragma warning disable CS1591
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Typed fluent accessors for the <see cref="AnimationStateComponent"/> field set.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
public static class AnimationStateAccessors
{
    /// <summary>
    /// Only the TryGet forms check for the component themselves. The plain getters, the setters and
    /// the list helpers call GetComponent or Write directly, so a caller that cannot be sure the
    /// entity carries AnimationStateComponent can call Has first. Has simply forwards the answer
    /// from HasComponent.
    /// </summary>
    public static bool Has(in EntityHandle handle) => handle.HasComponent<AnimationStateComponent>();

    // ---- InCombatStance (bool, Absolute) ----

    public static bool GetInCombatStance(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().InCombatStance;

    /// <summary>
    /// Scalar setters do not change the view returned by GetComponent. They hand Write the value,
    /// the field's identifier and WriteKind.Mirror, so any handling Write applies to the field
    /// happens inside that call. Each setter names its own entry in AnimationStateComponent.Fields,
    /// and pointing it at a different entry would send the value to that other field.
    /// </summary>
    public static void SetInCombatStance(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.InCombatStance, value, WriteKind.Mirror);

    /// <summary>
    /// This is the guarded read path: the result of TryGetComponent decides the return value, and
    /// the out value is assigned on both paths. For example, an entity without the component gives
    /// false with value false. An entity whose component holds InCombatStance true gives true with
    /// value true.
    /// </summary>
    public static bool TryGetInCombatStance(in EntityHandle handle, out bool value)
    {
        // The view is used only inside this branch, and the field is read from it at the moment of
        // the call. This class keeps no cached copy of the value, so the next call reads the
        // component again.
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.InCombatStance;
            return true;
        }
        // C# requires the out parameter to be assigned before returning. Here it gets false, which
        // is also default(bool), so a caller that ignores the return value cannot tell a missing
        // component from a stored false.
        value = false;
        return false;
    }

    // ---- CurrentAnimAction (byte, Absolute) ----

    public static byte GetCurrentAnimAction(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CurrentAnimAction;

    /// <summary>
    /// The byte parameter limits the action to 0 through 255. A caller that narrows from int
    /// decides what happens to larger numbers before the value reaches Write with WriteKind.Mirror.
    /// </summary>
    public static void SetCurrentAnimAction(in EntityHandle handle, byte value)
        => handle.Write<AnimationStateComponent, byte>(AnimationStateComponent.Fields.CurrentAnimAction, value, WriteKind.Mirror);

    /// <summary>
    /// Same guarded pattern as the other TryGet methods, with a byte result. A component holding
    /// action 7 gives true and 7. A missing component gives false and 0, and only the return value
    /// separates that from a stored action 0.
    /// </summary>
    public static bool TryGetCurrentAnimAction(in EntityHandle handle, out byte value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.CurrentAnimAction;
            return true;
        }
        // 0 is also a legal action value, so callers should test the return value rather than
        // compare the out value against 0.
        value = 0;
        return false;
    }

    // ---- ComboHitIndex (int, Absolute) ----

    public static int GetComboHitIndex(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().ComboHitIndex;

    /// <summary>
    /// Any int is accepted, negatives included. Nothing here checks or clamps the index before it
    /// goes to Write.
    /// </summary>
    public static void SetComboHitIndex(in EntityHandle handle, int value)
        => handle.Write<AnimationStateComponent, int>(AnimationStateComponent.Fields.ComboHitIndex, value, WriteKind.Mirror);

    /// <summary>
    /// A component with ComboHitIndex 2 gives true and 2. An entity without the component gives
    /// false and 0.
    /// </summary>
    public static bool TryGetComboHitIndex(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.ComboHitIndex;
            return true;
        }
        // The fallback 0 is the same as a genuine first combo index of 0, so callers must rely on
        // the bool result, not on the number.
        value = 0;
        return false;
    }

    // ---- WeaponDrawn (bool, Absolute) ----

    public static bool GetWeaponDrawn(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().WeaponDrawn;

    /// <summary>
    /// WeaponDrawn and CompWeaponDrawn are separate entries in AnimationStateComponent.Fields.
    /// Writing one through this class never touches the other, so callers that want both in step
    /// must set each of them.
    /// </summary>
    public static void SetWeaponDrawn(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.WeaponDrawn, value, WriteKind.Mirror);

    /// <summary>
    /// If the component is absent, this returns false and sets value to false, regardless of what
    /// the entity's weapon state might otherwise be.
    /// </summary>
    public static bool TryGetWeaponDrawn(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.WeaponDrawn;
            return true;
        }
        value = false;
        return false;
    }

    // ---- CompWeaponDrawn (bool, Absolute) ----

    public static bool GetCompWeaponDrawn(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CompWeaponDrawn;

    /// <summary>
    /// This writes only the CompWeaponDrawn field id. WeaponDrawn is left as it was.
    /// </summary>
    public static void SetCompWeaponDrawn(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.CompWeaponDrawn, value, WriteKind.Mirror);

    /// <summary>
    /// The flag comes from the current component view. The false fallback below means false may
    /// stand for either "not drawn" or "no component", and only the return value tells them apart.
    /// </summary>
    public static bool TryGetCompWeaponDrawn(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.CompWeaponDrawn;
            return true;
        }
        value = false;
        return false;
    }

    // ---- CharacterStateFlags (CharacterStateFlags, Absolute) ----

    public static CharacterStateFlags GetCharacterStateFlags(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CharacterStateFlags;

    /// <summary>
    /// The value is written as one whole through Write; this code does not merge it with the stored
    /// value. To change part of it, read it with GetCharacterStateFlags, adjust the value, and
    /// write the result back. This field has no TryGet form in this class, so a guarded read pairs
    /// Has with GetCharacterStateFlags.
    /// </summary>
    public static void SetCharacterStateFlags(in EntityHandle handle, CharacterStateFlags value)
        => handle.Write<AnimationStateComponent, CharacterStateFlags>(AnimationStateComponent.Fields.CharacterStateFlags, value, WriteKind.Mirror);

    // ---- WantsToRun (bool, Absolute) ----

    public static bool GetWantsToRun(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().WantsToRun;

    /// <summary>
    /// As with every scalar setter, the write goes through handle.Write with WriteKind.Mirror
    /// rather than through the component view, so nothing here reads the previous value first.
    /// </summary>
    public static void SetWantsToRun(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.WantsToRun, value, WriteKind.Mirror);

    /// <summary>
    /// Returns true and the stored WantsToRun flag when the component exists. Otherwise it returns
    /// false and sets value to false.
    /// </summary>
    public static bool TryGetWantsToRun(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.WantsToRun;
            return true;
        }
        value = false;
        return false;
    }

    // ---- UseControllerRotationYaw (bool, Absolute) ----

    public static bool GetUseControllerRotationYaw(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().UseControllerRotationYaw;

    /// <summary>
    /// UseControllerRotationYaw, UseRotationSpeedCurve, OrientRotationToMovement and
    /// UseControllerDesiredRotation are independent bools here. Setting one does not clear or
    /// adjust the others, so any rule that links them has to be kept by the caller.
    /// </summary>
    public static void SetUseControllerRotationYaw(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.UseControllerRotationYaw, value, WriteKind.Mirror);

    /// <summary>
    /// The out value is read straight from the view only when TryGetComponent succeeds. On failure
    /// it is false, the same as default(bool).
    /// </summary>
    public static bool TryGetUseControllerRotationYaw(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.UseControllerRotationYaw;
            return true;
        }
        value = false;
        return false;
    }

    // ---- UseRotationSpeedCurve (bool, Absolute) ----

    public static bool GetUseRotationSpeedCurve(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().UseRotationSpeedCurve;

    /// <summary>
    /// Writes only the UseRotationSpeedCurve field id with WriteKind.Mirror. The other rotation
    /// flags keep whatever values they hold.
    /// </summary>
    public static void SetUseRotationSpeedCurve(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.UseRotationSpeedCurve, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read. For example, a component that stores true gives true and true, while a handle
    /// whose entity lacks the component gives false and false.
    /// </summary>
    public static bool TryGetUseRotationSpeedCurve(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.UseRotationSpeedCurve;
            return true;
        }
        value = false;
        return false;
    }

    // ---- OrientRotationToMovement (bool, Absolute) ----

    public static bool GetOrientRotationToMovement(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().OrientRotationToMovement;

    /// <summary>
    /// Setting this to true does not change UseControllerRotationYaw or
    /// UseControllerDesiredRotation in this code. Each is a separate Write call with its own field
    /// id.
    /// </summary>
    public static void SetOrientRotationToMovement(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.OrientRotationToMovement, value, WriteKind.Mirror);

    /// <summary>
    /// Same fallback as the other bool TryGet methods: false result, false value.
    /// </summary>
    public static bool TryGetOrientRotationToMovement(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.OrientRotationToMovement;
            return true;
        }
        value = false;
        return false;
    }

    // ---- UseControllerDesiredRotation (bool, Absolute) ----

    public static bool GetUseControllerDesiredRotation(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().UseControllerDesiredRotation;

    /// <summary>
    /// One Write call per field. Callers changing several rotation flags at once make one setter
    /// call for each.
    /// </summary>
    public static void SetUseControllerDesiredRotation(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.UseControllerDesiredRotation, value, WriteKind.Mirror);

    /// <summary>
    /// Returns whether the component exists, and copies UseControllerDesiredRotation out of the
    /// view only in that case.
    /// </summary>
    public static bool TryGetUseControllerDesiredRotation(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.UseControllerDesiredRotation;
            return true;
        }
        value = false;
        return false;
    }

    // ---- CurrentGait (NativeString256, Absolute) ----

    public static NativeString256 GetCurrentGait(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CurrentGait;

    /// <summary>
    /// The NativeString256 value is handed to Write with the CurrentGait field id. This class does
    /// no trimming, checking or comparison of the string before writing it.
    /// </summary>
    public static void SetCurrentGait(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.CurrentGait, value, WriteKind.Mirror);

    /// <summary>
    /// On failure the out value is default(NativeString256). Callers should branch on the returned
    /// bool and not on the contents of that default value.
    /// </summary>
    public static bool TryGetCurrentGait(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.CurrentGait;
            return true;
        }
        // The default keyword produces the type's default value, so the out parameter is assigned
        // even though no component was found.
        value = default;
        return false;
    }

    // ---- IsMoving (bool, Absolute) ----

    public static bool GetIsMoving(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().IsMoving;

    /// <summary>
    /// IsMoving is stored as written. This class does not derive it from any other field, such as
    /// CurrentGait, or keep it consistent with one.
    /// </summary>
    public static void SetIsMoving(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.IsMoving, value, WriteKind.Mirror);

    /// <summary>
    /// A component whose IsMoving is true gives true and true. A missing component gives false and
    /// false.
    /// </summary>
    public static bool TryGetIsMoving(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.IsMoving;
            return true;
        }
        value = false;
        return false;
    }

    // ---- CanUseOrientationWarping (bool, Absolute) ----

    public static bool GetCanUseOrientationWarping(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CanUseOrientationWarping;

    /// <summary>
    /// Writes only CanUseOrientationWarping. The rotation-related flags above are not consulted or
    /// changed.
    /// </summary>
    public static void SetCanUseOrientationWarping(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.CanUseOrientationWarping, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read with the usual false fallback when the entity has no AnimationStateComponent.
    /// </summary>
    public static bool TryGetCanUseOrientationWarping(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.CanUseOrientationWarping;
            return true;
        }
        value = false;
        return false;
    }

    // ---- IsStartCompleted (bool, Absolute) ----

    public static bool GetIsStartCompleted(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().IsStartCompleted;

    /// <summary>
    /// This class never resets IsStartCompleted on its own. The value stays as last written until
    /// another call to this setter changes it.
    /// </summary>
    public static void SetIsStartCompleted(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.IsStartCompleted, value, WriteKind.Mirror);

    /// <summary>
    /// Reads the flag from the current view. A false result means there is no component, whatever
    /// value the caller might expect.
    /// </summary>
    public static bool TryGetIsStartCompleted(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.IsStartCompleted;
            return true;
        }
        value = false;
        return false;
    }

    // ---- CanFootLock (bool, Absolute) ----

    public static bool GetCanFootLock(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CanFootLock;

    /// <summary>
    /// A plain field write with WriteKind.Mirror. No other field is checked before CanFootLock is
    /// set.
    /// </summary>
    public static void SetCanFootLock(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.CanFootLock, value, WriteKind.Mirror);

    /// <summary>
    /// Returns true with the stored flag when the component exists, and false with false otherwise.
    /// </summary>
    public static bool TryGetCanFootLock(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.CanFootLock;
            return true;
        }
        value = false;
        return false;
    }

    // ---- AttackingRequest (bool, Absolute) ----

    public static bool GetAttackingRequest(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().AttackingRequest;

    /// <summary>
    /// The request flags are separate bools. Reading one through a getter does not clear it, so a
    /// flag set to true here stays true until it is set back to false.
    /// </summary>
    public static void SetAttackingRequest(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.AttackingRequest, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read of AttackingRequest. Because reads never reset it, two TryGet calls with no
    /// write between them return the same value.
    /// </summary>
    public static bool TryGetAttackingRequest(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.AttackingRequest;
            return true;
        }
        value = false;
        return false;
    }

    // ---- CastingRequest (bool, Absolute) ----

    public static bool GetCastingRequest(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CastingRequest;

    /// <summary>
    /// Setting CastingRequest writes only this bool. It does not add an entry to
    /// CastingRequestSamples, which is a separate list field with its own helpers further down.
    /// </summary>
    public static void SetCastingRequest(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.CastingRequest, value, WriteKind.Mirror);

    /// <summary>
    /// Returns true and the stored CastingRequest when the component exists. Otherwise it returns
    /// false and false.
    /// </summary>
    public static bool TryGetCastingRequest(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.CastingRequest;
            return true;
        }
        value = false;
        return false;
    }

    // ---- RecoilingRequest (bool, Absolute) ----

    public static bool GetRecoilingRequest(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().RecoilingRequest;

    /// <summary>
    /// Writes only RecoilingRequest. The RecoilAnimLayerClassName string is left as it was.
    /// </summary>
    public static void SetRecoilingRequest(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.RecoilingRequest, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read with the false fallback.
    /// </summary>
    public static bool TryGetRecoilingRequest(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.RecoilingRequest;
            return true;
        }
        value = false;
        return false;
    }

    // ---- DodgingRequest (bool, Absolute) ----

    public static bool GetDodgingRequest(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().DodgingRequest;

    /// <summary>
    /// Writes only DodgingRequest. DodgeAnimLayerClassName is a separate field with its own setter.
    /// </summary>
    public static void SetDodgingRequest(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.DodgingRequest, value, WriteKind.Mirror);

    /// <summary>
    /// For example, a component with DodgingRequest false gives true with value false, and a
    /// missing component gives false with value false; the return value is what separates the two.
    /// </summary>
    public static bool TryGetDodgingRequest(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.DodgingRequest;
            return true;
        }
        value = false;
        return false;
    }

    // ---- AnimIsStaggered (bool, Absolute) ----

    public static bool GetAnimIsStaggered(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().AnimIsStaggered;

    /// <summary>
    /// Writes AnimIsStaggered alone. StaggerAnimLayerClassName is not updated by this call.
    /// </summary>
    public static void SetAnimIsStaggered(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.AnimIsStaggered, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read of the stagger flag. It falls back to false when the component is absent.
    /// </summary>
    public static bool TryGetAnimIsStaggered(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.AnimIsStaggered;
            return true;
        }
        value = false;
        return false;
    }

    // ---- CanExitBlock (bool, Absolute) ----

    public static bool GetCanExitBlock(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CanExitBlock;

    /// <summary>
    /// CanExitBlock and CanExitAttack are written independently. Neither setter reads or changes
    /// the other.
    /// </summary>
    public static void SetCanExitBlock(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.CanExitBlock, value, WriteKind.Mirror);

    /// <summary>
    /// Returns whether the component exists, and copies CanExitBlock only in that case.
    /// </summary>
    public static bool TryGetCanExitBlock(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.CanExitBlock;
            return true;
        }
        value = false;
        return false;
    }

    // ---- CanExitAttack (bool, Absolute) ----

    public static bool GetCanExitAttack(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CanExitAttack;

    /// <summary>
    /// Writes only CanExitAttack with WriteKind.Mirror.
    /// </summary>
    public static void SetCanExitAttack(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.CanExitAttack, value, WriteKind.Mirror);

    /// <summary>
    /// Same guarded pattern: false and false when TryGetComponent fails.
    /// </summary>
    public static bool TryGetCanExitAttack(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.CanExitAttack;
            return true;
        }
        value = false;
        return false;
    }

    // ---- IsUsingFullBody (bool, Absolute) ----

    public static bool GetIsUsingFullBody(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().IsUsingFullBody;

    /// <summary>
    /// This value is stored as given. This class does not derive it from the montage or melee
    /// fields.
    /// </summary>
    public static void SetIsUsingFullBody(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.IsUsingFullBody, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read with the false fallback.
    /// </summary>
    public static bool TryGetIsUsingFullBody(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.IsUsingFullBody;
            return true;
        }
        value = false;
        return false;
    }

    // ---- ForceExitEquip (bool, Absolute) ----

    public static bool GetForceExitEquip(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().ForceExitEquip;

    /// <summary>
    /// Like the request flags, ForceExitEquip is not reset by any getter here. It stays as written
    /// until this setter is called again.
    /// </summary>
    public static void SetForceExitEquip(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.ForceExitEquip, value, WriteKind.Mirror);

    /// <summary>
    /// Returns true and the stored ForceExitEquip when the component exists.
    /// </summary>
    public static bool TryGetForceExitEquip(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.ForceExitEquip;
            return true;
        }
        value = false;
        return false;
    }

    // ---- SpellCastAnimLayerClassName (NativeString256, Absolute) ----

    public static NativeString256 GetSpellCastAnimLayerClassName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().SpellCastAnimLayerClassName;

    /// <summary>
    /// Each anim layer class name field has its own Fields id. Setting SpellCastAnimLayerClassName
    /// leaves the block, recoil, stagger, dodge, get-up, in-air, torch and shield hand pose names
    /// unchanged.
    /// </summary>
    public static void SetSpellCastAnimLayerClassName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.SpellCastAnimLayerClassName, value, WriteKind.Mirror);

    /// <summary>
    /// On failure the out value is default(NativeString256). Test the bool before using the string.
    /// </summary>
    public static bool TryGetSpellCastAnimLayerClassName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.SpellCastAnimLayerClassName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- BlockAnimLayerClassName (NativeString256, Absolute) ----

    public static NativeString256 GetBlockAnimLayerClassName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().BlockAnimLayerClassName;

    /// <summary>
    /// Writes the block layer name through Write. This class does not check the name in any way.
    /// </summary>
    public static void SetBlockAnimLayerClassName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.BlockAnimLayerClassName, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read of BlockAnimLayerClassName, with a default fallback when the entity lacks the
    /// component.
    /// </summary>
    public static bool TryGetBlockAnimLayerClassName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.BlockAnimLayerClassName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- RecoilAnimLayerClassName (NativeString256, Absolute) ----

    public static NativeString256 GetRecoilAnimLayerClassName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().RecoilAnimLayerClassName;

    /// <summary>
    /// Writes only RecoilAnimLayerClassName. It does not touch RecoilingRequest.
    /// </summary>
    public static void SetRecoilAnimLayerClassName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.RecoilAnimLayerClassName, value, WriteKind.Mirror);

    /// <summary>
    /// Returns true and the stored name, or false and the type's default.
    /// </summary>
    public static bool TryGetRecoilAnimLayerClassName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.RecoilAnimLayerClassName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- StaggerAnimLayerClassName (NativeString256, Absolute) ----

    public static NativeString256 GetStaggerAnimLayerClassName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().StaggerAnimLayerClassName;

    /// <summary>
    /// Writes only StaggerAnimLayerClassName. AnimIsStaggered stays as it was.
    /// </summary>
    public static void SetStaggerAnimLayerClassName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.StaggerAnimLayerClassName, value, WriteKind.Mirror);

    /// <summary>
    /// Same guarded pattern as the other string TryGet methods.
    /// </summary>
    public static bool TryGetStaggerAnimLayerClassName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.StaggerAnimLayerClassName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- DodgeAnimLayerClassName (NativeString256, Absolute) ----

    public static NativeString256 GetDodgeAnimLayerClassName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().DodgeAnimLayerClassName;

    /// <summary>
    /// Writes only DodgeAnimLayerClassName. DodgingRequest is not set as a side effect.
    /// </summary>
    public static void SetDodgeAnimLayerClassName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.DodgeAnimLayerClassName, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read. The default fallback is assigned through the default keyword so the out
    /// parameter is always set.
    /// </summary>
    public static bool TryGetDodgeAnimLayerClassName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.DodgeAnimLayerClassName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- GetUpAnimLayerClassName (NativeString256, Absolute) ----

    public static NativeString256 GetGetUpAnimLayerClassName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetUpAnimLayerClassName;

    /// <summary>
    /// The method name doubles Get because the field itself is called GetUpAnimLayerClassName. This
    /// is the setter for that field.
    /// </summary>
    public static void SetGetUpAnimLayerClassName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.GetUpAnimLayerClassName, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read of GetUpAnimLayerClassName, with the default fallback.
    /// </summary>
    public static bool TryGetGetUpAnimLayerClassName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.GetUpAnimLayerClassName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- InAirAnimLayerClassName (NativeString256, Absolute) ----

    public static NativeString256 GetInAirAnimLayerClassName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().InAirAnimLayerClassName;

    /// <summary>
    /// Writes only InAirAnimLayerClassName with WriteKind.Mirror.
    /// </summary>
    public static void SetInAirAnimLayerClassName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.InAirAnimLayerClassName, value, WriteKind.Mirror);

    /// <summary>
    /// Returns true and the stored name when the component exists.
    /// </summary>
    public static bool TryGetInAirAnimLayerClassName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.InAirAnimLayerClassName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- TorchAnimLayerClassName (NativeString256, Absolute) ----

    public static NativeString256 GetTorchAnimLayerClassName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().TorchAnimLayerClassName;

    /// <summary>
    /// Writes only TorchAnimLayerClassName. No other layer name is changed.
    /// </summary>
    public static void SetTorchAnimLayerClassName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.TorchAnimLayerClassName, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read with the default fallback.
    /// </summary>
    public static bool TryGetTorchAnimLayerClassName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.TorchAnimLayerClassName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- ShieldHandPoseAnimLayerClassName (NativeString256, Absolute) ----

    public static NativeString256 GetShieldHandPoseAnimLayerClassName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().ShieldHandPoseAnimLayerClassName;

    /// <summary>
    /// Writes only ShieldHandPoseAnimLayerClassName.
    /// </summary>
    public static void SetShieldHandPoseAnimLayerClassName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.ShieldHandPoseAnimLayerClassName, value, WriteKind.Mirror);

    /// <summary>
    /// Same guarded string read. Callers should rely on the returned bool rather than on what the
    /// default value contains.
    /// </summary>
    public static bool TryGetShieldHandPoseAnimLayerClassName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.ShieldHandPoseAnimLayerClassName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- HasMeleeWeapon (bool, Absolute) ----

    public static bool GetHasMeleeWeapon(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().HasMeleeWeapon;

    /// <summary>
    /// HasMeleeWeapon is stored as written. This code does not tie it to MeleeSequenceName or
    /// MeleePlayRate.
    /// </summary>
    public static void SetHasMeleeWeapon(in EntityHandle handle, bool value)
        => handle.Write<AnimationStateComponent, bool>(AnimationStateComponent.Fields.HasMeleeWeapon, value, WriteKind.Mirror);

    /// <summary>
    /// Returns true and the flag when the component exists. Otherwise it returns false and false.
    /// </summary>
    public static bool TryGetHasMeleeWeapon(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.HasMeleeWeapon;
            return true;
        }
        value = false;
        return false;
    }

    // ---- MeleeSequenceName (NativeString256, Absolute) ----

    public static NativeString256 GetMeleeSequenceName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().MeleeSequenceName;

    /// <summary>
    /// Writes only MeleeSequenceName. MeleePlayRate and MeleeMontageSamples keep their current
    /// values.
    /// </summary>
    public static void SetMeleeSequenceName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.MeleeSequenceName, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read of the sequence name, with the default fallback.
    /// </summary>
    public static bool TryGetMeleeSequenceName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.MeleeSequenceName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- MeleePlayRate (float, Absolute) ----

    public static float GetMeleePlayRate(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().MeleePlayRate;

    /// <summary>
    /// Any float is passed to Write unchanged, including negatives, zero, NaN and infinities. This
    /// class does not range-check the play rate.
    /// </summary>
    public static void SetMeleePlayRate(in EntityHandle handle, float value)
        => handle.Write<AnimationStateComponent, float>(AnimationStateComponent.Fields.MeleePlayRate, value, WriteKind.Mirror);

    /// <summary>
    /// A component with rate 1.5 gives true and 1.5. A missing component gives false and 0.
    /// </summary>
    public static bool TryGetMeleePlayRate(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.MeleePlayRate;
            return true;
        }
        // The literal 0 converts to 0f. A play rate of 0 is also a storable value, so the bool
        // result is what signals a missing component.
        value = 0;
        return false;
    }

    // ---- MontageName (NativeString256, Absolute) ----

    public static NativeString256 GetMontageName(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().MontageName;

    /// <summary>
    /// Writes only MontageName. MontagePosition is a separate field and is not reset here.
    /// </summary>
    public static void SetMontageName(in EntityHandle handle, NativeString256 value)
        => handle.Write<AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.MontageName, value, WriteKind.Mirror);

    /// <summary>
    /// Guarded read of MontageName, with the default fallback.
    /// </summary>
    public static bool TryGetMontageName(in EntityHandle handle, out NativeString256 value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.MontageName;
            return true;
        }
        value = default;
        return false;
    }

    // ---- MontagePosition (float, Absolute) ----

    public static float GetMontagePosition(in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().MontagePosition;

    /// <summary>
    /// The position is written as given, with no clamping to any montage length. The two montage
    /// fields are set by independent calls.
    /// </summary>
    public static void SetMontagePosition(in EntityHandle handle, float value)
        => handle.Write<AnimationStateComponent, float>(AnimationStateComponent.Fields.MontagePosition, value, WriteKind.Mirror);

    /// <summary>
    /// Returns true and the stored position, or false and 0.
    /// </summary>
    public static bool TryGetMontagePosition(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationStateComponent>(out var view))
        {
            value = view.MontagePosition;
            return true;
        }
        // 0 is also a valid start position, so callers need the return value to know whether the
        // component was found.
        value = 0;
        return false;
    }

    // ---- AnimActionSamples (NativeList<SequencedSample>) ----

    public static NativeList<SequencedSample>.ReadOnly GetAnimActionSamples(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetAnimActionSamples();

    /// <summary>
    /// From here on the handle is taken as scoped in, which keeps the reference to the caller's
    /// handle from escaping the method. Replacing the whole list is handed to the component's own
    /// SetAnimActionSamples rather than to handle.Write.
    /// </summary>
    public static void SetAnimActionSamples(scoped in EntityHandle handle, in NativeList<SequencedSample> value)
    {
        // The Mirrors check comes before GetComponent, so when it answers false the method returns
        // before touching the component. Nothing changes and no error is raised, and the caller
        // gets no signal that the call was skipped.
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.AnimActionSamples))
            return;

        // This path does not call handle.Write, so the Mirrors check above is the only step that
        // involves mirroring. Removing it would let the list change regardless of what Mirrors
        // reports for the field.
        handle.GetComponent<AnimationStateComponent>().SetAnimActionSamples(in value);
    }

    /// <summary>
    /// Indexed reads have no Mirrors check and go straight to the component. Whatever happens for
    /// an out-of-range index is decided by the component's GetAnimActionSamples.
    /// </summary>
    public static SequencedSample GetAnimActionSamples(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AnimationStateComponent>().GetAnimActionSamples(index);

    /// <summary>
    /// Replaces one element. Like every list mutator here, it runs only when Mirrors reports true
    /// for AnimActionSamples.
    /// </summary>
    public static void SetAnimActionSamples(scoped in EntityHandle handle, int index, in SequencedSample value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.AnimActionSamples))
            return;

        // The index is passed through unchanged. Any bounds handling belongs to the component
        // method.
        handle.GetComponent<AnimationStateComponent>().SetAnimActionSamples(index, in value);
    }

    /// <summary>
    /// Contains only reads, so it skips the Mirrors check and works whatever Mirrors would report
    /// for this field.
    /// </summary>
    public static bool ContainsAnimActionSamples(scoped in EntityHandle handle, in SequencedSample value)
        => handle.GetComponent<AnimationStateComponent>().ContainsAnimActionSamples(in value);

    /// <summary>
    /// Add goes through the same guard. A false answer from Mirrors drops the sample silently.
    /// </summary>
    public static void AddAnimActionSamples(scoped in EntityHandle handle, in SequencedSample value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.AnimActionSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().AddAnimActionSamples(in value);
    }

    /// <summary>
    /// Insert forwards both the index and the value to the component once Mirrors reports true.
    /// </summary>
    public static void InsertAnimActionSamples(scoped in EntityHandle handle, int index, in SequencedSample value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.AnimActionSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().InsertAnimActionSamples(index, in value);
    }

    /// <summary>
    /// When Mirrors reports false, this returns default(SequencedSample) without removing anything.
    /// That result looks the same as a successful removal of a default-valued sample, so callers
    /// that need to tell the two apart can compare AnimActionSamplesCount before and after the
    /// call.
    /// </summary>
    public static SequencedSample RemoveAtAnimActionSamples(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.AnimActionSamples))
            return default;

        return handle.GetComponent<AnimationStateComponent>().RemoveAtAnimActionSamples(index);
    }

    /// <summary>
    /// Clear is guarded like the other mutators. When Mirrors reports false the list keeps all its
    /// elements.
    /// </summary>
    public static void ClearAnimActionSamples(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.AnimActionSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().ClearAnimActionSamples();
    }

    // ---- GameplayTags (NativeList<NativeString256>) ----

    public static NativeList<NativeString256>.ReadOnly GetGameplayTags(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetGameplayTags();

    /// <summary>
    /// GameplayTags follows the same pattern as AnimActionSamples with NativeString256 elements.
    /// Reads go straight to the component, and each mutation must pass the Mirrors check for the
    /// GameplayTags field id.
    /// </summary>
    public static void SetGameplayTags(scoped in EntityHandle handle, in NativeList<NativeString256> value)
    {
        // Each list checks its own Fields entry, so the answer for GameplayTags can differ from
        // the answer for AnimTags or LastAnimTags.
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.GameplayTags))
            return;

        handle.GetComponent<AnimationStateComponent>().SetGameplayTags(in value);
    }

    /// <summary>
    /// An unguarded indexed read. Bounds handling is left to the component's GetGameplayTags.
    /// </summary>
    public static NativeString256 GetGameplayTags(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AnimationStateComponent>().GetGameplayTags(index);

    /// <summary>
    /// Replaces the tag at the given index, but only after Mirrors reports true for GameplayTags.
    /// </summary>
    public static void SetGameplayTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.GameplayTags))
            return;

        handle.GetComponent<AnimationStateComponent>().SetGameplayTags(index, in value);
    }

    /// <summary>
    /// A read-only membership test with no Mirrors check. How tags are compared is decided by the
    /// component's ContainsGameplayTags.
    /// </summary>
    public static bool ContainsGameplayTags(scoped in EntityHandle handle, in NativeString256 value)
        => handle.GetComponent<AnimationStateComponent>().ContainsGameplayTags(in value);

    /// <summary>
    /// This class does not check for duplicates before adding. Call ContainsGameplayTags first if a
    /// tag should appear only once.
    /// </summary>
    public static void AddGameplayTags(scoped in EntityHandle handle, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.GameplayTags))
            return;

        handle.GetComponent<AnimationStateComponent>().AddGameplayTags(in value);
    }

    /// <summary>
    /// Inserts through the component after the guard. A false answer from Mirrors skips the insert
    /// silently.
    /// </summary>
    public static void InsertGameplayTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.GameplayTags))
            return;

        handle.GetComponent<AnimationStateComponent>().InsertGameplayTags(index, in value);
    }

    /// <summary>
    /// A skipped removal returns default(NativeString256). Compare GameplayTagsCount before and
    /// after the call to tell that case from a real removal.
    /// </summary>
    public static NativeString256 RemoveAtGameplayTags(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.GameplayTags))
            return default;

        return handle.GetComponent<AnimationStateComponent>().RemoveAtGameplayTags(index);
    }

    /// <summary>
    /// Guarded clear. The list is unchanged when Mirrors reports false.
    /// </summary>
    public static void ClearGameplayTags(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.GameplayTags))
            return;

        handle.GetComponent<AnimationStateComponent>().ClearGameplayTags();
    }

    // ---- AnimTags (NativeList<NativeString256>) ----

    public static NativeList<NativeString256>.ReadOnly GetAnimTags(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetAnimTags();

    /// <summary>
    /// AnimTags uses its own Fields id for the Mirrors check and its own component methods.
    /// </summary>
    public static void SetAnimTags(scoped in EntityHandle handle, in NativeList<NativeString256> value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AnimTags))
            return;

        // The whole list is handed to the component's SetAnimTags. What the component does with
        // the incoming list is up to that method.
        handle.GetComponent<AnimationStateComponent>().SetAnimTags(in value);
    }

    public static NativeString256 GetAnimTags(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AnimationStateComponent>().GetAnimTags(index);

    /// <summary>
    /// Indexed replace, skipped without notice when Mirrors reports false for AnimTags.
    /// </summary>
    public static void SetAnimTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AnimTags))
            return;

        handle.GetComponent<AnimationStateComponent>().SetAnimTags(index, in value);
    }

    /// <summary>
    /// Read-only, so there is no guard.
    /// </summary>
    public static bool ContainsAnimTags(scoped in EntityHandle handle, in NativeString256 value)
        => handle.GetComponent<AnimationStateComponent>().ContainsAnimTags(in value);

    /// <summary>
    /// No duplicate check is made before forwarding to AddAnimTags.
    /// </summary>
    public static void AddAnimTags(scoped in EntityHandle handle, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AnimTags))
            return;

        handle.GetComponent<AnimationStateComponent>().AddAnimTags(in value);
    }

    /// <summary>
    /// Inserts only after the AnimTags Mirrors check passes.
    /// </summary>
    public static void InsertAnimTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AnimTags))
            return;

        handle.GetComponent<AnimationStateComponent>().InsertAnimTags(index, in value);
    }

    /// <summary>
    /// Returns default(NativeString256) when skipped. AnimTagsCount shows whether anything was
    /// actually removed.
    /// </summary>
    public static NativeString256 RemoveAtAnimTags(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AnimTags))
            return default;

        return handle.GetComponent<AnimationStateComponent>().RemoveAtAnimTags(index);
    }

    /// <summary>
    /// Guarded clear of AnimTags. LastAnimTags is a separate list and is not touched.
    /// </summary>
    public static void ClearAnimTags(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AnimTags))
            return;

        handle.GetComponent<AnimationStateComponent>().ClearAnimTags();
    }

    // ---- LastAnimTags (NativeList<NativeString256>) ----

    public static NativeList<NativeString256>.ReadOnly GetLastAnimTags(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetLastAnimTags();

    /// <summary>
    /// This class never copies AnimTags into LastAnimTags. Both lists change only through their own
    /// helpers.
    /// </summary>
    public static void SetLastAnimTags(scoped in EntityHandle handle, in NativeList<NativeString256> value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.LastAnimTags))
            return;

        // Forwards the whole replacement list to the component once the LastAnimTags check passes.
        handle.GetComponent<AnimationStateComponent>().SetLastAnimTags(in value);
    }

    public static NativeString256 GetLastAnimTags(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AnimationStateComponent>().GetLastAnimTags(index);

    /// <summary>
    /// Indexed replace, guarded by the LastAnimTags field id.
    /// </summary>
    public static void SetLastAnimTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.LastAnimTags))
            return;

        handle.GetComponent<AnimationStateComponent>().SetLastAnimTags(index, in value);
    }

    /// <summary>
    /// Unguarded membership test.
    /// </summary>
    public static bool ContainsLastAnimTags(scoped in EntityHandle handle, in NativeString256 value)
        => handle.GetComponent<AnimationStateComponent>().ContainsLastAnimTags(in value);

    /// <summary>
    /// Guarded add with no duplicate check.
    /// </summary>
    public static void AddLastAnimTags(scoped in EntityHandle handle, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.LastAnimTags))
            return;

        handle.GetComponent<AnimationStateComponent>().AddLastAnimTags(in value);
    }

    /// <summary>
    /// Guarded insert at the given index.
    /// </summary>
    public static void InsertLastAnimTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.LastAnimTags))
            return;

        handle.GetComponent<AnimationStateComponent>().InsertLastAnimTags(index, in value);
    }

    /// <summary>
    /// A skipped call yields default(NativeString256). Use LastAnimTagsCount to confirm whether a
    /// removal happened.
    /// </summary>
    public static NativeString256 RemoveAtLastAnimTags(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.LastAnimTags))
            return default;

        return handle.GetComponent<AnimationStateComponent>().RemoveAtLastAnimTags(index);
    }

    /// <summary>
    /// Guarded clear of LastAnimTags only.
    /// </summary>
    public static void ClearLastAnimTags(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.LastAnimTags))
            return;

        handle.GetComponent<AnimationStateComponent>().ClearLastAnimTags();
    }

    // ---- AttackingTags (NativeList<NativeString256>) ----

    public static NativeList<NativeString256>.ReadOnly GetAttackingTags(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetAttackingTags();

    /// <summary>
    /// AttackingTags is independent of the AttackingRequest bool. Changing one does not update the
    /// other.
    /// </summary>
    public static void SetAttackingTags(scoped in EntityHandle handle, in NativeList<NativeString256> value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AttackingTags))
            return;

        // Forwards the whole replacement list to the component after the AttackingTags guard.
        handle.GetComponent<AnimationStateComponent>().SetAttackingTags(in value);
    }

    public static NativeString256 GetAttackingTags(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AnimationStateComponent>().GetAttackingTags(index);

    /// <summary>
    /// Indexed replace, skipped when Mirrors reports false for AttackingTags.
    /// </summary>
    public static void SetAttackingTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AttackingTags))
            return;

        handle.GetComponent<AnimationStateComponent>().SetAttackingTags(index, in value);
    }

    /// <summary>
    /// Unguarded membership test against AttackingTags.
    /// </summary>
    public static bool ContainsAttackingTags(scoped in EntityHandle handle, in NativeString256 value)
        => handle.GetComponent<AnimationStateComponent>().ContainsAttackingTags(in value);

    /// <summary>
    /// Guarded add with no duplicate check.
    /// </summary>
    public static void AddAttackingTags(scoped in EntityHandle handle, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AttackingTags))
            return;

        handle.GetComponent<AnimationStateComponent>().AddAttackingTags(in value);
    }

    /// <summary>
    /// Guarded insert.
    /// </summary>
    public static void InsertAttackingTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AttackingTags))
            return;

        handle.GetComponent<AnimationStateComponent>().InsertAttackingTags(index, in value);
    }

    /// <summary>
    /// A skipped removal returns default(NativeString256) and leaves AttackingTagsCount unchanged.
    /// </summary>
    public static NativeString256 RemoveAtAttackingTags(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AttackingTags))
            return default;

        return handle.GetComponent<AnimationStateComponent>().RemoveAtAttackingTags(index);
    }

    /// <summary>
    /// Guarded clear of AttackingTags only.
    /// </summary>
    public static void ClearAttackingTags(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.AttackingTags))
            return;

        handle.GetComponent<AnimationStateComponent>().ClearAttackingTags();
    }

    // ---- BlockingTags (NativeList<NativeString256>) ----

    public static NativeList<NativeString256>.ReadOnly GetBlockingTags(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetBlockingTags();

    /// <summary>
    /// BlockingTags has no link here to CanExitBlock or BlockAnimLayerClassName. All three are set
    /// separately.
    /// </summary>
    public static void SetBlockingTags(scoped in EntityHandle handle, in NativeList<NativeString256> value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.BlockingTags))
            return;

        // Forwards the whole replacement list after the BlockingTags guard.
        handle.GetComponent<AnimationStateComponent>().SetBlockingTags(in value);
    }

    public static NativeString256 GetBlockingTags(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AnimationStateComponent>().GetBlockingTags(index);

    /// <summary>
    /// Indexed replace under the BlockingTags guard.
    /// </summary>
    public static void SetBlockingTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.BlockingTags))
            return;

        handle.GetComponent<AnimationStateComponent>().SetBlockingTags(index, in value);
    }

    /// <summary>
    /// Unguarded membership test.
    /// </summary>
    public static bool ContainsBlockingTags(scoped in EntityHandle handle, in NativeString256 value)
        => handle.GetComponent<AnimationStateComponent>().ContainsBlockingTags(in value);

    /// <summary>
    /// Guarded add with no duplicate check.
    /// </summary>
    public static void AddBlockingTags(scoped in EntityHandle handle, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.BlockingTags))
            return;

        handle.GetComponent<AnimationStateComponent>().AddBlockingTags(in value);
    }

    /// <summary>
    /// Guarded insert.
    /// </summary>
    public static void InsertBlockingTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.BlockingTags))
            return;

        handle.GetComponent<AnimationStateComponent>().InsertBlockingTags(index, in value);
    }

    /// <summary>
    /// Returns default(NativeString256) when Mirrors reports false. Nothing is removed in that
    /// case.
    /// </summary>
    public static NativeString256 RemoveAtBlockingTags(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.BlockingTags))
            return default;

        return handle.GetComponent<AnimationStateComponent>().RemoveAtBlockingTags(index);
    }

    /// <summary>
    /// Guarded clear of BlockingTags only.
    /// </summary>
    public static void ClearBlockingTags(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.BlockingTags))
            return;

        handle.GetComponent<AnimationStateComponent>().ClearBlockingTags();
    }

    // ---- EquipUnequipTags (NativeList<NativeString256>) ----

    public static NativeList<NativeString256>.ReadOnly GetEquipUnequipTags(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetEquipUnequipTags();

    /// <summary>
    /// EquipUnequipTags is not tied to ForceExitEquip. Each is changed through its own helpers.
    /// </summary>
    public static void SetEquipUnequipTags(scoped in EntityHandle handle, in NativeList<NativeString256> value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.EquipUnequipTags))
            return;

        // Forwards the whole replacement list after the EquipUnequipTags guard.
        handle.GetComponent<AnimationStateComponent>().SetEquipUnequipTags(in value);
    }

    public static NativeString256 GetEquipUnequipTags(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AnimationStateComponent>().GetEquipUnequipTags(index);

    /// <summary>
    /// Indexed replace under the EquipUnequipTags guard.
    /// </summary>
    public static void SetEquipUnequipTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.EquipUnequipTags))
            return;

        handle.GetComponent<AnimationStateComponent>().SetEquipUnequipTags(index, in value);
    }

    /// <summary>
    /// Unguarded membership test.
    /// </summary>
    public static bool ContainsEquipUnequipTags(scoped in EntityHandle handle, in NativeString256 value)
        => handle.GetComponent<AnimationStateComponent>().ContainsEquipUnequipTags(in value);

    /// <summary>
    /// Guarded add with no duplicate check.
    /// </summary>
    public static void AddEquipUnequipTags(scoped in EntityHandle handle, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.EquipUnequipTags))
            return;

        handle.GetComponent<AnimationStateComponent>().AddEquipUnequipTags(in value);
    }

    /// <summary>
    /// Guarded insert.
    /// </summary>
    public static void InsertEquipUnequipTags(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.EquipUnequipTags))
            return;

        handle.GetComponent<AnimationStateComponent>().InsertEquipUnequipTags(index, in value);
    }

    /// <summary>
    /// A skipped call returns default(NativeString256). Check EquipUnequipTagsCount to see whether
    /// anything was removed.
    /// </summary>
    public static NativeString256 RemoveAtEquipUnequipTags(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.EquipUnequipTags))
            return default;

        return handle.GetComponent<AnimationStateComponent>().RemoveAtEquipUnequipTags(index);
    }

    /// <summary>
    /// Guarded clear of EquipUnequipTags only.
    /// </summary>
    public static void ClearEquipUnequipTags(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<NativeString256>>(AnimationStateComponent.Fields.EquipUnequipTags))
            return;

        handle.GetComponent<AnimationStateComponent>().ClearEquipUnequipTags();
    }

    // ---- CastingRequestSamples (NativeList<SequencedSample>) ----

    public static NativeList<SequencedSample>.ReadOnly GetCastingRequestSamples(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetCastingRequestSamples();

    /// <summary>
    /// CastingRequestSamples holds SequencedSample elements like AnimActionSamples, and is separate
    /// from the CastingRequest bool. Adding a sample does not set that flag.
    /// </summary>
    public static void SetCastingRequestSamples(scoped in EntityHandle handle, in NativeList<SequencedSample> value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.CastingRequestSamples))
            return;

        // Forwards the whole replacement list to the component after the CastingRequestSamples
        // guard.
        handle.GetComponent<AnimationStateComponent>().SetCastingRequestSamples(in value);
    }

    public static SequencedSample GetCastingRequestSamples(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AnimationStateComponent>().GetCastingRequestSamples(index);

    /// <summary>
    /// Indexed replace under the CastingRequestSamples guard.
    /// </summary>
    public static void SetCastingRequestSamples(scoped in EntityHandle handle, int index, in SequencedSample value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.CastingRequestSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().SetCastingRequestSamples(index, in value);
    }

    /// <summary>
    /// Unguarded membership test. Element equality is decided by the component method.
    /// </summary>
    public static bool ContainsCastingRequestSamples(scoped in EntityHandle handle, in SequencedSample value)
        => handle.GetComponent<AnimationStateComponent>().ContainsCastingRequestSamples(in value);

    /// <summary>
    /// Guarded add. This class does not check order or duplicates, and a SequencedSample is
    /// forwarded exactly as given.
    /// </summary>
    public static void AddCastingRequestSamples(scoped in EntityHandle handle, in SequencedSample value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.CastingRequestSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().AddCastingRequestSamples(in value);
    }

    /// <summary>
    /// Guarded insert at the given index.
    /// </summary>
    public static void InsertCastingRequestSamples(scoped in EntityHandle handle, int index, in SequencedSample value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.CastingRequestSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().InsertCastingRequestSamples(index, in value);
    }

    /// <summary>
    /// Returns default(SequencedSample) when skipped. CastingRequestSamplesCount tells that apart
    /// from a real removal.
    /// </summary>
    public static SequencedSample RemoveAtCastingRequestSamples(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.CastingRequestSamples))
            return default;

        return handle.GetComponent<AnimationStateComponent>().RemoveAtCastingRequestSamples(index);
    }

    /// <summary>
    /// Guarded clear of CastingRequestSamples only.
    /// </summary>
    public static void ClearCastingRequestSamples(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.CastingRequestSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().ClearCastingRequestSamples();
    }

    // ---- MeleeMontageSamples (NativeList<SequencedSample>) ----

    public static NativeList<SequencedSample>.ReadOnly GetMeleeMontageSamples(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GetMeleeMontageSamples();

    /// <summary>
    /// MeleeMontageSamples is separate from MontageName, MontagePosition and the melee scalars.
    /// None of them is updated when this list changes.
    /// </summary>
    public static void SetMeleeMontageSamples(scoped in EntityHandle handle, in NativeList<SequencedSample> value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.MeleeMontageSamples))
            return;

        // Forwards the whole replacement list after the MeleeMontageSamples guard.
        handle.GetComponent<AnimationStateComponent>().SetMeleeMontageSamples(in value);
    }

    public static SequencedSample GetMeleeMontageSamples(scoped in EntityHandle handle, int index)
        => handle.GetComponent<AnimationStateComponent>().GetMeleeMontageSamples(index);

    /// <summary>
    /// Indexed replace under the MeleeMontageSamples guard.
    /// </summary>
    public static void SetMeleeMontageSamples(scoped in EntityHandle handle, int index, in SequencedSample value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.MeleeMontageSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().SetMeleeMontageSamples(index, in value);
    }

    /// <summary>
    /// Unguarded membership test.
    /// </summary>
    public static bool ContainsMeleeMontageSamples(scoped in EntityHandle handle, in SequencedSample value)
        => handle.GetComponent<AnimationStateComponent>().ContainsMeleeMontageSamples(in value);

    /// <summary>
    /// Guarded add with no ordering or duplicate check in this class.
    /// </summary>
    public static void AddMeleeMontageSamples(scoped in EntityHandle handle, in SequencedSample value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.MeleeMontageSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().AddMeleeMontageSamples(in value);
    }

    /// <summary>
    /// Guarded insert.
    /// </summary>
    public static void InsertMeleeMontageSamples(scoped in EntityHandle handle, int index, in SequencedSample value)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.MeleeMontageSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().InsertMeleeMontageSamples(index, in value);
    }

    /// <summary>
    /// A skipped removal returns default(SequencedSample) and leaves MeleeMontageSamplesCount as it
    /// was.
    /// </summary>
    public static SequencedSample RemoveAtMeleeMontageSamples(scoped in EntityHandle handle, int index)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.MeleeMontageSamples))
            return default;

        return handle.GetComponent<AnimationStateComponent>().RemoveAtMeleeMontageSamples(index);
    }

    /// <summary>
    /// Guarded clear of MeleeMontageSamples only.
    /// </summary>
    public static void ClearMeleeMontageSamples(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<AnimationStateComponent, NativeList<SequencedSample>>(AnimationStateComponent.Fields.MeleeMontageSamples))
            return;

        handle.GetComponent<AnimationStateComponent>().ClearMeleeMontageSamples();
    }

    /// <summary>
    /// The count helpers read the component's count properties with no Mirrors check. For example,
    /// reading AnimActionSamplesCount before and after a call to AddAnimActionSamples shows whether
    /// the guarded add actually reached the list.
    /// </summary>
    public static int AnimActionSamplesCount(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().AnimActionSamplesCount;
    /// <summary>
    /// Unguarded count of GameplayTags, useful for confirming that a guarded add, insert, remove or
    /// clear took effect.
    /// </summary>
    public static int GameplayTagsCount(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().GameplayTagsCount;
    /// <summary>
    /// Unguarded count of AnimTags.
    /// </summary>
    public static int AnimTagsCount(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().AnimTagsCount;
    /// <summary>
    /// Unguarded count of LastAnimTags. It is independent of AnimTagsCount.
    /// </summary>
    public static int LastAnimTagsCount(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().LastAnimTagsCount;
    /// <summary>
    /// Unguarded count of AttackingTags.
    /// </summary>
    public static int AttackingTagsCount(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().AttackingTagsCount;
    /// <summary>
    /// Unguarded count of BlockingTags.
    /// </summary>
    public static int BlockingTagsCount(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().BlockingTagsCount;
    /// <summary>
    /// Unguarded count of EquipUnequipTags.
    /// </summary>
    public static int EquipUnequipTagsCount(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().EquipUnequipTagsCount;
    /// <summary>
    /// Unguarded count of CastingRequestSamples. It is not affected by the CastingRequest bool.
    /// </summary>
    public static int CastingRequestSamplesCount(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().CastingRequestSamplesCount;
    /// <summary>
    /// Unguarded count of MeleeMontageSamples.
    /// </summary>
    public static int MeleeMontageSamplesCount(scoped in EntityHandle handle)
        => handle.GetComponent<AnimationStateComponent>().MeleeMontageSamplesCount;

    /// <summary>
    /// The set is built once, from AnimationStateComponent alone, by the static initializer of this
    /// get-only property. Every read returns that same instance, and nothing in this class replaces
    /// it.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Of<AnimationStateComponent>();
}
#pragma warning restore CS1591

/*
 * Static helpers read and write the fields of an entity's AI state component through an
 * EntityHandle, one field at a time. Each field has a Get that fetches the component and returns
 * that field, and a Set that writes only that field by its field identifier with the default
 * WriteKind. Every field except the reported outcome also has a TryGet that says whether the
 * component is present. No state is kept here, since all data lives on the entity, so callers
 * should check Has or use TryGet when the component may be missing.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// The attribute hides these helpers from editor completion lists, but they stay public and
/// callable.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class AiStateAccessors
{
    /// <summary>
    /// This set names only the AI state component, for use wherever a component set describes what
    /// an entity must carry.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Of<AiStateComponent>();

    public static bool Has(in EntityHandle handle) => handle.HasComponent<AiStateComponent>();

    public static ushort GetReportedSeq(in EntityHandle handle) => handle.GetComponent<AiStateComponent>().ReportedSeq;
    /// <summary>
    /// The write targets a single field through AiStateComponent.Fields rather than replacing the
    /// whole component, so the other fields keep their stored values.
    /// </summary>
    public static void SetReportedSeq(in EntityHandle handle, ushort value) =>
        handle.Write<AiStateComponent, ushort>(AiStateComponent.Fields.ReportedSeq, value, default(WriteKind));
    public static bool TryGetReportedSeq(in EntityHandle handle, out ushort value)
    {
        // Each TryGet works the same way. If the component is found, the field is read from it and
        // true is returned. Otherwise the out value is the type's default and false is returned.
        AiStateComponent comp = default;
        if (handle.TryGetComponent<AiStateComponent>(out comp))
        {
            value = comp.ReportedSeq;
            return true;
        }
        value = default;
        return false;
    }

    public static AiIntentOutcome GetReportedOutcome(in EntityHandle handle) => handle.GetComponent<AiStateComponent>().ReportedOutcome;
    public static void SetReportedOutcome(in EntityHandle handle, AiIntentOutcome value) =>
        handle.Write<AiStateComponent, AiIntentOutcome>(AiStateComponent.Fields.ReportedOutcome, value, default(WriteKind));

    public static uint GetPackageFormId(in EntityHandle handle) => handle.GetComponent<AiStateComponent>().PackageFormId;
    public static void SetPackageFormId(in EntityHandle handle, uint value) =>
        handle.Write<AiStateComponent, uint>(AiStateComponent.Fields.PackageFormId, value, default(WriteKind));
    public static bool TryGetPackageFormId(in EntityHandle handle, out uint value)
    {
        AiStateComponent comp = default;
        if (handle.TryGetComponent<AiStateComponent>(out comp))
        {
            value = comp.PackageFormId;
            return true;
        }
        value = default;
        return false;
    }

    public static AiPackageType GetPackageType(in EntityHandle handle) => handle.GetComponent<AiStateComponent>().PackageType;
    public static void SetPackageType(in EntityHandle handle, AiPackageType value) =>
        handle.Write<AiStateComponent, AiPackageType>(AiStateComponent.Fields.PackageType, value, default(WriteKind));
    public static bool TryGetPackageType(in EntityHandle handle, out AiPackageType value)
    {
        AiStateComponent comp = default;
        if (handle.TryGetComponent<AiStateComponent>(out comp))
        {
            value = comp.PackageType;
            return true;
        }
        value = default;
        return false;
    }

    public static AiProcedure GetProcedure(in EntityHandle handle) => handle.GetComponent<AiStateComponent>().Procedure;
    public static void SetProcedure(in EntityHandle handle, AiProcedure value) =>
        handle.Write<AiStateComponent, AiProcedure>(AiStateComponent.Fields.Procedure, value, default(WriteKind));
    public static bool TryGetProcedure(in EntityHandle handle, out AiProcedure value)
    {
        AiStateComponent comp = default;
        if (handle.TryGetComponent<AiStateComponent>(out comp))
        {
            value = comp.Procedure;
            return true;
        }
        value = default;
        return false;
    }

    public static int GetProcedureIndex(in EntityHandle handle) => handle.GetComponent<AiStateComponent>().ProcedureIndex;
    public static void SetProcedureIndex(in EntityHandle handle, int value) =>
        handle.Write<AiStateComponent, int>(AiStateComponent.Fields.ProcedureIndex, value, default(WriteKind));
    /// <summary>
    /// For an entity without the component this gives a value of 0 and false. Only the return
    /// value, not the number, tells a missing component apart from a stored index of 0.
    /// </summary>
    public static bool TryGetProcedureIndex(in EntityHandle handle, out int value)
    {
        AiStateComponent comp = default;
        if (handle.TryGetComponent<AiStateComponent>(out comp))
        {
            value = comp.ProcedureIndex;
            return true;
        }
        value = default;
        return false;
    }

    public static bool GetOverridden(in EntityHandle handle) => handle.GetComponent<AiStateComponent>().Overridden;
    public static void SetOverridden(in EntityHandle handle, bool value) =>
        handle.Write<AiStateComponent, bool>(AiStateComponent.Fields.Overridden, value, default(WriteKind));
    /// <summary>
    /// In the same way, a missing component gives false as both the out value and the result, so
    /// only the result tells it apart from a stored false.
    /// </summary>
    public static bool TryGetOverridden(in EntityHandle handle, out bool value)
    {
        AiStateComponent comp = default;
        if (handle.TryGetComponent<AiStateComponent>(out comp))
        {
            value = comp.Overridden;
            return true;
        }
        value = default;
        return false;
    }
}

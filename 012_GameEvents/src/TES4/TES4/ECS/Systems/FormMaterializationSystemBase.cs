using System;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;
using OblivionMpCSharpMod.Logging;
using BraviLor.Api.Multiplayer.ECS.Components;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Base for systems that materialize core TES4 form entities.
/// Subclass provides component-specific query and native function table.
/// </summary>
/// <typeparam name="TFormComponent">The unmanaged ECS component struct for this form type.</typeparam>
internal abstract class FormMaterializationSystemBase<TFormComponent>
    (OblivionMpEventBus eventBus, ILogger logger)
    : NativeScopedQuerySystem<MetadataComponent, LocalDynamicFormComponent, TFormComponent>(logger)
    where TFormComponent : unmanaged, IComponent
{
    /// <summary>
    /// The managed binding struct for this form type.
    /// </summary>
    public struct ManagedBinding
    {
        public unsafe delegate* unmanaged[Cdecl]<RawEntity, uint, void> SetFormId;
    }

    /// <summary>
    /// Called by the native bridge to get the managed delegate table for this system's form type.
    /// Each subclass returns an instance with its form-specific function pointers.
    /// </summary>
    public unsafe ManagedBinding GetManagedBinding() => new()
    {
        SetFormId = SetFormIdEntry
    };

    /// <summary>
    /// Subclass-provided [UnmanagedCallersOnly] trampoline for SetFormId.
    /// </summary>
    protected abstract unsafe delegate* unmanaged[Cdecl]<RawEntity, uint, void> SetFormIdEntry { get; }

    /// <summary>
    /// Static callback shared across all form types for SetFormId.
    /// </summary>
    protected static void SetFormIdFromNative(RawEntity entity, uint formId)
    {
        try
        {
            SetFormId(DI.Instance.World.GetEntityByRawEntity(entity), formId);
        }
        catch (Exception ex)
        {
            Logging.Logging.LogException(ex, "Setting materialized form ID {FormId:X8} on entity {Entity} failed", formId, entity);
        }
    }

    /// <summary>
    /// Sets the materialized form ID on the dynamic form marker after server confirmation.
    /// </summary>
    internal static void SetFormId(Entity entity, uint formId)
    {
        entity.Set(new LocalDynamicFormComponent(formId));
    }

    protected override void OnUpdateGroup()
    {
        if (!eventBus.IsGameplayLevel)
            return;
        base.OnUpdateGroup();
    }
}

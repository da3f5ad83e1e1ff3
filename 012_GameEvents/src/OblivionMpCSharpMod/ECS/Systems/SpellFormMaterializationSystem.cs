/*
 * Supplies, for spells, the native entry the base form materialization hands the game: a static
 * cdecl function through which native code reports the form id it made for an entity.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Friflo.Engine.ECS;
using Microsoft.Extensions.Logging;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Materializes <see cref="SpellFormComponent"/> dynamic forms.
/// </summary>
internal sealed class SpellFormMaterializationSystem(OblivionMpEventBus eventBus, ILogger logger)
    : FormMaterializationSystemBase<SpellFormComponent>(eventBus, logger)
{
    protected override unsafe delegate* unmanaged[Cdecl]<RawEntity, uint, void> SetFormIdEntry => &SetFormIdFromNativeEntry;

    /// <summary>
    /// UnmanagedCallersOnly lets native code call this directly, and such a method must be static.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = [typeof(CallConvCdecl)])]
    private static void SetFormIdFromNativeEntry(RawEntity entity, uint formId) =>
        SetFormIdFromNative(entity, formId);
}

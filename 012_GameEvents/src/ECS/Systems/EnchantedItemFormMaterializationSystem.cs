/*
 * Specializes the form materialization base for EnchantedItemFormComponent. It gives the base a
 * Cdecl function pointer to a static unmanaged-callable method, which forwards each native entity
 * and form ID to the base's SetFormIdFromNative.
 */
using Friflo.Engine.ECS;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.Interop;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BraviLor.Native.LowLevel;

namespace OblivionMpCSharpMod.ECS.Systems;

internal sealed class EnchantedItemFormMaterializationSystem(
    OblivionMpEventBus eventBus,
    ILogger logger
) : FormMaterializationSystemBase<EnchantedItemFormComponent>(eventBus, logger)
{
    /// <summary>
    /// This points to a static method, so it needs no instance and no delegate kept alive to stay
    /// callable from native code.
    /// </summary>
    protected override unsafe delegate* unmanaged[Cdecl]<RawEntity, uint, void> SetFormIdEntry => &SetFormIdFromNativeEntry;

    /// <summary>
    /// UnmanagedCallersOnly requires the method to be static with blittable parameters. It allows
    /// its address to be taken as an unmanaged pointer, and it cannot be called directly from
    /// managed code.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = [typeof(CallConvCdecl)])]
    private static unsafe void SetFormIdFromNativeEntry(RawEntity entity, uint formId)
    {
        FormMaterializationSystemBase<EnchantedItemFormComponent>.SetFormIdFromNative(entity, formId);
    }
}

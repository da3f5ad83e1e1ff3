/*
 * Specializes the generic form materialization system for alchemy forms by handing the base class
 * a native-callable Cdecl function pointer that forwards an entity and form ID to the shared
 * static handler.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Registry;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMpCSharpMod.ECS.Systems
{
    /// <summary>
    /// Materializes <see cref="AlchemyFormComponent"/> dynamic forms.
    /// </summary>
    internal sealed class AlchemyFormMaterializationSystem : FormMaterializationSystemBase<AlchemyFormComponent>
    {
        public AlchemyFormMaterializationSystem(OblivionMpEventBus eventBus, ILogger logger)
            : base(eventBus, logger)
        {
        }

        /// <summary>
        /// The pointer type must match the target's parameters and calling convention, which is why
        /// the target carries the Cdecl attribute below.
        /// </summary>
        protected override unsafe delegate* unmanaged[Cdecl]<RawEntity, uint, void> SetFormIdEntry => &SetFormIdFromNativeEntry;

        /// <summary>
        /// UnmanagedCallersOnly lets native code call this through the pointer, but managed code
        /// cannot call it directly.
        /// </summary>
        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvCdecl)])]
        private static void SetFormIdFromNativeEntry(RawEntity entity, uint formId) =>
            SetFormIdFromNative(entity, formId);
    }
}

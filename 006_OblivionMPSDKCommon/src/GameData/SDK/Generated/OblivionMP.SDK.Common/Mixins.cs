/*
 * Exposes the fields of NpcTemplateComponent on an entity handle as static get, set and try-get
 * calls, plus list operations on its Items list. Reads go through GetComponent or TryGetComponent
 * and return a field of the result. Scalar writes go through handle.Write with a key from
 * NpcTemplateComponent.Fields. The list methods that change Items first ask handle.Mirrors about
 * the Items field and only then call the component's own list method. NpcTemplateMixinItems holds
 * a handle and forwards each of its calls to these static methods, so the two paths behave the
 * same.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins
{
    /// <summary>
    /// EditorBrowsable(Never) hides the class from IntelliSense completion, though it stays public
    /// and callable; NpcTemplateMixinItems below forwards to it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class NpcTemplateMixinAccessors
    {
        /// <summary>
        /// The Get methods call GetComponent with no presence check of their own, so Has or a
        /// TryGet variant is the way to probe an entity first.
        /// </summary>
        public static bool Has(in EntityHandle handle)
            => handle.HasComponent<NpcTemplateComponent>();

        public static FormId GetId(in EntityHandle handle) => handle.GetComponent<NpcTemplateComponent>().Id;

        public static void SetId(
            in EntityHandle handle,
            global::BraviLor.Relay.Common.Oblivion.FormId value
        )
        {
            // The write goes through handle.Write keyed by Fields.Id, so the handle is told which
            // field changed; assigning Id on the value returned by GetComponent would not pass
            // through this call.
            handle.Write<
                NpcTemplateComponent,
                global::BraviLor.Relay.Common.Oblivion.FormId
            >(NpcTemplateComponent.Fields.Id, value);
        }

        /// <summary>
        /// Same read as GetId, but a missing component yields false instead of going through
        /// GetComponent.
        /// </summary>
        public static bool TryGetId(in EntityHandle handle, out global::BraviLor.Relay.Common.Oblivion.FormId value)
        {
            if (handle.TryGetComponent<NpcTemplateComponent>(out var component))
            {
                value = component.Id;
                return true;
            }

            // The out parameter must be assigned on every path, so the missing case hands back
            // default(FormId) next to the false result.
            value = default;
            return false;
        }

        public static int GetLevel(in EntityHandle handle) => handle.GetComponent<NpcTemplateComponent>().Level;

        public static void SetLevel(
            in EntityHandle handle,
            int value
        )
        {
            handle.Write<
                NpcTemplateComponent,
                int
            >(NpcTemplateComponent.Fields.Level, value);
        }

        /// <summary>
        /// A false result leaves value at 0, which is also a possible Level, so callers must test
        /// the return value rather than the number.
        /// </summary>
        public static bool TryGetLevel(in EntityHandle handle, out int value)
        {
            if (handle.TryGetComponent<NpcTemplateComponent>(out var component))
            {
                value = component.Level;
                return true;
            }

            value = default;
            return false;
        }

        public static bool GetPcLevelOffset(in EntityHandle handle) => handle.GetComponent<NpcTemplateComponent>().PcLevelOffset;

        public static void SetPcLevelOffset(
            in EntityHandle handle,
            bool value
        )
        {
            handle.Write<
                NpcTemplateComponent,
                bool
            >(NpcTemplateComponent.Fields.PcLevelOffset, value);
        }

        public static bool TryGetPcLevelOffset(in EntityHandle handle, out bool value)
        {
            if (handle.TryGetComponent<NpcTemplateComponent>(out var component))
            {
                value = component.PcLevelOffset;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// CalcMin and CalcMax are ushort, so each holds 0 to 65535.
        /// </summary>
        public static ushort GetCalcMin(in EntityHandle handle) => handle.GetComponent<NpcTemplateComponent>().CalcMin;

        public static void SetCalcMin(
            in EntityHandle handle,
            ushort value
        )
        {
            // CalcMin and CalcMax are written by separate calls, and nothing in these accessors
            // checks one against the other.
            handle.Write<
                NpcTemplateComponent,
                ushort
            >(NpcTemplateComponent.Fields.CalcMin, value);
        }

        public static bool TryGetCalcMin(in EntityHandle handle, out ushort value)
        {
            if (handle.TryGetComponent<NpcTemplateComponent>(out var component))
            {
                value = component.CalcMin;
                return true;
            }

            value = default;
            return false;
        }

        public static ushort GetCalcMax(in EntityHandle handle) => handle.GetComponent<NpcTemplateComponent>().CalcMax;

        public static void SetCalcMax(
            in EntityHandle handle,
            ushort value
        )
        {
            handle.Write<
                NpcTemplateComponent,
                ushort
            >(NpcTemplateComponent.Fields.CalcMax, value);
        }

        public static bool TryGetCalcMax(in EntityHandle handle, out ushort value)
        {
            if (handle.TryGetComponent<NpcTemplateComponent>(out var component))
            {
                value = component.CalcMax;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Returns the ReadOnly view from the component, so the list can't be changed through it;
        /// changes go through the Mirrors-guarded methods below.
        /// </summary>
        public static NativeList<BaseContainerItem>.ReadOnly GetItems(scoped in EntityHandle handle)
        {
            var component = handle.GetComponent<NpcTemplateComponent>();
            return component.GetItems();
        }

        public static void SetItems(scoped in EntityHandle handle, in NativeList<BaseContainerItem> value)
        {
            // If Mirrors reports false for the Items field, the method returns at once: no
            // exception is raised and the list is left as it was.
            if (!handle.Mirrors<NpcTemplateComponent, NativeList<BaseContainerItem>>(NpcTemplateComponent.Fields.Items))
                return;
            handle.GetComponent<NpcTemplateComponent>().SetItems(value);
        }

        /// <summary>
        /// Reads of Items, including this indexed one, ContainsItems and ItemsCount, skip the
        /// Mirrors check; only the calls that change the list consult it.
        /// </summary>
        public static BaseContainerItem GetItems(scoped in EntityHandle handle, int index)
        {
            var component = handle.GetComponent<NpcTemplateComponent>();
            return component.GetItems(index);
        }

        public static void SetItems(scoped in EntityHandle handle, int index, in BaseContainerItem value)
        {
            // The same Mirrors guard as the whole-list setter, applied before replacing one
            // element at index.
            if (!handle.Mirrors<NpcTemplateComponent, NativeList<BaseContainerItem>>(NpcTemplateComponent.Fields.Items))
                return;
            handle.GetComponent<NpcTemplateComponent>().SetItems(index, value);
        }

        public static bool ContainsItems(
            scoped in EntityHandle handle,
            in BaseContainerItem value)
        {
            var component = handle.GetComponent<NpcTemplateComponent>();
            return component.ContainsItems(value);
        }

        public static void AddItems(scoped in EntityHandle handle, in BaseContainerItem value)
        {
            if (!handle.Mirrors<NpcTemplateComponent, NativeList<BaseContainerItem>>(NpcTemplateComponent.Fields.Items))
                return;
            handle.GetComponent<NpcTemplateComponent>().AddItems(value);
        }

        /// <summary>
        /// Guarded like AddItems; when Mirrors refuses, the value is not inserted and the caller
        /// gets no signal.
        /// </summary>
        public static void InsertItems(scoped in EntityHandle handle, int index, in BaseContainerItem value)
        {
            if (!handle.Mirrors<NpcTemplateComponent, NativeList<BaseContainerItem>>(NpcTemplateComponent.Fields.Items))
                return;
            handle.GetComponent<NpcTemplateComponent>().InsertItems(index, value);
        }

        public static BaseContainerItem RemoveAtItems(scoped in EntityHandle handle, int index)
        {
            // When Mirrors refuses, the method returns default(BaseContainerItem), so the return
            // value alone can't tell a refused removal from removing an item equal to default.
            if (!handle.Mirrors<NpcTemplateComponent, NativeList<BaseContainerItem>>(NpcTemplateComponent.Fields.Items))
                return default!;
            return handle.GetComponent<NpcTemplateComponent>().RemoveAtItems(index);
        }

        public static void ClearItems(scoped in EntityHandle handle)
        {
            if (!handle.Mirrors<NpcTemplateComponent, NativeList<BaseContainerItem>>(NpcTemplateComponent.Fields.Items))
                return;
            handle.GetComponent<NpcTemplateComponent>().ClearItems();
        }

        /// <summary>
        /// The count comes from a fresh GetComponent call, so it reflects the list at the moment of
        /// the call.
        /// </summary>
        public static int ItemsCount(scoped in EntityHandle handle)
        {
            var component = handle.GetComponent<NpcTemplateComponent>();
            return component.ItemsCount;
        }

        /// <summary>
        /// Built once by the static initializer; it names NpcTemplateComponent as the one component
        /// these accessors use.
        /// </summary>
        public static ComponentSet Components { get; } = ComponentSet.Of
        <
            NpcTemplateComponent
        >();
    }

    /// <summary>
    /// Binds a single handle and forwards each call to NpcTemplateMixinAccessors. As a readonly ref
    /// struct it can't be boxed or kept on the heap, so it lives only within the stack frame that
    /// created it.
    /// </summary>
    public readonly ref struct NpcTemplateMixinItems
    {
        readonly EntityHandle _handle;

        public NpcTemplateMixinItems(in EntityHandle handle)
        {
            _handle = handle;
        }

        public NativeList<BaseContainerItem>.ReadOnly Get()
        {
            return NpcTemplateMixinAccessors.GetItems(_handle);
        }

        public void Set(in NativeList<BaseContainerItem> value)
        {
            NpcTemplateMixinAccessors.SetItems(_handle, value);
        }

        public BaseContainerItem Get(int index)
        {
            return NpcTemplateMixinAccessors.GetItems(_handle, index);
        }

        public void Set(int index, in BaseContainerItem value)
        {
            NpcTemplateMixinAccessors.SetItems(_handle, index, value);
        }

        public bool Contains(
            in BaseContainerItem value)
        {
            return NpcTemplateMixinAccessors.ContainsItems(_handle, value);
        }

        public void Add(in BaseContainerItem value)
        {
            NpcTemplateMixinAccessors.AddItems(_handle, value);
        }

        public void Insert(int index, in BaseContainerItem value)
        {
            NpcTemplateMixinAccessors.InsertItems(_handle, index, value);
        }

        public BaseContainerItem RemoveAt(int index)
        {
            return NpcTemplateMixinAccessors.RemoveAtItems(_handle, index);
        }

        public void Clear()
        {
            NpcTemplateMixinAccessors.ClearItems(_handle);
        }

        /// <summary>
        /// Reads through to ItemsCount on each access rather than caching a count.
        /// </summary>
        public int Count => NpcTemplateMixinAccessors.ItemsCount(_handle);
    }
}

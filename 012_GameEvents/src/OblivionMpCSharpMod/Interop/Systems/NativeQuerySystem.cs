/*
 * Bridges from a Friflo query system to a game function table: four arities (two to five
 * components) and one scoped three-component variant that brackets the pass. Each class holds one
 * binding struct, which is empty by default, so the system does nothing until BindNative stores a
 * complete table. After that, OnUpdateGroup lets the base group update run, which calls OnUpdate,
 * which walks the query and makes one unmanaged call per entity. Derived sync systems, like the
 * weather and world-state ones, add their own gate in OnUpdateGroup and call down, so both gates
 * must pass.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;

namespace OblivionMpCSharpMod.Interop.Systems;

// A native query system hands the game, each update, every entity of its query with pointers to its components. The
// game reads the networked components and applies them to the object the entity is mapped to, and writes what its
// object holds into the local components, in place. Until the game binds the system's table it does not run.

internal abstract unsafe class NativeQuerySystem<T1, T2> : QuerySystem<T1, T2>, INativeBindable<NativeQuerySystem<T1, T2>.NativeBinding>
    where T1 : struct, IComponent where T2 : struct, IComponent
{
    /// <summary>
    /// Zero-initialized until BindNative runs, so Target is 0, IsValid is false and no update
    /// reaches the game.
    /// </summary>
    private NativeBinding _binding;

    protected NativeQuerySystem(ILogger logger) => Logger = logger;

    protected ILogger Logger { get; }

    /// <summary>
    /// Re-checked on every group update, so the system starts running on the first tick after a
    /// valid binding is stored.
    /// </summary>
    public bool IsBound => _binding.IsValid;

    /// <summary>
    /// Sequential layout makes field order part of the contract: Target, then Update; reordering or
    /// inserting a field misaligns every table filled for this type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding : INativeBinding
    {
        /// <summary>
        /// Opaque handle handed back to the game as the first argument of every call; zero counts
        /// as unbound.
        /// </summary>
        public nint Target;

        /// <summary>(target, entity id, the entity's components in the query's order).</summary>
        public delegate* unmanaged<nint, int, void*, void*, void> Update;

        /// <summary>
        /// Both parts are required; BindNative rejects a table that has a target but a null Update,
        /// or the reverse.
        /// </summary>
        public readonly bool IsValid => Target != 0 && Update != null;
    }

    public void BindNative(NativeBinding binding)
    {
        // A rejected table throws before the assignment, so any binding stored earlier stays in
        // use.
        if (!binding.IsValid)
            throw new InvalidOperationException($"{GetType().Name}.NativeBinding is incomplete.");
        // Any later valid call replaces the table; nothing in the class resets it to empty.
        _binding = binding;
    }

    protected override void OnUpdateGroup()
    {
        // Skipping the base call skips OnUpdate and the whole query walk, not just the native
        // call.
        if (IsBound)
            base.OnUpdateGroup();
    }

    /// <summary>
    /// Each ref from ForEachEntity becomes a raw pointer into the store's component storage, so
    /// what the game writes through c1 and c2 lands in that entity's components with no copy back;
    /// for the weather system, an entity with id 42 yields Update(Target, 42, pointer to its
    /// MetadataComponent, pointer to its WeatherComponent).
    /// </summary>
    protected override void OnUpdate() =>
        Query.ForEachEntity((ref T1 c1, ref T2 c2, Entity entity) =>
            _binding.Update(_binding.Target, entity.Id, Unsafe.AsPointer(ref c1), Unsafe.AsPointer(ref c2)));
}

/// <summary>
/// Same contract for three components; the Update signature gains one void* per component, in the
/// order of the type parameters.
/// </summary>
internal abstract unsafe class NativeQuerySystem<T1, T2, T3> : QuerySystem<T1, T2, T3>, INativeBindable<NativeQuerySystem<T1, T2, T3>.NativeBinding>
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent
{
    private NativeBinding _binding;

    protected NativeQuerySystem(ILogger logger) => Logger = logger;

    protected ILogger Logger { get; }

    public bool IsBound => _binding.IsValid;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding : INativeBinding
    {
        public nint Target;

        /// <summary>(target, entity id, the entity's components in the query's order).</summary>
        public delegate* unmanaged<nint, int, void*, void*, void*, void> Update;

        public readonly bool IsValid => Target != 0 && Update != null;
    }

    public void BindNative(NativeBinding binding)
    {
        if (!binding.IsValid)
            throw new InvalidOperationException($"{GetType().Name}.NativeBinding is incomplete.");
        _binding = binding;
    }

    protected override void OnUpdateGroup()
    {
        if (IsBound)
            base.OnUpdateGroup();
    }

    protected override void OnUpdate() =>
        Query.ForEachEntity((ref T1 c1, ref T2 c2, ref T3 c3, Entity entity) =>
            _binding.Update(_binding.Target, entity.Id, Unsafe.AsPointer(ref c1), Unsafe.AsPointer(ref c2), Unsafe.AsPointer(ref c3)));
}

/// <summary>
/// Four-component form; pointer order follows T1 through T4.
/// </summary>
internal abstract unsafe class NativeQuerySystem<T1, T2, T3, T4> : QuerySystem<T1, T2, T3, T4>, INativeBindable<NativeQuerySystem<T1, T2, T3, T4>.NativeBinding>
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent where T4 : struct, IComponent
{
    private NativeBinding _binding;

    protected NativeQuerySystem(ILogger logger) => Logger = logger;

    protected ILogger Logger { get; }

    public bool IsBound => _binding.IsValid;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding : INativeBinding
    {
        public nint Target;

        /// <summary>(target, entity id, the entity's components in the query's order).</summary>
        public delegate* unmanaged<nint, int, void*, void*, void*, void*, void> Update;

        public readonly bool IsValid => Target != 0 && Update != null;
    }

    public void BindNative(NativeBinding binding)
    {
        if (!binding.IsValid)
            throw new InvalidOperationException($"{GetType().Name}.NativeBinding is incomplete.");
        _binding = binding;
    }

    protected override void OnUpdateGroup()
    {
        if (IsBound)
            base.OnUpdateGroup();
    }

    /// <summary>
    /// One unmanaged call per entity with four pointers; an empty query makes no call.
    /// </summary>
    protected override void OnUpdate() =>
        Query.ForEachEntity((ref T1 c1, ref T2 c2, ref T3 c3, ref T4 c4, Entity entity) =>
            _binding.Update(_binding.Target, entity.Id, Unsafe.AsPointer(ref c1), Unsafe.AsPointer(ref c2), Unsafe.AsPointer(ref c3), Unsafe.AsPointer(ref c4)));
}

/// <summary>
/// Five-component form, the largest arity here.
/// </summary>
internal abstract unsafe class NativeQuerySystem<T1, T2, T3, T4, T5> : QuerySystem<T1, T2, T3, T4, T5>, INativeBindable<NativeQuerySystem<T1, T2, T3, T4, T5>.NativeBinding>
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent where T4 : struct, IComponent where T5 : struct, IComponent
{
    private NativeBinding _binding;

    protected NativeQuerySystem(ILogger logger) => Logger = logger;

    protected ILogger Logger { get; }

    public bool IsBound => _binding.IsValid;

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding : INativeBinding
    {
        public nint Target;

        /// <summary>(target, entity id, the entity's components in the query's order).</summary>
        public delegate* unmanaged<nint, int, void*, void*, void*, void*, void*, void> Update;

        public readonly bool IsValid => Target != 0 && Update != null;
    }

    public void BindNative(NativeBinding binding)
    {
        if (!binding.IsValid)
            throw new InvalidOperationException($"{GetType().Name}.NativeBinding is incomplete.");
        _binding = binding;
    }

    protected override void OnUpdateGroup()
    {
        if (IsBound)
            base.OnUpdateGroup();
    }

    /// <summary>
    /// Pointers follow the lambda's ref order, T1 to T5.
    /// </summary>
    protected override void OnUpdate() =>
        Query.ForEachEntity((ref T1 c1, ref T2 c2, ref T3 c3, ref T4 c4, ref T5 c5, Entity entity) =>
            _binding.Update(_binding.Target, entity.Id, Unsafe.AsPointer(ref c1), Unsafe.AsPointer(ref c2), Unsafe.AsPointer(ref c3), Unsafe.AsPointer(ref c4), Unsafe.AsPointer(ref c5)));
}

/// <summary>
/// A native query system whose update is one scope on the game's side: the game is told when the pass begins and ends,
/// around the entities, so it can batch the work the pass asks of it.
/// </summary>
internal abstract unsafe class NativeScopedQuerySystem<T1, T2, T3> : QuerySystem<T1, T2, T3>, INativeBindable<NativeScopedQuerySystem<T1, T2, T3>.NativeBinding>
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent
{
    private NativeBinding _binding;

    protected NativeScopedQuerySystem(ILogger logger) => Logger = logger;

    protected ILogger Logger { get; }

    public bool IsBound => _binding.IsValid;

    /// <summary>
    /// Unlike the plain forms, this table holds four members in the fixed order Target, BeginScope,
    /// Update, EndScope, and all four must be set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeBinding : INativeBinding
    {
        public nint Target;
        public delegate* unmanaged<nint, void> BeginScope;

        /// <summary>(target, entity id, the entity's components in the query's order).</summary>
        public delegate* unmanaged<nint, int, void*, void*, void*, void> Update;
        public delegate* unmanaged<nint, void> EndScope;

        /// <summary>
        /// A null among the three function pointers makes the whole table invalid, so a table that
        /// supplies only Update cannot bind this kind of system.
        /// </summary>
        public readonly bool IsValid => Target != 0 && BeginScope != null && Update != null && EndScope != null;
    }

    public void BindNative(NativeBinding binding)
    {
        if (!binding.IsValid)
            throw new InvalidOperationException($"{GetType().Name}.NativeBinding is incomplete.");
        _binding = binding;
    }

    protected override void OnUpdateGroup()
    {
        if (IsBound)
            base.OnUpdateGroup();
    }

    protected override void OnUpdate()
    {
        // BeginScope sits outside the try, so if it throws, EndScope is not called for that pass.
        _binding.BeginScope(_binding.Target);
        // With an empty query the game still gets a BeginScope and an EndScope, with no Update
        // between them.
        try
        {
            Query.ForEachEntity((ref T1 c1, ref T2 c2, ref T3 c3, Entity entity) =>
                _binding.Update(_binding.Target, entity.Id, Unsafe.AsPointer(ref c1), Unsafe.AsPointer(ref c2), Unsafe.AsPointer(ref c3)));
        }
        finally
        {
            // The finally makes EndScope follow BeginScope even when an Update call or the query
            // walk throws, so every scope opened on the game's side is closed.
            _binding.EndScope(_binding.Target);
        }
    }
}

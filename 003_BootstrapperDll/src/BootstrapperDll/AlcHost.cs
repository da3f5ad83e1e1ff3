using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;

namespace AlcBootstrap
{
    // Entry points called by the native hot-reload host. Every entry point is
    // [UnmanagedCallersOnly] so it can be resolved through hostfxr's
    // load_assembly_and_get_function_pointer with UNMANAGEDCALLERSONLY_METHOD.
    public static class AlcHost
    {
        // Sentinel used in place of delegateTypeName to request a direct UCO
        // function pointer (i.e. the method's own unmanaged entry point).
        private static readonly IntPtr UnmanagedCallersOnlyMarker = new IntPtr(-1);

        // Every load context handed out, kept alive for the lifetime of the runtime.
        private static readonly List<AssemblyLoadContext> Contexts = new();

        // Delegates whose native entry points are handed out via
        // Marshal.GetFunctionPointerForDelegate. Kept on purpose: the native
        // thunks point at these delegate objects, so collecting one while the
        // process is alive would leave a dangling pointer.
        private static readonly List<Delegate> RootedDelegates = new();

        private static readonly object Sync = new();

        [UnmanagedCallersOnly]
        public static nint CreateLoadContext()
        {
            try
            {
                var alc = new PluginLoadContext("HotReload_" + Guid.NewGuid().ToString("N"));

                lock (Sync)
                {
                    Contexts.Add(alc);
                }

                return GCHandle.ToIntPtr(GCHandle.Alloc(alc));
            }
            catch (Exception ex)
            {
                LogError(nameof(CreateLoadContext), ex);
                return IntPtr.Zero;
            }
        }

        // `alcHandle` is a GCHandle to the PluginLoadContext; the string arguments are
        // read-only UTF-16 inputs. On success writes the method's function pointer into
        // `outFunctionPtr` and returns 0; on failure returns -1.
        [UnmanagedCallersOnly]
        public static int GetFunctionPointer(
            nint alcHandle,
            nint assemblyPathPtr,
            nint typeNamePtr,
            nint methodNamePtr,
            nint delegateTypeNamePtr,
            nint outFunctionPtr)
        {
            try
            {
                var alc = (GCHandle.FromIntPtr(alcHandle).Target as PluginLoadContext)
                    ?? throw new InvalidOperationException("Invalid PluginLoadContext handle.");

                var path = Marshal.PtrToStringUni(assemblyPathPtr) ?? throw new ArgumentNullException(nameof(assemblyPathPtr));
                var typeName = Marshal.PtrToStringUni(typeNamePtr) ?? throw new ArgumentNullException(nameof(typeNamePtr));
                var methodName = Marshal.PtrToStringUni(methodNamePtr) ?? throw new ArgumentNullException(nameof(methodNamePtr));

                alc.EnsureResolver(path);
                alc.LoadFromAssemblyPath(path);

                Type type = ResolveType(alc, typeName);

                MethodInfo method = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public)
                    ?? throw new MissingMethodException(type.FullName, methodName);

                nint functionPtr;

                if (delegateTypeNamePtr == IntPtr.Zero)
                {
                    ComponentEntryPoint entry = method.CreateDelegate<ComponentEntryPoint>();
                    Root(entry);
                    functionPtr = Marshal.GetFunctionPointerForDelegate(entry);
                }
                else if (delegateTypeNamePtr == UnmanagedCallersOnlyMarker)
                {
                    // Caller wants the method's own [UnmanagedCallersOnly] native entry point.
                    functionPtr = method.MethodHandle.GetFunctionPointer();
                }
                else
                {
                    // Caller wants a delegate type of its choosing.
                    var delegateTypeName = Marshal.PtrToStringUni(delegateTypeNamePtr) ?? throw new ArgumentNullException(nameof(delegateTypeNamePtr));
                    Type delegateType = ResolveType(alc, delegateTypeName);

                    Delegate work = method.CreateDelegate(delegateType);
                    Root(work);
                    functionPtr = Marshal.GetFunctionPointerForDelegate(work);
                }

                Marshal.WriteIntPtr(outFunctionPtr, functionPtr);
                return 0;
            }
            catch (Exception ex)
            {
                LogError(nameof(GetFunctionPointer), ex);
                return -1;
            }
        }

        private static Type ResolveType(AssemblyLoadContext alc, string assemblyQualifiedName)
        {
            return Type.GetType(
                assemblyQualifiedName,
                name => alc.LoadFromAssemblyName(name),
                null,
                throwOnError: true)!;
        }

        // Every delegate whose function pointer is handed to the native host is
        // rooted for the lifetime of the runtime.
        private static void Root(Delegate del)
        {
            lock (Sync)
            {
                RootedDelegates.Add(del);
            }
        }

        private static void LogError(string where, Exception ex)
        {
            // Failures are appended to a log file in the current directory
            // instead of crossing the UCO ABI as exceptions.
            try
            {
                File.AppendAllText(
                    Path.Combine(Environment.CurrentDirectory, "AlcBootstrap.log"),
                    $"[{DateTime.Now:O}] AlcHost.{where} failed: {ex}\n");
            }
            catch
            {
                // Logging must never mask the original failure or throw across
                // the unmanaged boundary.
            }
        }

        private sealed class PluginLoadContext : AssemblyLoadContext
        {
            private AssemblyDependencyResolver? _resolver;

            public PluginLoadContext(string name) : base(name, isCollectible: false)
            {
            }

            public void EnsureResolver(string mainAssemblyPath)
            {
                _resolver ??= new AssemblyDependencyResolver(mainAssemblyPath);
            }

            protected override Assembly? Load(AssemblyName assemblyName)
            {
                var path = _resolver?.ResolveAssemblyToPath(assemblyName);
                return path is null ? null : LoadFromAssemblyPath(path);
            }
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int ComponentEntryPoint(nint args, int sizeBytes);
    }
}

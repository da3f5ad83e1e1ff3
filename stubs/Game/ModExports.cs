// Stand-in for the game's side of the client mod's start: AlcBootstrap makes a load context and hands out a function
// pointer per EntryPoint export (each `int X(nint args, int sizeBytes)`); the game calls them with its structs. Other
// functions of the mod's load context are had the same way (a delegate type of the mod, or an [UnmanagedCallersOnly]).
using System.Runtime.InteropServices;
using AlcBootstrap;

namespace Game;

internal sealed unsafe class ModExports
{
    private const string EntryType = "OblivionMpCSharpMod.EntryPoint, OblivionMpCSharpMod";
    private readonly nint _context;
    private readonly string _modPath;
    private readonly Dictionary<string, nint> _exports = new();

    public ModExports(string modPath)
    {
        _modPath = Path.GetFullPath(modPath);
        delegate* unmanaged<nint> create = &AlcHost.CreateLoadContext;
        _context = create();
        if (_context == 0)
            throw new InvalidOperationException("AlcBootstrap made no load context (see AlcBootstrap.log).");
    }

    /// <summary>The load context AlcBootstrap made for the mod (its handle is a GCHandle to it).</summary>
    public System.Runtime.Loader.AssemblyLoadContext LoadContext => (System.Runtime.Loader.AssemblyLoadContext)GCHandle.FromIntPtr(_context).Target!;

    /// <summary>Calls an export with a struct; returns its result.</summary>
    public int Call<T>(string export, ref T args, int? sizeBytes = null) where T : unmanaged
    {
        fixed (T* pointer = &args)
            return Call(export, (nint)pointer, sizeBytes ?? sizeof(T));
    }

    public int Call(string export, nint args = 0, int sizeBytes = 0) =>
        ((delegate* unmanaged[Stdcall]<nint, int, int>)Pointer(export))(args, sizeBytes);

    private nint Pointer(string export) =>
        _exports.TryGetValue(export, out var pointer) ? pointer : _exports[export] = Pointer(EntryType, export, null);

    /// <summary>For <see cref="Pointer(string, string, string?)"/>: the method's own [UnmanagedCallersOnly] entry point.</summary>
    public const string UnmanagedCallersOnly = "[UnmanagedCallersOnly]";

    /// <summary>A function pointer to a static method of a type in the mod's load context: through a delegate type of
    /// the mod (AlcHost's delegate mode), the method's own entry point (<see cref="UnmanagedCallersOnly"/>), or its entry
    /// point signature when no delegate type is given.</summary>
    public nint Pointer(string typeName, string methodName, string? delegateTypeName)
    {
        delegate* unmanaged<nint, nint, nint, nint, nint, nint, int> get = &AlcHost.GetFunctionPointer;
        nint path = Marshal.StringToHGlobalUni(_modPath), type = Marshal.StringToHGlobalUni(typeName), method = Marshal.StringToHGlobalUni(methodName);
        nint delegateType = delegateTypeName switch { null => 0, UnmanagedCallersOnly => -1, _ => Marshal.StringToHGlobalUni(delegateTypeName) };
        nint result = Marshal.AllocHGlobal(IntPtr.Size);
        try
        {
            if (get(_context, path, type, method, delegateType, result) != 0)
                throw new InvalidOperationException($"AlcBootstrap has no function pointer for {methodName} (see AlcBootstrap.log).");
            return Marshal.ReadIntPtr(result);
        }
        finally
        {
            Marshal.FreeHGlobal(path);
            Marshal.FreeHGlobal(type);
            Marshal.FreeHGlobal(method);
            if (delegateType > 0)
                Marshal.FreeHGlobal(delegateType);
            Marshal.FreeHGlobal(result);
        }
    }
}

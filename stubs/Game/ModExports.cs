// Stand-in for the game's side of the client mod's start: AlcBootstrap makes a load context and hands out a function
// pointer per EntryPoint export (each `int X(nint args, int sizeBytes)`); the game calls them with its structs.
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

    /// <summary>A function pointer to a static method of the mod through a delegate type of the mod (AlcHost's delegate
    /// mode), or through its entry point signature when no delegate type is given.</summary>
    public nint Pointer(string typeName, string methodName, string? delegateTypeName)
    {
        delegate* unmanaged<nint, nint, nint, nint, nint, nint, int> get = &AlcHost.GetFunctionPointer;
        nint path = Marshal.StringToHGlobalUni(_modPath), type = Marshal.StringToHGlobalUni(typeName), method = Marshal.StringToHGlobalUni(methodName);
        nint delegateType = delegateTypeName == null ? 0 : Marshal.StringToHGlobalUni(delegateTypeName);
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
            Marshal.FreeHGlobal(delegateType);
            Marshal.FreeHGlobal(result);
        }
    }
}

/*
 * Each test gets a fresh load context from CreateLoadContext, which must be nonzero, and passes it
 * to GetFunctionPointer along with the fixture assembly's path, a type name, a method name and a
 * delegate-type argument. GetFunctionPointer returns a status and writes a function pointer into
 * memory the caller allocated. The tests cover three delegate-type arguments: 0, -1, and a pointer
 * to a delegate's type name. Each returned pointer is called with the calling convention that its
 * argument implies.
 */
using System.Runtime.InteropServices;
using AlcBootstrap;

namespace AlcBootstrap.Tests;

// Calls AlcHost through its unmanaged entry points, as the game does.
public unsafe class AlcHostTests
{
    private static readonly string Fixture = Path.Combine(AppContext.BaseDirectory, "fixture", "AlcFixture.dll");

    /// <summary>
    /// Strings are passed as UTF-16 HGlobal copies. The pointer-sized result slot is read even when
    /// the status is nonzero, and all four allocations are freed in the finally block, even if the
    /// call throws.
    /// </summary>
    private static int GetPointer(nint alc, string type, string method, nint delegateType, out nint pointer)
    {
        delegate* unmanaged<nint, nint, nint, nint, nint, nint, int> get = &AlcHost.GetFunctionPointer;
        nint path = Marshal.StringToHGlobalUni(Fixture), typeName = Marshal.StringToHGlobalUni(type), methodName = Marshal.StringToHGlobalUni(method);
        nint result = Marshal.AllocHGlobal(IntPtr.Size);
        try
        {
            int status = get(alc, path, typeName, methodName, delegateType, result);
            pointer = Marshal.ReadIntPtr(result);
            return status;
        }
        finally
        {
            Marshal.FreeHGlobal(path); Marshal.FreeHGlobal(typeName); Marshal.FreeHGlobal(methodName); Marshal.FreeHGlobal(result);
        }
    }

    private static nint CreateContext()
    {
        delegate* unmanaged<nint> create = &AlcHost.CreateLoadContext;
        nint alc = create();
        Assert.NotEqual(0, alc);
        return alc;
    }

    [Fact]
    public void Each_mode_hands_out_a_pointer_that_runs_the_method()
    {
        nint alc = CreateContext();

        Assert.Equal(0, GetPointer(alc, "AlcFixture.Entry, AlcFixture", "Component", 0, out nint component));
        int argument = 40;
        // Passing 0 gives a stdcall pointer that takes an argument address and a size: argument 40
        // with size 4 must give 44.
        Assert.Equal(44, ((delegate* unmanaged[Stdcall]<nint, int, int>)component)((nint)(&argument), 4));

        Assert.Equal(0, GetPointer(alc, "AlcFixture.Entry, AlcFixture", "Unmanaged", -1, out nint unmanaged));
        // Passing -1 gives a plain unmanaged pointer: 7 must give 8.
        Assert.Equal(8, ((delegate* unmanaged<int, int>)unmanaged)(7));

        // The delegate type's name is freed before the returned pointer is called; 21 must give
        // 42.
        nint delegateName = Marshal.StringToHGlobalUni("AlcFixture.Twice, AlcFixture");
        Assert.Equal(0, GetPointer(alc, "AlcFixture.Entry, AlcFixture", "Double", delegateName, out nint twice));
        Marshal.FreeHGlobal(delegateName);
        Assert.Equal(42, ((delegate* unmanaged<int, int>)twice)(21));
    }

    [Fact]
    public void A_missing_method_fails_and_is_logged()
    {
        // The log is deleted first, so the assertion below can only match text written by this
        // call. File.Delete does nothing when the file is absent.
        string log = Path.Combine(Environment.CurrentDirectory, "AlcBootstrap.log");
        File.Delete(log);

        Assert.Equal(-1, GetPointer(CreateContext(), "AlcFixture.Entry, AlcFixture", "Missing", 0, out _));

        Assert.Contains("AlcHost.GetFunctionPointer failed", File.ReadAllText(log));
    }
}

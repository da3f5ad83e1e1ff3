/*
 * Native code calls this with a UTF-16 culture name, and BuiltinTexts.Culture is set from it. A
 * blank or whitespace name resets the culture to null.
 */
using OblivionMpCSharpMod.Logging;
using System.Globalization;
using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.Resources;

internal static class CultureInterop
{
	/// <summary>
	/// The cdecl delegate type matches SetCultureNative, so native callers can invoke it through a
	/// function pointer.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void SetCultureNativeDelegate(nint culturePtr);

	public static void SetCultureNative(nint culturePtr)
	{
		try
		{
			var cultureName = Marshal.PtrToStringUni(culturePtr);

			if (string.IsNullOrWhiteSpace(cultureName))
			{
				BuiltinTexts.Culture = null;
				Logging.Logging.LogInformation("Culture cleared (using default).");

				return;
			}

			BuiltinTexts.Culture = new CultureInfo(cultureName);

			Logging.Logging.LogInformation("Culture set to {Culture}", cultureName);
		}
		catch (Exception ex)
		{
			// An unknown culture name makes CultureInfo throw. The exception is logged here,
			// nothing propagates to the caller, and the previous culture stays in place.
			Logging.Logging.LogException(ex, "Failed to set culture");
		}
	}
}

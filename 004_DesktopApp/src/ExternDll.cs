/*
 * Keeps native library file names as compile-time constants, as DllImport attributes require.
 */
namespace DesktopApp
{
	public static class ExternDll
	{
		internal const string Kernel32 = "kernel32.dll";
		internal const string User32 = "user32.dll";
		internal const string Ntdll = "ntdll.dll";
		internal const string Gdi32 = "gdi32.dll";
		internal const string EdgeHtml = "edgehtml.dll";
		internal const string ShCore = "shcore.dll";
	}
}

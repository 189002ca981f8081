// Stand-in for the engine's reference-counted base CWDUnknown (0 unused, 4 reference count), and
// the Windows window handle type HWND__.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 8)]
internal struct CWDUnknown
{
	[FieldOffset(4)] public int nRefCount;
}

internal struct HWND__ { }

unsafe internal partial class Module1
{
	/// <summary>Releases one reference; the block is freed at zero.</summary>
	public static void acg(CWDUnknown* p)
	{
		if (--p->nRefCount <= 0)
			delete(p);
	}
}

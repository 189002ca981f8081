/*
 * Gives the bridge's native structs the sizes and field offsets of their 32-bit memory, so Module1
 * can allocate each one with @new(sizeof(...)) and reach its members by byte offset. Opaque
 * structs declare only a size and are read at fixed offsets. The explicit ones name their members,
 * leave offset 0 unnamed and keep the handle slot at 4, with texts after it.
 */
using System.Runtime.InteropServices;

// Native layouts of the bridge's own structs, as the WL virtual machine sees them (32-bit:
// pointers and GCHandles are kept as int). Each handle slot holds one GCHandle.

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct g { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct h { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct l { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct u { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ah { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct an { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct aw { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ay { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct az { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ba { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bc { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct br { public int handle; }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct dt { public int handle; }
/// <summary>CAssemblyInfo* slots, laid out as a CTableauDeBuffer.</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct v { }
/// <summary>CDotNetAssembly* slots, laid out as a CTableauDeBuffer.</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct aj { }

/// <summary>
/// Handle slot at 4 and texts at 12 and 16, which rh frees.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CDotNetAssembly { }
/// <summary>
/// Same size as CDotNetAssembly, since callers cast an IDotNetAssembly* straight to
/// CDotNetAssembly* and read its handle at 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct IDotNetAssembly { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDotNetConstructor { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDotNetExecution { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CDotNetField { }
/// <summary>
/// Handle slot at 8 and a reference count at 12, which abz sets to 1 when it wraps a .NET object.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDotNetInstance { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct IDotNetInstance { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CDotNetLoader { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CDotNetMethod { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CDotNetModule { }

/// <summary>
/// 32 bytes: 4, then at offset 4 the 28-byte array of CAssemblyInfo pointers that tv appends to.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct CDotNetFinder
{
	/// <summary>
	/// 24 bytes: name text at 0, file path at 4, then Major, Minor, Build and Revision as four ints
	/// from 8 to 20.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CAssemblyInfo { }
}

[StructLayout(LayoutKind.Explicit, Size = 20)]
internal struct CDotNetParameter
{
	[FieldOffset(4)] public az pgrHandle;
	/// <summary>
	/// Each CTString takes 4 bytes here, as the offsets 8, 12 and 16 show.
	/// </summary>
	[FieldOffset(8)] public CTString clName;
	[FieldOffset(12)] public CTString clNameType;
	[FieldOffset(16)] public CTString clFullNameType;
}

[StructLayout(LayoutKind.Explicit, Size = 20)]
internal struct CDotNetProperty
{
	[FieldOffset(4)] public ba pgrHandle;
	[FieldOffset(8)] public CTString clName;
	[FieldOffset(12)] public CTString clTypeName;
	[FieldOffset(16)] public CTString clTypeFullName;
}

[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct CDotNetType
{
	[FieldOffset(4)] public an pgrHandle;
	[FieldOffset(8)] public CTString clName;
	/// <summary>
	/// A plain int flag, so zc frees nothing for it, unlike the texts around it.
	/// </summary>
	[FieldOffset(12)] public int bNamespaceNameCalc;
	[FieldOffset(16)] public CTString clNamespaceName;
	[FieldOffset(20)] public bc grcTabMethods;
}

[StructLayout(LayoutKind.Explicit, Size = 12)]
internal struct CDotNetStream
{
	[FieldOffset(4)] public br pgrHandle;
	[FieldOffset(8)] public CTString clName;
}

/// <summary>
/// Program writes 1 at offset 4 and initialises the handle slot at 8 before GetControlHandle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CChampDotNet { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct IChampDotNet { }

/// <summary>4 IVMExterne*, 8 CXError*.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct STOperationDotNet { }
/// <summary>0 method name (ANSI), 4 argument count, 8 CSLevel* top of the arguments.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct STMethodeDotNet { }

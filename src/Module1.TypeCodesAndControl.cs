/*
 * Converts values between the native runtime and .NET. ToNetArray builds a .NET array from a
 * native array's dimension list, GetNetType maps numeric type codes to .NET types, and GetWLType
 * passes the object's runtime type to abw. A second group keeps a TextBox for a native field
 * object through a GCHandle whose integer value sits in the first four bytes of a dt slot.
 * InitHandle must run before SetTextBox, GetTextBox or GetTextBoxRef, and FreeHandle ends the
 * handle. GetControlHandle uses the slot at byte offset 8 of a CChampDotNet.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using WL;

internal partial class Module1
{
	public static unsafe partial int nGetDimensionCount(CWLCommunArray* p0);

	public static unsafe partial int* pnGetDimensions(CWLCommunArray* p0);

	public static unsafe Array ToNetArray(CWLCommunArray* pclWLArray, IVMExterne* piVM, CXError* pclError, Type pgcTypeElt)
	{
		int nIndex;
		Array result;
		int nDimensions = nGetDimensionCount(pclWLArray);
		// A zero dimension count gives null rather than an empty array.
		if (nDimensions == 0)
		{
			result = null;
		}
		else
		{
			// The lengths are copied into a managed array because Array.CreateInstance needs one.
			// For example, dimensions 3 and 4 give a 3-by-4 array, which abv then fills.
			int[] anLengths = new int[nDimensions];
			int* ptr = pnGetDimensions(pclWLArray);
			for (nIndex = 0; nIndex < nDimensions; nIndex++)
			{
				anLengths[nIndex] = ptr[nIndex];
			}
			// A null element type falls back to object, so the new array can hold any value.
			if (pgcTypeElt == null)
			{
				pgcTypeElt = typeof(object);
			}
			Array clArray = Array.CreateInstance(pgcTypeElt, anLengths);
			abv(clArray, pclWLArray, piVM, pclError, pgcTypeElt);
			result = clArray;
		}
		return result;
	}

	public static ushort GetWLType(object pNetObject)
	{
		// Calling GetType on a null argument throws NullReferenceException before abw is reached.
		return abw(pNetObject.GetType());
	}

	public static Type GetNetType(ushort eType)
	{
		Type type;
		switch (eType)
		{
		// Codes 10 and 12 both map to double. Codes 0, 13, 14 and 20, and any code above 27, fall
		// through to object.
		case 1:
			type = typeof(bool);
			break;
		case 2:
			type = typeof(byte);
			break;
		case 3:
			type = typeof(ushort);
			break;
		case 4:
			type = typeof(uint);
			break;
		case 5:
			type = typeof(ulong);
			break;
		case 6:
			type = typeof(sbyte);
			break;
		case 7:
			type = typeof(short);
			break;
		case 8:
			type = typeof(int);
			break;
		case 9:
			type = typeof(long);
			break;
		case 10:
			type = typeof(double);
			break;
		case 11:
			type = typeof(float);
			break;
		case 12:
			type = typeof(double);
			break;
		case 15:
			type = typeof(IntPtr);
			break;
		case 16:
		case 18:
		case 19:
		case 21:
		case 22:
		case 23:
			type = typeof(string);
			break;
		case 17:
			type = typeof(char);
			break;
		case 24:
		case 25:
		case 26:
			type = typeof(DateTime);
			break;
		case 27:
			type = typeof(TimeSpan);
			break;
		default:
			type = typeof(object);
			break;
		}
		return type;
	}

	public static DateTime ToDateTime(object pNetObject)
	{
		return (DateTime)pNetObject;
	}

	public static Array ToArray(object pNetObject)
	{
		return pNetObject as Array;
	}

	public static unsafe HWND__* GetControlHandle(CChampDotNet* i)
	{
		// The TextBox is created only when the handle has no target, so later calls reuse the same
		// control. Reading Handle creates its window if it does not exist yet.
		if (GetTextBox((dt*)((byte*)i + 8)) == null)
		{
			SetTextBox((dt*)((byte*)i + 8), new TextBox());
		}
		IntPtr handle = GetTextBoxRef((dt*)((byte*)i + 8)).Handle;
		return (HWND__*)handle.ToInt32();
	}

	public static unsafe void ReleaseChamp(IChampDotNet* i)
	{
		acg((CWDUnknown*)i);
	}

	[SpecialName]
	public static unsafe dt* InitHandle(dt* i)
	{
		// This allocates a normal handle with no target, which SetTextBox fills later. While the
		// handle holds the TextBox, the collector keeps the control alive even though only native
		// memory refers to it.
		GCHandle gCHandle = GCHandle.Alloc(null);
		*(int*)i = ((IntPtr)gCHandle).ToInt32();
		return i;
	}

	public static unsafe void FreeHandle(dt* i)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)i);
		// After Free the slot is set to 0. Converting zero back to a GCHandle throws, so any later
		// Get or Set call fails.
		gCHandle.Free();
		*(int*)i = 0;
	}

	public static unsafe dt* SetTextBox(dt* i, TextBox t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)i);
		gCHandle.Target = t;
		return i;
	}

	public static unsafe TextBox GetTextBox(dt* i)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)i);
		return (TextBox)gCHandle.Target;
	}

	public static unsafe TextBox GetTextBoxRef(dt* i)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)i);
		return (TextBox)gCHandle.Target;
	}
}

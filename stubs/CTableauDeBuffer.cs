// Stand-in for the engine's growable array of 4-byte slots, CTableauDeBuffer: 0 count,
// 4 capacity, 24 pointer to the buffer (from the heap stand-in).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 28)]
internal struct CTableauDeBuffer
{
	[FieldOffset(0)] public int nCount;
	[FieldOffset(4)] public int nCapacity;
	[FieldOffset(24)] public int pBuffer;
}

unsafe internal partial class Module1
{
	public static int aeo(CTableauDeBuffer* t)
	{
		return t->nCount;
	}

	/// <summary>Appends the 4 bytes at pElement, growing the buffer when it is full.</summary>
	public static void aeq(CTableauDeBuffer* t, void* pElement)
	{
		if (t->nCount == t->nCapacity)
		{
			int nCapacity = t->nCapacity == 0 ? 8 : t->nCapacity * 2;
			int* pBuffer = (int*)@new(nCapacity * 4);
			for (int i = 0; i < t->nCount; i++)
				pBuffer[i] = ((int*)t->pBuffer)[i];
			delete((void*)t->pBuffer);
			t->pBuffer = (int)pBuffer;
			t->nCapacity = nCapacity;
		}
		((int*)t->pBuffer)[t->nCount++] = *(int*)pElement;
	}

	/// <summary>Empties the array; the buffer is kept.</summary>
	public static void aen(CTableauDeBuffer* t)
	{
		t->nCount = 0;
	}

	/// <summary>Frees the buffer.</summary>
	public static void afb(CTableauDeBuffer* t)
	{
		delete((void*)t->pBuffer);
		t->pBuffer = 0;
		t->nCount = 0;
		t->nCapacity = 0;
	}

	/// <summary>Replaces the content with n elements read from pElements.</summary>
	public static void afv(CTableauDeBuffer* t, void* pElements, int n)
	{
		aen(t);
		for (int i = 0; i < n; i++)
			aeq(t, (int*)pElements + i);
	}
}

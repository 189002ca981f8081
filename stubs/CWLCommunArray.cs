// Stand-in for the engine's WL array, CWLCommunArray: 0 dimension count, 4 int[] lengths,
// 8 CSLevel[] elements with dimension 0 fastest.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CWLCommunArray
{
	public int nDimensions;
	public int pnLengths;
	public int pElements;
}

unsafe internal partial class Module1
{
	public static unsafe partial int nGetDimensionCount(CWLCommunArray* p0)
	{
		return p0->nDimensions;
	}

	public static unsafe partial int* pnGetDimensions(CWLCommunArray* p0)
	{
		return (int*)p0->pnLengths;
	}

	/// <summary>
	/// The element at the 1-based positions anPositions, one per dimension.
	/// </summary>
	public static CSLevel* pclGetElement(CWLCommunArray* p0, int* anPositions)
	{
		int nIndex = 0;
		for (int nDim = p0->nDimensions - 1; nDim >= 0; nDim--)
			nIndex = nIndex * ((int*)p0->pnLengths)[nDim] + anPositions[nDim] - 1;
		return (CSLevel*)p0->pElements + nIndex;
	}
}

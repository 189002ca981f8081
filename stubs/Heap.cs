// Stand-in for the C/C++ runtime that the original linked in: the heap (operator new and delete)
// and exit. Every block comes zeroed from an arena mapped below 2 GB, so a pointer to it fits
// the 32-bit int fields of the native layouts.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
	[DllImport("libc", SetLastError = true)]
	private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

	private const int PROT_READ_WRITE = 3, MAP_PRIVATE_ANONYMOUS_32BIT = 0x02 | 0x20 | 0x40;
	private const int gnArenaChunk = 1 << 20;
	private static readonly object gHeapLock = new object();
	private static readonly Dictionary<int, Stack<long>> gFreeBlocks = new Dictionary<int, Stack<long>>();
	private static long gnArenaNext, gnArenaEnd, gnArenaHint = 0x10000000;

	/// <summary>
	/// operator new: a zeroed block of n bytes below 2 GB. The block's size class is kept in the
	/// 8 bytes before it, so delete can put it back for reuse.
	/// </summary>
	public static void* @new(int n)
	{
		int nSize = (Math.Max(n, 1) + 15) & ~7;
		long pBlock;
		lock (gHeapLock)
		{
			if (gFreeBlocks.TryGetValue(nSize, out Stack<long> free) && free.Count > 0)
			{
				pBlock = free.Pop();
			}
			else
			{
				if (gnArenaNext + nSize > gnArenaEnd)
				{
					int nChunk = Math.Max(gnArenaChunk, nSize);
					long p = (long)mmap((IntPtr)gnArenaHint, (UIntPtr)(uint)nChunk, PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS_32BIT, -1, IntPtr.Zero);
					if (p == -1 || p == 0 || p + nChunk > int.MaxValue)
						throw new OutOfMemoryException("no memory below 2 GB");
					gnArenaNext = p;
					gnArenaEnd = p + nChunk;
					gnArenaHint = gnArenaEnd;
				}
				pBlock = gnArenaNext;
				gnArenaNext += nSize;
			}
		}
		*(int*)pBlock = nSize;
		byte* pData = (byte*)pBlock + 8;
		for (int i = 0; i < nSize - 8; i++)
			pData[i] = 0;
		return pData;
	}

	/// <summary>
	/// operator delete: returns the block for reuse; null is a no-op.
	/// </summary>
	public static void delete(void* p)
	{
		if (p == null)
			return;
		long pBlock = (long)p - 8;
		int nSize = *(int*)pBlock;
		lock (gHeapLock)
		{
			if (!gFreeBlocks.TryGetValue(nSize, out Stack<long> free))
				gFreeBlocks[nSize] = free = new Stack<long>();
			free.Push(pBlock);
		}
	}

	/// <summary>
	/// C runtime exit: ends the process with that code.
	/// </summary>
	public static void exit(int nCode)
	{
		Environment.Exit(nCode);
	}
}

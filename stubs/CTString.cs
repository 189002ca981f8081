// Stand-in for the engine's string type CTString: a pointer to a NUL-terminated ANSI block taken
// from the heap stand-in, 0 when the string is empty.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CTString { public int pszText; }

unsafe internal partial class Module1
{
	private static sbyte* gpszEmpty;

	/// <summary>The text, or an empty text when the string is empty; never null.</summary>
	public static sbyte* adw(CTString* s)
	{
		if (s->pszText != 0)
			return (sbyte*)s->pszText;
		if (gpszEmpty == null)
			gpszEmpty = (sbyte*)@new(1);
		return gpszEmpty;
	}

	/// <summary>The raw pointer: null when the string is empty.</summary>
	public static sbyte* aed(CTString* s)
	{
		return (sbyte*)s->pszText;
	}

	/// <summary>Nonzero when the string is empty.</summary>
	public static int adz(CTString* s)
	{
		return s->pszText == 0 ? 1 : 0;
	}

	/// <summary>Copies the text in, freeing the old block; null empties the string.</summary>
	public static void cci(CTString* s, sbyte* pszText)
	{
		sbyte* pszCopy = null;
		if (pszText != null)
		{
			int nLength = 0;
			while (pszText[nLength] != 0)
				nLength++;
			pszCopy = (sbyte*)@new(nLength + 1);
			for (int i = 0; i < nLength; i++)
				pszCopy[i] = pszText[i];
		}
		CTString_Destruct(s);
		s->pszText = (int)pszCopy;
	}

	public static void agd(CTString* s, sbyte* pszText)
	{
		cci(s, pszText);
	}

	public static void adu(CTString* s, sbyte* pszText)
	{
		cci(s, pszText);
	}

	/// <summary>Index of the first character c, or -1.</summary>
	public static int age(CTString* s, int c)
	{
		sbyte* pszText = (sbyte*)s->pszText;
		for (int i = 0; pszText != null && pszText[i] != 0; i++)
		{
			if (pszText[i] == c)
				return i;
		}
		return -1;
	}

	/// <summary>Frees the block and empties the string.</summary>
	public static void CTString_Destruct(CTString* s)
	{
		delete((void*)s->pszText);
		s->pszText = 0;
	}
}

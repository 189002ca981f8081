// Stand-ins for the engine's date-time (CDateTimeBase, CDateTime), decimal (IDecimal) and error
// (CXError) types.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CDateTimeBase
{
	public ushort nYear, nMonth, nDay, nHour, nMinute, nSecond, nMillisecond;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CDateTime { public CDateTimeBase stBase; }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct IDecimal { public decimal dValue; }

[StructLayout(LayoutKind.Explicit, Size = 8)]
internal struct CXError
{
	[FieldOffset(0)] public int nCode;
	[FieldOffset(4)] public CTString clMessage;
}

unsafe internal partial class Module1
{
	/// <summary>Resets every part to 0.</summary>
	public static void atm(CDateTimeBase* d) { *d = default(CDateTimeBase); }
	public static void atl(CDateTimeBase* d, int n) { d->nYear = (ushort)n; }
	public static void atk(CDateTimeBase* d, int n) { d->nMonth = (ushort)n; }
	public static void atj(CDateTimeBase* d, int n) { d->nDay = (ushort)n; }
	public static void ati(CDateTimeBase* d, int n) { d->nHour = (ushort)n; }
	public static void ath(CDateTimeBase* d, int n) { d->nMinute = (ushort)n; }
	public static void atg(CDateTimeBase* d, int n) { d->nSecond = (ushort)n; }
	public static void atf(CDateTimeBase* d, int n) { d->nMillisecond = (ushort)n; }
	public static int atn(CDateTimeBase* d) { return d->nYear; }
	public static int ato(CDateTimeBase* d) { return d->nMonth; }
	public static int atp(CDateTimeBase* d) { return d->nDay; }
	public static int atq(CDateTimeBase* d) { return d->nHour; }
	public static int atr(CDateTimeBase* d) { return d->nMinute; }
	public static int ats(CDateTimeBase* d) { return d->nSecond; }
	public static int att(CDateTimeBase* d) { return d->nMillisecond; }

	/// <summary>A new engine decimal holding stDecimal.</summary>
	public static IDecimal* abl(decimal stDecimal, IVMExterne* piVM)
	{
		IDecimal* pDecimal = (IDecimal*)@new(sizeof(IDecimal));
		pDecimal->dValue = stDecimal;
		return pDecimal;
	}
}

// Stand-in for the engine's value type CAny (a 16-byte payload and a type code) and its stack
// level CSLevel, with the engine's setters, conversions, operations and comparisons on them.
// Payload by type: booleans, integers, 17 and 27 a long; 10, 11, 12 a double; 13 an IDecimal*;
// 14 a decimal; texts a CTString; 24, 25, 26 a CDateTime. Type 0 holds no value.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct CAny
{
	[FieldOffset(0)] internal long nValue;
	[FieldOffset(0)] internal double dValue;
	[FieldOffset(0)] internal decimal mValue;
	[FieldOffset(0)] internal int pValue;
	[FieldOffset(16)] internal ushort nType;
}

[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct CSLevel
{
	[FieldOffset(0)] public CAny stValeur;
	[FieldOffset(16)] public ushort stTypeValeur;
	[FieldOffset(20)] public int clData;
}

unsafe internal partial class Module1
{
	/// <summary>Engine error codes returned by the operations.</summary>
	public const int ERREUR_CONVERSION = 1, ERREUR_DIVISION_PAR_ZERO = 2, ERREUR_OPERATION = 3;

	private static bool bEstTexte(ushort nType)
	{
		return nType == 16 || nType == 18 || nType == 19 || (nType >= 21 && nType <= 23);
	}

	private static bool bEstDate(ushort nType)
	{
		return nType >= 24 && nType <= 26;
	}

	private static bool bEstNombre(ushort nType)
	{
		return (nType >= 1 && nType <= 15) || nType == 17 || nType == 27;
	}

	/// <summary>Frees what the payload owns and leaves no value.</summary>
	private static void AnyVide(CAny* p)
	{
		if (bEstTexte(p->nType))
			CTString_Destruct((CTString*)p);
		*p = default(CAny);
	}

	/// <summary>The value as a number; false for a text that is no number, a date or no value.</summary>
	private static bool bGetNombre(CAny* p, out decimal mNombre, out double dNombre)
	{
		mNombre = 0;
		dNombre = 0;
		switch (p->nType)
		{
		case 0:
			return true;
		case 10:
		case 11:
		case 12:
			dNombre = p->dValue;
			mNombre = Math.Abs(dNombre) < 7.9e27 ? (decimal)dNombre : 0;
			return true;
		case 13:
			mNombre = ((IDecimal*)p->pValue)->dValue;
			break;
		case 14:
			mNombre = p->mValue;
			break;
		default:
			if (bEstTexte(p->nType))
			{
				string sTexte = sGetTexte(p).Trim();
				if (sTexte.Length == 0)
					return true;
				if (!double.TryParse(sTexte, NumberStyles.Float, CultureInfo.InvariantCulture, out dNombre))
					return false;
				decimal.TryParse(sTexte, NumberStyles.Float, CultureInfo.InvariantCulture, out mNombre);
				return true;
			}
			if (!bEstNombre(p->nType))
				return false;
			mNombre = p->nValue;
			break;
		}
		dNombre = (double)mNombre;
		return true;
	}

	/// <summary>The text form: invariant numbers, booleans "1"/"0", dates without separators.</summary>
	private static string sGetTexte(CAny* p)
	{
		CDateTimeBase* d = (CDateTimeBase*)p;
		switch (p->nType)
		{
		case 0:
			return "";
		case 1:
			return p->nValue != 0 ? "1" : "0";
		case 10:
		case 11:
		case 12:
			return p->dValue.ToString("R", CultureInfo.InvariantCulture);
		case 13:
			return ((IDecimal*)p->pValue)->dValue.ToString(CultureInfo.InvariantCulture);
		case 14:
			return p->mValue.ToString(CultureInfo.InvariantCulture);
		case 17:
			return ((char)p->nValue).ToString();
		case 24:
			return string.Format("{0:0000}{1:00}{2:00}", d->nYear, d->nMonth, d->nDay);
		case 25:
			return string.Format("{0:00}{1:00}{2:00}{3:000}", d->nHour, d->nMinute, d->nSecond, d->nMillisecond);
		case 26:
			return string.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}{6:000}", d->nYear, d->nMonth, d->nDay, d->nHour, d->nMinute, d->nSecond, d->nMillisecond);
		}
		if (bEstTexte(p->nType))
			return abs(adw((CTString*)p));
		return p->nValue.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>Reads "yyyyMMdd" and/or "HHmm", "HHmmss", "HHmmssfff" into a date-time.</summary>
	private static bool bLitDate(string sTexte, ushort nType, CDateTimeBase* d)
	{
		int nDebutHeure = nType == 25 ? 0 : 8;
		int nLongueurHeure = sTexte.Length - nDebutHeure;
		if (nLongueurHeure < 0 || (nType == 24 && nLongueurHeure != 0) || (nType != 24 && nLongueurHeure != 4 && nLongueurHeure != 6 && nLongueurHeure != 9))
			return false;
		foreach (char c in sTexte)
		{
			if (c < '0' || c > '9')
				return false;
		}
		*d = default(CDateTimeBase);
		if (nDebutHeure == 8)
		{
			d->nYear = ushort.Parse(sTexte.Substring(0, 4));
			d->nMonth = ushort.Parse(sTexte.Substring(4, 2));
			d->nDay = ushort.Parse(sTexte.Substring(6, 2));
		}
		if (nLongueurHeure > 0)
		{
			d->nHour = ushort.Parse(sTexte.Substring(nDebutHeure, 2));
			d->nMinute = ushort.Parse(sTexte.Substring(nDebutHeure + 2, 2));
		}
		if (nLongueurHeure > 4)
			d->nSecond = ushort.Parse(sTexte.Substring(nDebutHeure + 4, 2));
		if (nLongueurHeure > 6)
			d->nMillisecond = ushort.Parse(sTexte.Substring(nDebutHeure + 6, 3));
		return true;
	}

	/// <summary>Converts the value in place to nType; returns 0 or an error code.</summary>
	public static int asd(CAny* p, ushort nType)
	{
		if (p->nType == nType)
			return 0;
		CAny stNouveau = default(CAny);
		stNouveau.nType = nType;
		if (bEstTexte(nType))
		{
			abr((CTString*)&stNouveau, sGetTexte(p));
		}
		else if (bEstDate(nType))
		{
			CDateTimeBase* d = (CDateTimeBase*)&stNouveau;
			if (bEstDate(p->nType))
			{
				*d = *(CDateTimeBase*)p;
				if (nType == 24)
					d->nHour = d->nMinute = d->nSecond = d->nMillisecond = 0;
				if (nType == 25)
					d->nYear = d->nMonth = d->nDay = 0;
			}
			else if (p->nType != 0 && !(bEstTexte(p->nType) && bLitDate(sGetTexte(p), nType, d)))
			{
				return ERREUR_CONVERSION;
			}
		}
		else if (nType != 0)
		{
			if (!bGetNombre(p, out decimal mNombre, out double dNombre))
				return ERREUR_CONVERSION;
			switch (nType)
			{
			case 1:
				stNouveau.nValue = dNombre != 0 ? 1 : 0;
				break;
			case 10:
			case 11:
			case 12:
				stNouveau.dValue = dNombre;
				break;
			case 13:
				stNouveau.pValue = (int)abl(mNombre, null);
				break;
			case 14:
				stNouveau.mValue = mNombre;
				break;
			default:
				stNouveau.nValue = (long)Math.Truncate(dNombre);
				break;
			}
		}
		AnyVide(p);
		*p = stNouveau;
		return 0;
	}

	/// <summary>Raises the engine error nCode as an Exception naming the code and both operands.</summary>
	public static void asi(int nCode, int nOperande1, int nOperande2)
	{
		string[] asMessages = { "", "conversion impossible", "division par zéro", "opération impossible sur ce type" };
		throw new Exception(string.Format("Erreur WL {0} ({1}) : types {2} et {3}", nCode, nCode < asMessages.Length ? asMessages[nCode] : "", nOperande1, nOperande2));
	}

	public static ushort asj(CAny* p)
	{
		return p->nType;
	}

	public static void aso(CAny* p, sbyte* pszTexte)
	{
		AnyVide(p);
		cci((CTString*)p, pszTexte);
		p->nType = (ushort)WL.EWType.typFichiers.typ16Chaine;
	}

	public static void asn(CAny* p, double dReel)
	{
		AnyVide(p);
		p->dValue = dReel;
		p->nType = (ushort)WL.EWType.typFichiers.typReel;
	}

	public static void asm(CAny* p, int bBooleen)
	{
		AnyVide(p);
		p->nValue = bBooleen != 0 ? 1 : 0;
		p->nType = (ushort)WL.EWType.typFichiers.typBooleen;
	}

	public static void asl(CAny* p, int nEntier)
	{
		AnyVide(p);
		p->nValue = nEntier;
		p->nType = (ushort)WL.EWType.typFichiers.typEntier;
	}

	/// <summary>Copies pSource into p; a text gets its own block.</summary>
	public static void ask(CAny* p, CAny* pSource)
	{
		if (p == pSource)
			return;
		AnyVide(p);
		*p = *pSource;
		if (bEstTexte(p->nType))
		{
			p->pValue = 0;
			cci((CTString*)p, aed((CTString*)pSource));
		}
	}

	/// <summary>
	/// Computes a binary operation on numbers and writes it into pResultat, converted to
	/// pResultat's own type. A text or date result type lacks the operation.
	/// </summary>
	private static int nCalcule(CAny* p1, CAny* p2, CAny* pResultat, char cOperation)
	{
		ushort nType = pResultat->nType;
		if (bEstTexte(nType) || bEstDate(nType))
			return ERREUR_OPERATION;
		if (!bGetNombre(p1, out decimal m1, out double d1) || !bGetNombre(p2, out decimal m2, out double d2))
			return ERREUR_CONVERSION;
		if ((cOperation == '/' || cOperation == '%') && d2 == 0)
			return ERREUR_DIVISION_PAR_ZERO;
		CAny stResultat = default(CAny);
		if (nType == 13 || nType == 14)
		{
			stResultat.nType = 14;
			stResultat.mValue = cOperation == '+' ? m1 + m2 : cOperation == '-' ? m1 - m2 : cOperation == '*' ? m1 * m2 : cOperation == '/' ? m1 / m2 : m1 % m2;
		}
		else
		{
			stResultat.nType = 10;
			stResultat.dValue = cOperation == '+' ? d1 + d2 : cOperation == '-' ? d1 - d2 : cOperation == '*' ? d1 * d2 : cOperation == '/' ? d1 / d2 : d1 % d2;
		}
		asd(&stResultat, nType);
		AnyVide(pResultat);
		*pResultat = stResultat;
		return 0;
	}

	/// <summary>Addition; a text result type concatenates the two text forms.</summary>
	public static int nAjoute(CAny* p1, CAny* p2, CAny* pResultat)
	{
		if (!bEstTexte(pResultat->nType))
			return nCalcule(p1, p2, pResultat, '+');
		abr((CTString*)pResultat, sGetTexte(p1) + sGetTexte(p2));
		return 0;
	}

	public static int nSoustrait(CAny* p1, CAny* p2, CAny* pResultat)
	{
		return nCalcule(p1, p2, pResultat, '-');
	}

	public static int nMultiplie(CAny* p1, CAny* p2, CAny* pResultat)
	{
		return nCalcule(p1, p2, pResultat, '*');
	}

	public static int nDivise(CAny* p1, CAny* p2, CAny* pResultat)
	{
		return nCalcule(p1, p2, pResultat, '/');
	}

	public static int nModulo(CAny* p1, CAny* p2, CAny* pResultat)
	{
		return nCalcule(p1, p2, pResultat, '%');
	}

	public static int nNegatif(CAny* p, CAny* pResultat)
	{
		CAny stZero = default(CAny);
		return nCalcule(&stZero, p, pResultat, '-');
	}

	/// <summary>+1 in place.</summary>
	public static int asz(CAny* p)
	{
		CAny stUn = default(CAny);
		stUn.nType = 8;
		stUn.nValue = 1;
		return nCalcule(p, &stUn, p, '+');
	}

	/// <summary>-1 in place.</summary>
	public static int ata(CAny* p)
	{
		CAny stUn = default(CAny);
		stUn.nType = 8;
		stUn.nValue = 1;
		return nCalcule(p, &stUn, p, '-');
	}

	/// <summary>Reads the value converted to nType into a temporary; raises the engine error.</summary>
	private static CAny stGetConverti(CAny* p, ushort nType)
	{
		CAny stCopie = default(CAny);
		ask(&stCopie, p);
		int nCR = asd(&stCopie, nType);
		if (nCR != 0)
			asi(nCR, p->nType, nType);
		return stCopie;
	}

	private static CTString gclChaine;

	/// <summary>The text form, in a buffer kept until the next call.</summary>
	public static sbyte* pszGetChaine(CAny* p)
	{
		fixed (CTString* pclChaine = &gclChaine)
		{
			abr(pclChaine, sGetTexte(p));
			return adw(pclChaine);
		}
	}

	public static int nGetEntier(CAny* p)
	{
		return (int)stGetConverti(p, 9).nValue;
	}

	public static double dGetReel(CAny* p)
	{
		return stGetConverti(p, 10).dValue;
	}

	public static int bGetBooleen(CAny* p)
	{
		return (int)stGetConverti(p, 1).nValue;
	}

	/// <summary>Numbers compare as numbers, anything else by text form; &lt;0, 0 or &gt;0.</summary>
	private static int nCompare(CAny* p1, CAny* p2)
	{
		if (!bEstNombre(p1->nType) || !bEstNombre(p2->nType))
			return string.CompareOrdinal(sGetTexte(p1), sGetTexte(p2));
		bGetNombre(p1, out decimal m1, out double d1);
		bGetNombre(p2, out decimal m2, out double d2);
		return d1.CompareTo(d2);
	}

	public static int nSuperieur(CAny* p1, CAny* p2, int* pbVrai)
	{
		*pbVrai = nCompare(p1, p2) > 0 ? 1 : 0;
		return 0;
	}

	public static int nSuperieurEgal(CAny* p1, CAny* p2, int* pbVrai)
	{
		*pbVrai = nCompare(p1, p2) >= 0 ? 1 : 0;
		return 0;
	}

	public static int nInferieur(CAny* p1, CAny* p2, int* pbVrai)
	{
		*pbVrai = nCompare(p1, p2) < 0 ? 1 : 0;
		return 0;
	}

	public static int nInferieurEgal(CAny* p1, CAny* p2, int* pbVrai)
	{
		*pbVrai = nCompare(p1, p2) <= 0 ? 1 : 0;
		return 0;
	}

	public static int nEgal(CAny* p1, CAny* p2, int* pbVrai)
	{
		*pbVrai = nCompare(p1, p2) == 0 ? 1 : 0;
		return 0;
	}

	public static int nDifferent(CAny* p1, CAny* p2, int* pbVrai)
	{
		*pbVrai = nCompare(p1, p2) != 0 ? 1 : 0;
		return 0;
	}

	public static int nCommencePar(CAny* p1, CAny* p2, int* pbVrai)
	{
		*pbVrai = sGetTexte(p1).StartsWith(sGetTexte(p2), StringComparison.Ordinal) ? 1 : 0;
		return 0;
	}

	/// <summary>Equality ignoring case and outer spaces.</summary>
	public static int nEgalSouple(CAny* p1, CAny* p2, int* pbVrai)
	{
		*pbVrai = string.Equals(sGetTexte(p1).Trim(), sGetTexte(p2).Trim(), StringComparison.OrdinalIgnoreCase) ? 1 : 0;
		return 0;
	}

	/// <summary>Only the letters and digits, without accents, in upper case.</summary>
	private static string sSansPonctuation(string sTexte)
	{
		StringBuilder clTexte = new StringBuilder();
		foreach (char c in sTexte.Normalize(NormalizationForm.FormD))
		{
			if (char.IsLetterOrDigit(c))
				clTexte.Append(char.ToUpperInvariant(c));
		}
		return clTexte.ToString();
	}

	/// <summary>Equality ignoring case, spaces, punctuation and accents.</summary>
	public static int nEgalTresSouple(CAny* p1, CAny* p2, int* pbVrai)
	{
		*pbVrai = sSansPonctuation(sGetTexte(p1)) == sSansPonctuation(sGetTexte(p2)) ? 1 : 0;
		return 0;
	}

	/// <summary>The type of a stack level.</summary>
	public static ushort agg(CSLevel* pclNiveau)
	{
		return pclNiveau->stTypeValeur;
	}

	/// <summary>Sets a type field.</summary>
	public static void agf(ushort* pnType, ushort nType)
	{
		*pnType = nType;
	}
}

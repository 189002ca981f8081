using System;
using System.Reflection;

// The engine and its virtual machine are one per process: the tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Native blocks built as the WL virtual machine builds them, from the engine's heap.</summary>
internal static unsafe class Natif
{
	public static sbyte* Texte(string sTexte)
	{
		CTString* pclTexte = (CTString*)Module1.@new(sizeof(CTString));
		Module1.abr(pclTexte, sTexte);
		return Module1.aed(pclTexte);
	}

	public static string Lit(sbyte* pszTexte)
	{
		return Module1.abs(pszTexte);
	}

	public static CDotNetType* Type(Type pclType)
	{
		CDotNetType* pclDotNetType = (CDotNetType*)Module1.@new(sizeof(CDotNetType));
		Module1.TypeRoot_Construct(&pclDotNetType->pgrHandle, pclType);
		Module1.aao(&pclDotNetType->grcTabMethods, null);
		return pclDotNetType;
	}

	/// <summary>An operation with the virtual machine and a new CXError.</summary>
	public static STOperationDotNet* Operation()
	{
		STOperationDotNet* pstOperation = (STOperationDotNet*)Module1.@new(sizeof(STOperationDotNet));
		*(int*)((byte*)pstOperation + 4) = (int)Module1.gpclAccesVM;
		*(int*)((byte*)pstOperation + 8) = (int)Module1.@new(sizeof(CXError));
		return pstOperation;
	}

	public static string Erreur(STOperationDotNet* pstOperation)
	{
		return Lit(Module1.adw(&((CXError*)*(int*)((byte*)pstOperation + 8))->clMessage));
	}

	/// <summary>A stack of n levels; the arguments are written from its base.</summary>
	public static CSLevel* Pile(int nNiveaux)
	{
		return (CSLevel*)Module1.@new(nNiveaux * sizeof(CSLevel));
	}

	public static void Objet(CSLevel* pclNiveau, object pclObjet)
	{
		Module1.agf(&pclNiveau->stTypeValeur, Module1.abz(pclObjet, 0, 0, pclNiveau, &pclNiveau->clData));
	}

	public static int Index<T>(T[] tabMembres, string sNom) where T : MemberInfo
	{
		return Array.FindIndex(tabMembres, m => m.Name == sNom);
	}

	public const BindingFlags Tous = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
}

/// <summary>A type in the global namespace, for the bridge to look into and use.</summary>
public class Echantillon
{
	public int nChamp = 4;
	private static string sStatique = "s";
	public string Nom { get; set; } = "nom";
	public static int Compteur { get; set; }

	public Echantillon() { }
	public Echantillon(int nChamp, string sNom) { this.nChamp = nChamp; Nom = sNom; }
	private Echantillon(string sNom) { Nom = sNom; }

	public int Ajoute(int nValeur) { return nChamp + nValeur; }
	public static string Colle(string sA, string sB) { return sA + sB; }
	public void Double(ref int nValeur) { nValeur *= 2; }
	public void Echoue(int nCode) { throw new InvalidOperationException("échec " + nCode); }
	public override bool Equals(object pclObjet) { return pclObjet is Echantillon e && e.nChamp == nChamp; }
	public override int GetHashCode() { return nChamp; }

	public class Imbrique { }
}

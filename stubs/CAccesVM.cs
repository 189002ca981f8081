// Stand-in for the WL virtual machine (CAccesVM, its IVMExterne interface and the CVMNet
// containers). The real machine runs compiled WL code and is not rebuilt: this one keeps a value
// stack of CSLevel, a last-error text, class instances, static members and collection
// variables, and calls procedures that the host registers as delegates. A delegate receives the
// number of arguments, pops them and pushes its result. Calls return 1, or 0 with the error text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>0 initialised flag, 4 CTString last error, 8 CSLevel* stack, 12 level count.</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
internal struct CAccesVM
{
	[FieldOffset(0)] public int bInitialise;
	[FieldOffset(4)] public CTString clErreur;
	[FieldOffset(8)] public int pclPile;
	[FieldOffset(12)] public int nNiveaux;
}

/// <summary>The interface of the virtual machine is the CAccesVM block itself.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct IVMExterne { }

/// <summary>A container's environment: 0 parent CVMNet*, 4 unloaded flag.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct CVMNet
{
	internal int pclParent;
	internal int bDecharge;
}

unsafe internal partial class Module1
{
	private const int gnTaillePile = 1024;

	public static CAccesVM* gpclAccesVM;

	private static readonly Dictionary<string, Action<int>> gProcedures = new Dictionary<string, Action<int>>();
	private static readonly Dictionary<string, int> gMembres = new Dictionary<string, int>();
	private static int gnDerniereInstance;

	/// <summary>Starts the module: allocates the virtual machine.</summary>
	public static void gInitModule()
	{
		gpclAccesVM = (CAccesVM*)@new(sizeof(CAccesVM));
		gpclAccesVM->pclPile = (int)@new(gnTaillePile * sizeof(CSLevel));
	}

	/// <summary>The last error text.</summary>
	public static sbyte* alt(CAccesVM* pclVM)
	{
		return adw(&pclVM->clErreur);
	}

	private static int CAccesVM_Erreur(CAccesVM* pclVM, string sErreur)
	{
		abr(&pclVM->clErreur, sErreur);
		return 0;
	}

	/// <summary>
	/// Starts on a library that must exist, and a project file when one is given; a relative
	/// path is taken from the application's folder.
	/// </summary>
	public static int CAccesVM_Init(CAccesVM* pclVM, string sBibliotheque, string sProjet, string sDossierApplication)
	{
		foreach (string sFichier in new[] { sBibliotheque, sProjet })
		{
			if (sFichier != null && !File.Exists(Path.Combine(sDossierApplication, sFichier)))
				return CAccesVM_Erreur(pclVM, "Fichier introuvable : " + sFichier);
		}
		pclVM->bInitialise = 1;
		return 1;
	}

	/// <summary>Stops the virtual machine.</summary>
	public static void agw(CAccesVM* pclVM)
	{
		CAccesVM_TermineAppel(pclVM);
		pclVM->bInitialise = 0;
	}

	/// <summary>Prepares a call: its arguments are pushed on an empty call stack.</summary>
	public static void ahe(CAccesVM* pclVM)
	{
		CAccesVM_TermineAppel(pclVM);
	}

	/// <summary>Ends a call: the values it left on the call stack are released.</summary>
	public static void CAccesVM_TermineAppel(CAccesVM* pclVM)
	{
		while (pclVM->nNiveaux > 0)
			AnyVide(&CAccesVM_Depile(pclVM)->stValeur);
	}

	/// <summary>Pushes a new empty level and returns it, for the caller to fill.</summary>
	public static CSLevel* CAccesVM_Empile(CAccesVM* pclVM)
	{
		if (pclVM->nNiveaux == gnTaillePile)
			throw new InvalidOperationException("Pile de la machine virtuelle pleine");
		CSLevel* pclNiveau = (CSLevel*)pclVM->pclPile + pclVM->nNiveaux++;
		AnyVide(&pclNiveau->stValeur);
		*pclNiveau = default(CSLevel);
		return pclNiveau;
	}

	/// <summary>Pops the top level; it stays readable until the next push.</summary>
	public static CSLevel* CAccesVM_Depile(CAccesVM* pclVM)
	{
		if (pclVM->nNiveaux == 0)
			throw new InvalidOperationException("Pile de la machine virtuelle vide");
		return (CSLevel*)pclVM->pclPile + --pclVM->nNiveaux;
	}

	/// <summary>Registers the procedure called for (object id, code id).</summary>
	public static void CAccesVM_EnregistreProcedure(ulong qwIdObjet, uint dwIdCode, Action<int> fnProcedure)
	{
		gProcedures[qwIdObjet + "/" + dwIdCode] = fnProcedure;
	}

	/// <summary>Registers the procedure called for a component (module, function).</summary>
	public static void CAccesVM_EnregistreComposante(int nModule, int nFonction, Action<int> fnProcedure)
	{
		gProcedures["composante " + nModule + "/" + nFonction] = fnProcedure;
	}

	/// <summary>Registers the procedure called for (object name, method name).</summary>
	public static void CAccesVM_EnregistreMethode(string sObjet, string sMethode, Action<int> fnProcedure)
	{
		gProcedures[sObjet + "." + sMethode] = fnProcedure;
	}

	private static int CAccesVM_Appelle(CAccesVM* pclVM, string sCle, int nNbParametres)
	{
		if (!gProcedures.TryGetValue(sCle, out Action<int> fnProcedure))
			return CAccesVM_Erreur(pclVM, "Procédure inconnue : " + sCle);
		try
		{
			fnProcedure(nNbParametres);
		}
		catch (Exception exception)
		{
			return CAccesVM_Erreur(pclVM, exception.Message);
		}
		return 1;
	}

	/// <summary>Calls the procedure registered for (object id, code id) on the current stack.</summary>
	public static int ahj(CAccesVM* pclVM, int nContext, ulong qwIdObjet, uint dwIdCode, int nOptions)
	{
		return CAccesVM_Appelle(pclVM, qwIdObjet + "/" + dwIdCode, pclVM->nNiveaux);
	}

	/// <summary>A new instance of a named class; ids count from 1, 0 on failure.</summary>
	public static int CAccesVM_AlloueInstance(CAccesVM* pclVM, int nContext, string sClasse)
	{
		if (string.IsNullOrEmpty(sClasse))
			return CAccesVM_Erreur(pclVM, "Classe sans nom");
		return ++gnDerniereInstance;
	}

	/// <summary>Pushes the value of a static member or collection variable.</summary>
	public static int CAccesVM_GetMembre(CAccesVM* pclVM, int nContext, string sClasse, string sMembre, bool bCollection)
	{
		if (!gMembres.TryGetValue((bCollection ? "collection " : "") + sClasse + "." + sMembre, out int pclValeur))
			return CAccesVM_Erreur(pclVM, "Membre inconnu : " + sClasse + "." + sMembre);
		ask(&CAccesVM_Empile(pclVM)->stValeur, (CAny*)pclValeur);
		return 1;
	}

	/// <summary>Pops the top of the stack into a static member or collection variable.</summary>
	public static int CAccesVM_SetMembre(CAccesVM* pclVM, int nContext, string sClasse, string sMembre, bool bCollection)
	{
		string sCle = (bCollection ? "collection " : "") + sClasse + "." + sMembre;
		if (pclVM->nNiveaux == 0)
			return CAccesVM_Erreur(pclVM, "Pile vide");
		if (!gMembres.TryGetValue(sCle, out int pclValeur))
			gMembres[sCle] = pclValeur = (int)@new(sizeof(CAny));
		CAny* pclSommet = &CAccesVM_Depile(pclVM)->stValeur;
		ask((CAny*)pclValeur, pclSommet);
		AnyVide(pclSommet);
		return 1;
	}

	/// <summary>The root container environment.</summary>
	public static CVMNet* CVMNet_Racine(CAccesVM* pclVM)
	{
		return (CVMNet*)@new(sizeof(CVMNet));
	}

	/// <summary>A child environment of pclVMNet.</summary>
	public static CVMNet* anp(CVMNet* pclVMNet)
	{
		CVMNet* pclEnfant = (CVMNet*)@new(sizeof(CVMNet));
		pclEnfant->pclParent = (int)pclVMNet;
		return pclEnfant;
	}

	/// <summary>Unloads the environment: later calls through it fail.</summary>
	public static void anm(CVMNet* pclVMNet)
	{
		pclVMNet->bDecharge = 1;
	}

	/// <summary>Calls a component (module, function) with nNbParametres arguments on the stack.</summary>
	public static int CVMNet_AppelComposante(CVMNet* pclVMNet, int nModule, int nFonction, int nNbParametres)
	{
		if (pclVMNet->bDecharge != 0)
			return CAccesVM_Erreur(gpclAccesVM, "Machine virtuelle déchargée");
		return CAccesVM_Appelle(gpclAccesVM, "composante " + nModule + "/" + nFonction, nNbParametres);
	}

	/// <summary>Calls (object name, method name) with nNbParametres arguments on the stack.</summary>
	public static int CVMNet_ExecutePCode(CVMNet* pclVMNet, string sObjet, string sMethode, int nNbParametres)
	{
		if (pclVMNet->bDecharge != 0)
			return CAccesVM_Erreur(gpclAccesVM, "Machine virtuelle déchargée");
		return CAccesVM_Appelle(gpclAccesVM, sObjet + "." + sMethode, nNbParametres);
	}
}

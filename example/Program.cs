// Does the WL virtual machine's part, on input it makes, and prints what each step returns.
using System;
using System.IO;
using System.Reflection;
using WL;

unsafe class Program
{
	class Projet : WDProjet { }

	/// <summary>A text in a block of the engine's heap, whose pointer fits 32 bits.</summary>
	static sbyte* Ansi(string s)
	{
		CTString* pclTexte = (CTString*)Module1.@new(sizeof(CTString));
		Module1.abr(pclTexte, s);
		return Module1.aed(pclTexte);
	}

	static void Main()
	{
		// WL values and an operation on them.
		WDEntier nPrix = new WDEntier(40);
		Console.WriteLine("40 + \"2\" = " + nPrix.opPlus("2") + ", 40 > 39.5: " + nPrix.opSup(new WDReel(39.5)));

		// The virtual machine on a library file, and a procedure that doubles the top of its stack.
		string sBibliotheque = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exemple.wdl");
		File.WriteAllText(sBibliotheque, "bibliothèque d'exemple");
		Console.WriteLine("nInitVM: " + CClasseWDL.nInitVM("vm", sBibliotheque, 0, 0, null) + ", bInitDone: " + CClasseWDL.bInitDone());
		Module1.CAccesVM_EnregistreProcedure(7, 1, nNbParametres =>
		{
			int nValeur = Module1.nGetEntier(&Module1.CAccesVM_Depile(Module1.gpclAccesVM)->stValeur);
			Module1.asl(&Module1.CAccesVM_Empile(Module1.gpclAccesVM)->stValeur, 2 * nValeur);
		});
		CClasseWDL.PrepareAppel();
		Module1.asl(&Module1.CAccesVM_Empile(Module1.gpclAccesVM)->stValeur, 21);
		CClasseWDL.AppelMethodeStatique(7, 1, 0);
		Console.WriteLine("procedure (7, 1) of 21: " + Module1.nGetEntier(&Module1.CAccesVM_Depile(Module1.gpclAccesVM)->stValeur));
		CClasseWDL.TermineAppel();

		// A component, called through a project, that adds its two arguments.
		Module1.CAccesVM_EnregistreComposante(1, 2, nNbParametres =>
		{
			int nSomme = Module1.nGetEntier(&Module1.CAccesVM_Depile(Module1.gpclAccesVM)->stValeur);
			nSomme += Module1.nGetEntier(&Module1.CAccesVM_Depile(Module1.gpclAccesVM)->stValeur);
			Module1.asl(&Module1.CAccesVM_Empile(Module1.gpclAccesVM)->stValeur, nSomme);
		});
		WDObjet pclSomme = new Projet().AppelComposante(1, 2, new object[] { new WDEntier(2), 3 });
		Console.WriteLine("component (1, 2) of 2 and 3: " + pclSomme.GetType().Name + " " + pclSomme);
		CClasseWDL.TermVM();

		// An assembly loaded by name, a type built, an object constructed and a method invoked.
		CDotNetLoader* pclLoader = (CDotNetLoader*)Module1.@new(sizeof(CDotNetLoader));
		IDotNetAssembly* piAssembly = Module1.CDotNetLoader_LoadByName(pclLoader, Ansi("System.dll"));
		Console.WriteLine("loaded: " + Module1.abs(Module1.CDotNetAssembly_GetFullName((CDotNetAssembly*)piAssembly)));
		CDotNetType* pclType = (CDotNetType*)Module1.@new(sizeof(CDotNetType));
		Module1.TypeRoot_Construct(&pclType->pgrHandle, Module1.AssemblyRoot_GetTarget((g*)((byte*)piAssembly + 4)).GetType("System.Uri"));
		Module1.aao(&pclType->grcTabMethods, null);
		STOperationDotNet* pstOperation = (STOperationDotNet*)Module1.@new(sizeof(STOperationDotNet));
		*(int*)((byte*)pstOperation + 4) = (int)Module1.gpclAccesVM;
		*(int*)((byte*)pstOperation + 8) = (int)Module1.@new(sizeof(CXError));
		CSLevel* pclPile = (CSLevel*)Module1.@new(4 * sizeof(CSLevel));
		Module1.aso(&pclPile[0].stValeur, Ansi("http://example.org/a/b?c=d"));
		ConstructorInfo[] tabConstructeurs = typeof(Uri).GetConstructors(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		int nConstructeur = Array.FindIndex(tabConstructeurs, c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType == typeof(string));
		object pclUri = Module1.zx(pclType, nConstructeur, pclPile + 1, 1, pstOperation);
		Console.WriteLine("constructed: " + pclUri);
		STMethodeDotNet* pstMethode = (STMethodeDotNet*)Module1.@new(sizeof(STMethodeDotNet));
		*(int*)pstMethode = (int)Ansi("get_AbsolutePath");
		*(int*)((byte*)pstMethode + 8) = (int)(pclPile + 1);
		MethodInfo pclMethode = Module1.zu(pclType, pclUri, pstMethode, pstOperation);
		int nRetour = Module1.zs(pclType, pclUri, Array.IndexOf(Module1.zg(pclType), pclMethode), pclPile + 1, 0, 1, pstOperation);
		Console.WriteLine(pclMethode.Name + ": " + nRetour + ", " + Module1.abs(Module1.pszGetChaine(&pclPile[1].stValeur)));

		// The .NET control of a WL window: its handle taken, then the field released.
		CChampDotNet* pclChamp = (CChampDotNet*)Module1.@new(sizeof(CChampDotNet));
		*(int*)((byte*)pclChamp + 4) = 1;
		Module1.InitHandle((dt*)((byte*)pclChamp + 8));
		Console.WriteLine("control handle: " + (long)Module1.GetControlHandle(pclChamp));
		Module1.ReleaseChamp((IChampDotNet*)pclChamp);
		Console.WriteLine("field released");
	}
}

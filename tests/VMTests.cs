/*
 * Tests the bridge to the WL virtual machine, whose single access object Module1.gpclAccesVM is
 * shared by every test. The constructor prepares a call before each test. Procedures, components
 * and methods are registered as handlers that pop their arguments from the shared stack and push
 * their result. Test code pushes arguments with Empile, triggers a call and pops results with
 * Depile. Failures surface as Exception, whose text can also be read from the VM's error.
 */
using System;
using System.IO;
using WL;
using Xunit;

public unsafe class VMTests
{
	class Projet : WDProjet
	{
		public void Decharge() { _DechargeVM(); }
	}

	/// <summary>
	/// An existing file path: with ".absent" appended it names a file that does not exist.
	/// </summary>
	static readonly string gsBibliotheque = typeof(Module1).Assembly.Location;

	public VMTests()
	{
		CClasseWDL.PrepareAppel();
	}

	static CSLevel* Depile()
	{
		return Module1.CAccesVM_Depile(Module1.gpclAccesVM);
	}

	static CAny* Empile()
	{
		return &Module1.CAccesVM_Empile(Module1.gpclAccesVM)->stValeur;
	}

	static string Erreur()
	{
		return Natif.Lit(Module1.alt(Module1.gpclAccesVM));
	}

	[Fact]
	public void StartsOnAnExistingLibraryAndStops()
	{
		// A bare library name is accepted. TermVM then clears the initialised state.
		Assert.Equal(1, CClasseWDL.nInitVM("vm", "WL.dll", 0, 0, null));
		Assert.True(CClasseWDL.bInitDone());
		CClasseWDL.TermVM();
		Assert.False(CClasseWDL.bInitDone());

		Assert.Equal(0, CClasseWDL.nInitVM("vm", gsBibliotheque + ".absent", 0, 0, null));
		// A missing library fails with 0, and the VM error names the path.
		Assert.Contains(gsBibliotheque + ".absent", Erreur());
		// A project file selects nRunWDL, which needs that file too.
		Assert.Equal(0, CClasseWDL.nInitVM("vm", gsBibliotheque, 0, 0, "projet.absent"));
		// The assembly path also serves as an existing project file here.
		Assert.Equal(1, CClasseWDL.nInitVM("vm", gsBibliotheque, 0, 0, gsBibliotheque));
		CClasseWDL.InitVM("vm", gsBibliotheque, 0, 0);
		Assert.True(CClasseWDL.bInitDone());
	}

	[Fact]
	public void CallsRegisteredProceduresOnTheStack()
	{
		Module1.CAccesVM_EnregistreProcedure(3, 4, nNbParametres =>
		{
			int nValeur = Module1.nGetEntier(&Depile()->stValeur);
			Module1.asl(Empile(), nValeur + 1);
		});
		Module1.asl(Empile(), 41);
		// The handler pops 41 and pushes 42, which the test then pops.
		CClasseWDL.AppelMethodeStatique(3, 4, 0);
		Assert.Equal(42, Module1.nGetEntier(&Depile()->stValeur));

		// No procedure is registered under (3,5), so the call throws with the VM's own error text.
		Exception clErreur = Assert.Throws<Exception>(() => CClasseWDL.AppelMethodeStatique(3, 5, 0));
		Assert.Equal(Erreur(), clErreur.Message);

		Module1.asl(Empile(), 1);
		// The leftover value is dropped: the stack ends with no levels.
		CClasseWDL.TermineAppel();
		Assert.Equal(0, Module1.gpclAccesVM->nNiveaux);
	}

	[Fact]
	public void InstancesAndMembers()
	{
		CClasseWDL clClasse = new CClasseWDL();
		clClasse.AlloueInstance("CClient");
		Assert.True(clClasse.nGetInstance() >= 1);
		// An empty class name throws.
		Assert.Throws<Exception>(() => clClasse.AlloueInstance(""));

		Module1.asl(Empile(), 8);
		CClasseWDL.SetMembreStatique("CClient", "nCompte");
		Module1.aso(Empile(), Natif.Texte("liste"));
		CClasseWDL.SetVariableCollection("CClient", "nCompte");
		CClasseWDL.GetMembreStatique("CClient", "nCompte");
		CClasseWDL.GetVariableCollection("CClient", "nCompte");
		// The stack is last-in first-out: the collection value pushed second comes off first, then
		// the static member's 8.
		Assert.Equal("liste", Natif.Lit(Module1.pszGetChaine(&Depile()->stValeur)));
		Assert.Equal(8, Module1.nGetEntier(&Depile()->stValeur));
		Assert.Throws<Exception>(() => CClasseWDL.GetMembreStatique("CClient", "absent"));
	}

	[Fact]
	public void ComponentsAreCalledThroughTheProject()
	{
		int nRecus = -1;
		// The handler pops exactly the count it is given, adds the values and records the count in
		// nRecus.
		Module1.CAccesVM_EnregistreComposante(1, 2, nNbParametres =>
		{
			int nSomme = 0;
			nRecus = nNbParametres;
			for (int n = 0; n < nNbParametres; n++)
				nSomme += Module1.nGetEntier(&Depile()->stValeur);
			Module1.asl(Empile(), nSomme);
		});
		Projet clProjet = new Projet();

		// A WDEntier and a plain int are both accepted. 2 + 3 = 5 comes back typed as WDEntier.
		WDObjet clSomme = clProjet.AppelComposante(1, 2, new object[] { new WDEntier(2), 3 });
		Assert.IsType<WDEntier>(clSomme);
		Assert.Equal(5, clSomme.getInt());
		// A single non-array object counts as one argument. 4.2 is read as the integer 4.
		Assert.Equal(4, clProjet.AppelComposante(1, 2, new WDReel(4.2)).getInt());
		Assert.Equal(1, nRecus);
		// null and an empty array both mean no arguments, while an int array is spread into one
		// argument per element.
		Assert.Equal(0, clProjet.AppelComposante(1, 2, null).getInt());
		Assert.Equal(0, nRecus);
		Assert.Equal(9, clProjet.AppelComposante(1, 2, new[] { 4, 5 }).getInt());
		Assert.Equal(2, nRecus);
		Assert.Equal(0, clProjet.AppelComposante(1, 2, new object[0]).getInt());
		Assert.Equal(0, nRecus);

		Module1.CAccesVM_EnregistreComposante(1, 3, nNbParametres => { });
		// A handler that pushes nothing yields a null result.
		Assert.Null(clProjet.AppelComposante(1, 3, null));

		clProjet.Decharge();
		// After the VM is unloaded the call throws.
		Assert.Throws<Exception>(() => clProjet.AppelComposante(1, 2, null));
	}

	[Fact]
	public void PCodeIsCalledByNames()
	{
		Module1.CAccesVM_EnregistreMethode("Client", "Nom", nNbParametres =>
		{
			string sNom = Natif.Lit(Module1.pszGetChaine(&Depile()->stValeur));
			Module1.aso(Empile(), Natif.Texte("M. " + sNom));
		});
		WDConteneur clConteneur = new WDConteneur(null, new WDConteneur(null, null));
		// The handler pops "Durand" and pushes "M. Durand", which returns as a WDChaine. An
		// unregistered method name throws.
		WDObjet clNom = clConteneur.ExecutePCode(new WDChaine("Client"), new WDChaine("Nom"), "Durand");
		Assert.IsType<WDChaine>(clNom);
		Assert.Equal("M. Durand", clNom.getString());
		Assert.Throws<Exception>(() => clConteneur.ExecutePCode(new WDChaine("Client"), new WDChaine("Age"), null));
	}
}

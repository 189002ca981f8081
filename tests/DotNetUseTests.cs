/*
 * Tests the .NET bridge against the Echantillon sample type. Each test writes native arguments
 * from the base of a small stack. It then calls a bridge entry by constructor, method, field or
 * property index and reads the result from the stack. Results land at the level just past the
 * arguments. With no arguments that is level 0, and a by-ref argument comes back at its own level.
 * xUnit builds a new instance per test, so the type handle, the operation with its fresh error and
 * the stack are new each time. Echantillon's static members still keep their values between tests.
 */
using System;
using System.Reflection;
using Xunit;

public unsafe class DotNetUseTests
{
	readonly CDotNetType* pclType = Natif.Type(typeof(Echantillon));
	readonly STOperationDotNet* pstOperation = Natif.Operation();
	/// <summary>
	/// Four levels cover the deepest use, where four values are read back into levels 0 to 3.
	/// </summary>
	readonly CSLevel* pclPile = Natif.Pile(4);

	/// <summary>
	/// Gives the position of the exact-signature constructor within GetConstructors(Natif.Tous).
	/// Tous includes NonPublic, so the private (string) constructor gets an index too. If no
	/// signature matches, GetConstructor yields null and IndexOf gives -1.
	/// </summary>
	int Constructeur(params Type[] tabTypes)
	{
		return Array.IndexOf(typeof(Echantillon).GetConstructors(Natif.Tous), typeof(Echantillon).GetConstructor(Natif.Tous, null, tabTypes, null));
	}

	/// <summary>
	/// Arguments must already sit at levels 0 to nNbParametres-1, and the pointer passed is the one
	/// just past them. Natif.Index gives -1 for a name that is not there.
	/// </summary>
	int Appelle(object pclObjet, string sMethode, int nNbParametres)
	{
		return Module1.zs(pclType, pclObjet, Natif.Index(Module1.zg(pclType), sMethode), pclPile + nNbParametres, nNbParametres, 1, pstOperation);
	}

	[Fact]
	public void ConstructsThroughANumberedConstructor()
	{
		Module1.asl(&pclPile[0].stValeur, 7);
		Module1.aso(&pclPile[1].stValeur, Natif.Texte("sept"));
		// The int and the text at levels 0 and 1 must reach the public (int, string) constructor,
		// giving nChamp 7 and Nom "sept".
		Echantillon pclObjet = (Echantillon)Module1.zx(pclType, Constructeur(typeof(int), typeof(string)), pclPile + 2, 2, pstOperation);
		Assert.Equal(7, pclObjet.nChamp);
		Assert.Equal("sept", pclObjet.Nom);
		// A private constructor is refused.
		Assert.Null(Module1.zx(pclType, Constructeur(typeof(string)), pclPile + 2, 1, pstOperation));
	}

	[Fact]
	public void CallsMethodsByNumber()
	{
		Module1.asl(&pclPile[0].stValeur, 3);
		Assert.Equal(1, Appelle(new Echantillon(), "Ajoute", 1));
		// Ajoute returns 4 + 3 = 7, since nChamp starts at 4. The level after the single argument
		// holds code 8, the same code GetWLType gives an int below.
		Assert.Equal(8, Module1.agg(pclPile + 1));
		Assert.Equal(7, Module1.nGetEntier(&pclPile[1].stValeur));

		Module1.aso(&pclPile[0].stValeur, Natif.Texte("a"));
		Module1.aso(&pclPile[1].stValeur, Natif.Texte("b"));
		// Colle is static, so no object is passed. "a" + "b" comes back at level 2, just past the
		// two arguments.
		Assert.Equal(1, Module1.zt(pclType, Natif.Index(Module1.zg(pclType), "Colle"), pclPile + 2, 2, 1, pstOperation));
		Assert.Equal("ab", Natif.Lit(Module1.pszGetChaine(&pclPile[2].stValeur)));

		Echantillon pclObjet = new Echantillon(5, "x");
		Assert.Equal(1, Appelle(pclObjet, "MemberwiseClone", 0));
		// 0xFE00 is the code GetWLType gives an Echantillon. The clone equals the original because
		// Equals compares nChamp only, here 5.
		Assert.Equal(0xFE00, Module1.agg(pclPile));
		Assert.Equal(pclObjet, Module1.aaj(pclPile, typeof(Echantillon), pstOperation));
		Assert.Equal(1, *(int*)((byte*)pclPile[0].clData + 12));
	}

	[Fact]
	public void CallFailuresGiveZero()
	{
		Module1.asl(&pclPile[0].stValeur, 5);
		Assert.Equal(0, Appelle(new Echantillon(), "Echoue", 1));
		// The exception thrown by Echoue reaches the operation's error as the method signature
		// followed by its message.
		Assert.Equal("Echantillon.Echoue(Int32): échec 5", Natif.Erreur(pstOperation));

		Module1.aso(&pclPile[0].stValeur, Natif.Texte("abc"));
		// "abc" cannot become Ajoute's int parameter, so the call fails with 0 rather than
		// throwing.
		Assert.Equal(0, Appelle(new Echantillon(), "Ajoute", 1));
	}

	[Fact]
	public void ByRefArgumentsComeBack()
	{
		Module1.asl(&pclPile[0].stValeur, 6);
		Assert.Equal(1, Appelle(new Echantillon(), "Double", 1));
		// Double takes ref int: 6 is doubled and 12 is written back over the argument at level 0.
		Assert.Equal(12, Module1.nGetEntier(&pclPile[0].stValeur));
	}

	[Fact]
	public void FindsMethodsByName()
	{
		// The block is filled through raw offsets. Byte 4 gets 1 and byte 8 gets pclPile + 1, the
		// same count and past-the-arguments pointer Appelle passes for one argument. The name
		// pointer goes at byte 0.
		STMethodeDotNet* pstMethode = (STMethodeDotNet*)Module1.@new(sizeof(STMethodeDotNet));
		*(int*)((byte*)pstMethode + 4) = 1;
		*(int*)((byte*)pstMethode + 8) = (int)(pclPile + 1);
		Module1.asl(&pclPile[0].stValeur, 2);
		*(int*)pstMethode = (int)Natif.Texte("Ajoute");
		Assert.Equal("Ajoute", Module1.zu(pclType, new Echantillon(), pstMethode, pstOperation).Name);
		// Without an object, only static methods are looked at.
		Assert.Null(Module1.zu(pclType, null, pstMethode, pstOperation));
		*(int*)pstMethode = (int)Natif.Texte("AJOUTE");
		Assert.Null(Module1.zv(pclType, new Echantillon(), pstMethode, pstOperation));
		Assert.Equal("Ajoute", Module1.zu(pclType, new Echantillon(), pstMethode, pstOperation).Name);
	}

	[Fact]
	public void FieldsAndPropertiesAreReadAndWritten()
	{
		FieldInfo[] tabChamps = typeof(Echantillon).GetFields(Natif.Tous);
		PropertyInfo[] tabProprietes = typeof(Echantillon).GetProperties(Natif.Tous);
		Echantillon pclObjet = new Echantillon();

		Module1.asl(&pclPile[0].stValeur, 9);
		// Each index comes from GetFields or GetProperties with Tous. An instance member is given
		// pclObjet, and a static one is given no object.
		Assert.Equal(1, Module1.zy(pclType, pclObjet, Natif.Index(tabChamps, "nChamp"), pclPile, 0, null, pstOperation));
		Assert.Equal(1, Module1.aab(pclType, Natif.Index(tabProprietes, "Compteur"), pclPile, 0, null, pstOperation));
		Module1.aso(&pclPile[0].stValeur, Natif.Texte("t"));
		Assert.Equal(1, Module1.zz(pclType, Natif.Index(tabChamps, "sStatique"), pclPile, 0, null, pstOperation));
		Assert.Equal(1, Module1.aaa(pclType, pclObjet, Natif.Index(tabProprietes, "Nom"), pclPile, 0, null, pstOperation));
		Assert.Equal(9, pclObjet.nChamp);
		Assert.Equal(9, Echantillon.Compteur);
		Assert.Equal("t", pclObjet.Nom);

		Module1.aac(pclType, pclObjet, Natif.Index(tabChamps, "nChamp"), pclPile, 0, null, pstOperation);
		Module1.aad(pclType, Natif.Index(tabChamps, "sStatique"), pclPile + 1, 0, null, pstOperation);
		Module1.aae(pclType, pclObjet, Natif.Index(tabProprietes, "Nom"), pclPile + 2, 0, null, pstOperation);
		Module1.aaf(pclType, Natif.Index(tabProprietes, "Compteur"), pclPile + 3, 0, null, pstOperation);
		// Read back in order: nChamp 9, the private static sStatique "t", Nom "t" and the static
		// Compteur 9.
		Assert.Equal("9 t t 9", Natif.Lit(Module1.pszGetChaine(&pclPile[0].stValeur)) + " " + Natif.Lit(Module1.pszGetChaine(&pclPile[1].stValeur)) + " " + Natif.Lit(Module1.pszGetChaine(&pclPile[2].stValeur)) + " " + Natif.Lit(Module1.pszGetChaine(&pclPile[3].stValeur)));

		// A field will not take a null; a property will.
		pclPile[0] = default(CSLevel);
		// nChamp is an int, so the cleared level cannot be stored and the write returns 0.
		Assert.Equal(0, Module1.zy(pclType, pclObjet, Natif.Index(tabChamps, "nChamp"), pclPile, 0, null, pstOperation));
		Assert.Equal(1, Module1.aaa(pclType, pclObjet, Natif.Index(tabProprietes, "Nom"), pclPile, 0, null, pstOperation));
		Assert.Null(pclObjet.Nom);

		// By name: exact names; a name in another case finds nothing.
		Module1.asl(&pclPile[0].stValeur, 11);
		Assert.Equal(1, Module1.aag(pclType, pclObjet, Natif.Texte("nChamp"), pclPile, 0, null, pstOperation));
		Assert.Equal(1, Module1.aag(pclType, pclObjet, Natif.Texte("Nom"), pclPile, 0, null, pstOperation));
		Assert.Equal(0, Module1.aag(pclType, pclObjet, Natif.Texte("nchamp"), pclPile, 0, null, pstOperation));
		Assert.Equal(11, pclObjet.nChamp);
		// The same integer level written into the string property Nom arrives as the text "11".
		Assert.Equal("11", pclObjet.Nom);
	}

	[Fact]
	public void ValuesGoToTheStackAndBack()
	{
		object[] tabValeurs = { true, (byte)2, 3L, 1.5f, 2.5, 4.75m, "texte", 'c', new DateTime(2020, 1, 2, 3, 4, 5, 6), TimeSpan.FromSeconds(90), new IntPtr(12), new Echantillon() };
		foreach (object pclValeur in tabValeurs)
		{
			Natif.Objet(pclPile, pclValeur);
			// Each value is pushed onto level 0 and read back as its own type. The Echantillon
			// matches through Equals on nChamp.
			Assert.Equal(pclValeur, Module1.aal(pclPile, pclValeur.GetType(), pstOperation));
		}
		Assert.Equal(0, Module1.abz(null, 0, 0, pclPile, &pclPile->clData));
		Module1.aso(&pclPile[0].stValeur, Natif.Texte("12"));
		Assert.Equal(12, Module1.aal(pclPile, typeof(int), pstOperation));
		// The text "12" converts to int, and to short even when the target is the by-ref type
		// short&.
		Assert.Equal((short)12, Module1.aal(pclPile, typeof(short).MakeByRefType(), pstOperation));
	}

	[Fact]
	public void ArgumentsConvertOrTheWholeArrayIsNull()
	{
		ParameterInfo[] tabParametres = typeof(Echantillon).GetConstructor(new[] { typeof(int), typeof(string) }).GetParameters();
		Module1.asl(&pclPile[0].stValeur, 1);
		Assert.Empty(Module1.aai(pclPile, 0, tabParametres, pstOperation));
		// Levels 0 and 1 are read as (int, string). Only level 0 was written, so the whole result
		// is null rather than a partly filled array.
		Assert.Null(Module1.aai(pclPile + 2, 2, tabParametres, pstOperation));
		// Without parameter info, the level's value is taken as it is: the integer 1 boxed.
		Assert.Equal(new object[] { 1 }, Module1.aai(pclPile + 1, 1, null, pstOperation));
	}

	[Fact]
	public void WLArrayIsCopiedIntoANetArray()
	{
		CWLCommunArray* pclTableau = (CWLCommunArray*)Module1.@new(sizeof(CWLCommunArray));
		int* pnLongueurs = (int*)Module1.@new(8);
		CSLevel* pclElements = Natif.Pile(6);
		pnLongueurs[0] = 2;
		pnLongueurs[1] = 3;
		*pclTableau = new CWLCommunArray { nDimensions = 2, pnLengths = (int)pnLongueurs, pElements = (int)pclElements };
		for (int nElement = 0; nElement < 6; nElement++)
			Module1.asl(&pclElements[nElement].stValeur, 10 * (nElement % 2) + nElement / 2);

		int[,] tabNet = (int[,])Module1.ToNetArray(pclTableau, null, null, typeof(int));
		// The result shows element n placed at [n%2, n/2], so dimension 0 varies fastest.
		Assert.Equal(new[,] { { 0, 1, 2 }, { 10, 11, 12 } }, tabNet);
	}

	[Fact]
	public void OdometerStepsDimensionZeroFirst()
	{
		int* pnWL = stackalloc int[] { 1, 1 };
		int* pnDebut = stackalloc int[] { 0, 0 };
		int* pnFin = stackalloc int[] { 1, 1 };
		int[] tabNet = new int[2];
		string sOrdre = "";
		// Dimension 0 steps first, and on passing its end it returns to its start and carries into
		// dimension 1. pnWL stays one above tabNet throughout. After (1,1) the call returns 0 and
		// tabNet wraps back to (0,0).
		while (Module1.abu(2, pnWL, tabNet, pnDebut, pnFin) != 0)
			sOrdre += "(" + tabNet[0] + "," + tabNet[1] + "/" + pnWL[0] + "," + pnWL[1] + ")";
		Assert.Equal("(1,0/2,1)(0,1/1,2)(1,1/2,2)", sOrdre);
		Assert.Equal(new[] { 0, 0 }, tabNet);
	}

	[Fact]
	public void DatesDecimalsAndTypes()
	{
		DateTime stDate = new DateTime(2024, 2, 29, 23, 59, 58, 123);
		CDateTime stWL;
		// A leap day with milliseconds must survive the round trip unchanged.
		Module1.abp(&stWL, ref stDate);
		Assert.Equal(stDate, Module1.abq(&stWL));
		Assert.Equal(stDate, Module1.ToDateTime(stDate));

		long nPayload = 0;
		Assert.Equal(13, Module1.abm(&nPayload, 1.25m, null));
		Assert.Equal(1.25m, ((IDecimal*)(int)nPayload)->dValue);

		// The codes are double 10, DateTime 26, text 16, int 8 and any other object 0xFE00.
		Assert.Equal(new ushort[] { 10, 26, 16, 8, 0xFE00 }, new[] { Module1.GetWLType(1.5), Module1.GetWLType(stDate), Module1.GetWLType("a"), Module1.GetWLType(1), Module1.GetWLType(new Echantillon()) });
		// The reverse lookup maps 8 to int, 12 to double and 13 to object.
		Assert.Equal(new[] { typeof(int), typeof(double), typeof(object) }, new[] { Module1.GetNetType(8), Module1.GetNetType(12), Module1.GetNetType(13) });
		Assert.Null(Module1.ToArray("a"));
		Assert.NotNull(Module1.ToArray(new int[0]));
	}
}

/*
 * Exercises the engine's .NET lookup layer against real assemblies. The loader and finder run on
 * the WL assembly itself, a temporary folder and the framework directory. Type, field, property,
 * parameter, method, constructor and module wrappers are built over Echantillon's reflection
 * objects, followed by instances, execution and a memory stream. Native objects come zeroed from
 * Module1.@new and are set up by hand, often by reading or writing fields at fixed byte offsets,
 * so these tests depend on those layouts. Texts go in through Natif.Texte and are read back with
 * Natif.Lit.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public unsafe class DotNetLookupTests
{
	/// <summary>
	/// The WL file under test also serves as a known .NET assembly: it contains WL.WDEntier, and
	/// its version can be read through reflection.
	/// </summary>
	static readonly string gsWL = typeof(Module1).Assembly.Location;

	[Fact]
	public void LoaderLoadsByPathAndByName()
	{
		// The loader is used straight from the zeroed block that @new returns, with no constructor
		// call.
		CDotNetLoader* pclLoader = (CDotNetLoader*)Module1.@new(sizeof(CDotNetLoader));
		Assert.Equal(1, Module1.CDotNetLoader_LoadFromPath(pclLoader, Natif.Texte(gsWL)));
		// A path that does not exist gives 0 and adds nothing, so the count stays 1.
		Assert.Equal(0, Module1.CDotNetLoader_LoadFromPath(pclLoader, Natif.Texte(gsWL + ".absent")));
		Assert.Equal(1, Module1.CDotNetLoader_GetCount(pclLoader));

		CDotNetAssembly* pclAssembly = (CDotNetAssembly*)Module1.CDotNetLoader_GetAssembly(pclLoader, 0);
		Assert.Equal(gsWL, Natif.Lit(Module1.CDotNetAssembly_GetPath(pclAssembly)));
		Assert.StartsWith("WL, Version=", Natif.Lit(Module1.CDotNetAssembly_GetFullName(pclAssembly)));
		Assert.Equal(1, Module1.CDotNetAssembly_ContainsType(pclAssembly, Natif.Texte("WL.WDEntier")));
		Assert.Equal(0, Module1.CDotNetAssembly_ContainsType(pclAssembly, Natif.Texte("WL.Absent")));

		// Loading by name looks in the default assembly directory, which the IDotNetManager stub
		// takes from the running framework; the expected path is built the same way.
		CDotNetAssembly* pclSystem = (CDotNetAssembly*)Module1.CDotNetLoader_LoadByName(pclLoader, Natif.Texte("System.dll"));
		Assert.Equal(Path.Combine(Natif.Lit(Module1.aep(Module1.gpiManager)), "System.dll"), Natif.Lit(Module1.CDotNetAssembly_GetPath(pclSystem)));
		Assert.True(Module1.CDotNetLoader_LoadByName(pclLoader, Natif.Texte("Absent.dll")) == null);
		// System.dll joins WL, while the failed Absent.dll lookup adds nothing, which gives 2.
		Assert.Equal(2, Module1.CDotNetLoader_GetCount(pclLoader));
		Module1.CDotNetAssembly_Delete(pclAssembly);
		// Delete accepts a null pointer.
		Module1.CDotNetAssembly_Delete(null);
	}

	[Fact]
	public void FinderListsOnlyDotNetAssemblies()
	{
		// A fresh folder holds one real assembly and one text file named .dll, and only the
		// assembly should be listed.
		string sDossier = Path.Combine(Path.GetTempPath(), "finder-" + Guid.NewGuid());
		Directory.CreateDirectory(sDossier);
		File.Copy(gsWL, Path.Combine(sDossier, "WL.dll"));
		File.WriteAllText(Path.Combine(sDossier, "texte.dll"), "pas un assemblage");
		CDotNetFinder* pclFinder = (CDotNetFinder*)Module1.@new(sizeof(CDotNetFinder));

		Assert.Equal(1, Module1.CDotNetFinder_SearchDirectory(pclFinder, Natif.Texte(sDossier)));
		Assert.Equal(1, Module1.CDotNetFinder_GetCount(pclFinder));
		// Names are the file name without its extension, and paths are the full path.
		Assert.Equal("WL", Natif.Lit(Module1.CDotNetFinder_GetName(pclFinder, 0)));
		Assert.Equal(Path.Combine(sDossier, "WL.dll"), Natif.Lit(Module1.CDotNetFinder_GetPath(pclFinder, 0)));
		Version clVersion = typeof(Module1).Assembly.GetName().Version;
		// Version parts are indexed 0 to 3 as major, minor, build and revision.
		Assert.Equal(new[] { clVersion.Major, clVersion.Minor, clVersion.Build, clVersion.Revision },
			new[] { 0, 1, 2, 3 }.Select(n => Module1.CDotNetFinder_GetVersion(pclFinder, 0, n)));

		Module1.CDotNetFinder_Clear(pclFinder);
		Assert.Equal(0, Module1.CDotNetFinder_GetCount(pclFinder));
		// After Clear, the default search must find System.
		Module1.CDotNetFinder_SearchDefault(pclFinder);
		Assert.Contains(Enumerable.Range(0, Module1.CDotNetFinder_GetCount(pclFinder)), n => Natif.Lit(Module1.CDotNetFinder_GetName(pclFinder, n)) == "System");
		Directory.Delete(sDossier, true);
	}

	[Fact]
	public void TypeDescribesItself()
	{
		CDotNetType* pclType = Natif.Type(typeof(Echantillon));
		Assert.Equal("Echantillon", Natif.Lit(Module1.ze(pclType)));
		Assert.True(Module1.zf(pclType) == null);
		Assert.Equal("WL", Natif.Lit(Module1.zf(Natif.Type(typeof(WL.WDEntier)))));
		// zl is checked against reflection with the Natif.Tous flags, so it follows Echantillon's
		// methods; the values expected from zh, zj, zn, zq and zp are hard-coded for Echantillon.
		Assert.Equal(typeof(Echantillon).GetMethods(Natif.Tous).Length, Module1.zl(pclType));
		Assert.Equal(4, Module1.zh(pclType));
		Assert.Equal(2, Module1.zj(pclType));
		Assert.Equal(4, Module1.zn(pclType));
		Assert.Equal(1, Module1.zq(pclType));
		Assert.Equal(1, Module1.zp(pclType));
		Module1.yz(pclType);

		STOperationDotNet* pstOperation = Natif.Operation();
		// The operation keeps a pointer to its CXError at byte offset 8; a failed zd lookup leaves
		// a message naming the type there, which Natif.Erreur reads back.
		CXError* pclError = (CXError*)*(int*)((byte*)pstOperation + 8);
		Assert.Equal(typeof(int), Module1.zd(Natif.Texte("System.Int32"), pclError));
		Assert.Null(Module1.zd(Natif.Texte("System.Absent"), pclError));
		Assert.Contains("System.Absent", Natif.Erreur(pstOperation));
	}

	[Fact]
	public void CachesAreFilledOnce()
	{
		CDotNetType* pclType = Natif.Type(typeof(Echantillon));
		Assert.Same(Module1.zg(pclType), Module1.zg(pclType));
		Module1.ze(pclType);
		Module1.zf(pclType);
		// ze and zf have each run once; after aam is given the handle and WL.WDEntier, they still
		// give Echantillon's name and a null namespace, because each result is kept from its first
		// call.
		Module1.aam(&pclType->pgrHandle, typeof(WL.WDEntier));
		Assert.Equal("Echantillon", Natif.Lit(Module1.ze(pclType)));
		Assert.True(Module1.zf(pclType) == null);

		CDotNetField* pclField = (CDotNetField*)Module1.@new(sizeof(CDotNetField));
		// The field's reflection root sits at byte offset 4 and is constructed before the first
		// assign.
		Module1.FieldRoot_Construct((u*)((byte*)pclField + 4));
		Module1.FieldRoot_Assign((u*)((byte*)pclField + 4), typeof(Echantillon).GetField("nChamp"));
		Assert.Equal("nChamp", Natif.Lit(Module1.CDotNetField_GetName(pclField)));
		Module1.FieldRoot_Assign((u*)((byte*)pclField + 4), typeof(Echantillon).GetField("sStatique", Natif.Tous));
		// Worked case: the name was read while the field was nChamp and stays nChamp after the
		// switch to sStatique, but the type name is read for the first time only now, so it gives
		// String, the type of sStatique.
		Assert.Equal("nChamp", Natif.Lit(Module1.CDotNetField_GetName(pclField)));
		Assert.Equal("String", Natif.Lit(Module1.CDotNetField_GetTypeName(pclField)));
		Module1.CDotNetField_Delete(pclField);
	}

	[Fact]
	public void MembersDescribeThemselves()
	{
		CDotNetField* pclField = (CDotNetField*)Module1.@new(sizeof(CDotNetField));
		Module1.FieldRoot_Construct((u*)((byte*)pclField + 4));
		Module1.FieldRoot_Assign((u*)((byte*)pclField + 4), typeof(Echantillon).GetField("sStatique", Natif.Tous));
		Assert.Equal("sStatique", Natif.Lit(Module1.CDotNetField_GetName(pclField)));
		Assert.Equal("System.String", Natif.Lit(Module1.CDotNetField_GetTypeFullName(pclField)));
		// sStatique is static and private, hence 1, 1 and 0 for static, private and public.
		Assert.Equal(new[] { 1, 1, 0 }, new[] { Module1.CDotNetField_IsStatic(pclField), Module1.CDotNetField_IsPrivate(pclField), Module1.CDotNetField_IsPublic(pclField) });
		Module1.CDotNetField_Delete(pclField);

		CDotNetProperty* pclProperty = (CDotNetProperty*)Module1.@new(sizeof(CDotNetProperty));
		Module1.yx(Module1.yv(&pclProperty->pgrHandle), typeof(Echantillon).GetProperty("Nom"));
		// Expected values, in order from ym, yn, yo, yq and yr: Nom, String, System.String, 1 and
		// 1.
		Assert.Equal("Nom String System.String 1 1", Natif.Lit(Module1.ym(pclProperty)) + " " + Natif.Lit(Module1.yn(pclProperty)) + " " + Natif.Lit(Module1.yo(pclProperty)) + " " + Module1.yq(pclProperty) + " " + Module1.yr(pclProperty));
		Module1.yi(pclProperty);

		MethodInfo pclAjoute = typeof(Echantillon).GetMethod("Ajoute");
		CDotNetParameter* pclParameter = (CDotNetParameter*)Module1.@new(sizeof(CDotNetParameter));
		Module1.yg(Module1.ye(&pclParameter->pgrHandle), pclAjoute.GetParameters()[0]);
		// The parameter is the first parameter of Ajoute, nValeur, an Int32.
		Assert.Equal("nValeur Int32 System.Int32", Natif.Lit(Module1.ya(pclParameter)) + " " + Natif.Lit(Module1.yb(pclParameter)) + " " + Natif.Lit(Module1.yc(pclParameter)));
		Module1.xw(pclParameter);

		CDotNetMethod* pclMethod = (CDotNetMethod*)Module1.@new(sizeof(CDotNetMethod));
		Module1.MethodRoot_Assign(Module1.MethodRoot_Construct((aw*)((byte*)pclMethod + 4)), pclAjoute);
		Assert.Equal("Ajoute Int32 System.Int32 1", Natif.Lit(Module1.CDotNetMethod_GetName(pclMethod)) + " " + Natif.Lit(Module1.CDotNetMethod_GetReturnTypeName(pclMethod)) + " " + Natif.Lit(Module1.CDotNetMethod_GetReturnTypeFullName(pclMethod)) + " " + Module1.CDotNetMethod_GetParameterCount(pclMethod));
		// Ajoute returns Int32 and takes one parameter; its flags read 0, 0, 0 and 1 for virtual,
		// static, private and public.
		Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { Module1.CDotNetMethod_IsVirtual(pclMethod), Module1.CDotNetMethod_IsStatic(pclMethod), Module1.CDotNetMethod_IsPrivate(pclMethod), Module1.CDotNetMethod_IsPublic(pclMethod) });
		// A key is set before Delete, so Delete also runs on a method that holds a key.
		Module1.CDotNetMethod_SetKey(pclMethod, Natif.Texte("Ajoute(Int32)"));
		Module1.CDotNetMethod_Delete(pclMethod);

		CDotNetConstructor* pclConstructor = (CDotNetConstructor*)Module1.@new(sizeof(CDotNetConstructor));
		Module1.ConstructorRoot_Assign(Module1.ConstructorRoot_Construct((l*)((byte*)pclConstructor + 4)), typeof(Echantillon).GetConstructor(new[] { typeof(int), typeof(string) }));
		// The (int, string) constructor has 2 parameters, is neither virtual, static nor private,
		// is public, and reports itself as a constructor.
		Assert.Equal(new[] { 2, 0, 0, 0, 1, 1 }, new[] { Module1.CDotNetConstructor_GetParameterCount(pclConstructor), Module1.CDotNetConstructor_IsVirtual(pclConstructor), Module1.CDotNetConstructor_IsStatic(pclConstructor), Module1.CDotNetConstructor_IsPrivate(pclConstructor), Module1.CDotNetConstructor_IsPublic(pclConstructor), Module1.CDotNetConstructor_IsConstructor(pclConstructor) });
		Module1.CDotNetConstructor_Delete(pclConstructor);

		CDotNetModule* pclModule = (CDotNetModule*)Module1.@new(sizeof(CDotNetModule));
		Module1.ModuleRoot_Assign(Module1.ModuleRoot_Construct((ay*)((byte*)pclModule + 4)), typeof(Module1).Module);
		// The module wrapper reports the file name of the module that holds Module1.
		Assert.Equal("WL.dll", Natif.Lit(Module1.CDotNetModule_GetName(pclModule)));
		Module1.CDotNetModule_Delete(pclModule);
	}

	[Fact]
	public void InstancesAndExecution()
	{
		// Each of the three stack levels receives an Echantillon, and its clData then holds the
		// native instance pointer.
		CSLevel* pclPile = Natif.Pile(3);
		Natif.Objet(pclPile, new Echantillon());
		Natif.Objet(pclPile + 1, new Echantillon());
		Natif.Objet(pclPile + 2, new Echantillon(5, "x"));
		IDotNetInstance* piUn = (IDotNetInstance*)pclPile[0].clData;
		CDotNetInstance* pclUn = (CDotNetInstance*)piUn;
		Assert.IsType<Echantillon>(Module1.CDotNetInstance_GetObject(pclUn));
		// AddRef returns the same pointer and brings the count at byte offset 12 to 2.
		Assert.True(piUn == Module1.CDotNetInstance_AddRef(pclUn));
		Assert.Equal(2, *(int*)((byte*)pclUn + 12));

		CDotNetExecution* pclExecution = (CDotNetExecution*)Module1.@new(sizeof(CDotNetExecution));
		Module1.CDotNetExecution_AddRef(pclExecution);
		// The execution object starts zeroed, so one AddRef gives a count of 1 at byte offset 4.
		Assert.Equal(1, *(int*)((byte*)pclExecution + 4));
		// The version parts are fixed at 2, 1 and 20.
		Assert.Equal("2.1.20", Module1.CDotNetExecution_GetVersionMajor(pclExecution) + "." + Module1.CDotNetExecution_GetVersionMinor(pclExecution) + "." + Module1.CDotNetExecution_GetVersionBuild(pclExecution));
		// Two separately built default Echantillon objects compare as 1, and the one built from
		// (5, "x") compares as 0, so the comparison is not by reference.
		Assert.Equal(1, Module1.CDotNetExecution_CompareInstances(pclExecution, piUn, (IDotNetInstance*)pclPile[1].clData));
		Assert.Equal(0, Module1.CDotNetExecution_CompareInstances(pclExecution, piUn, (IDotNetInstance*)pclPile[2].clData));

		// Releasing the object returns 1 and leaves the instance holding null; the instance then
		// goes through the deleting destructor with flag 1.
		Assert.Equal(1, Module1.CDotNetInstance_ReleaseObject(pclUn, null));
		Assert.Null(Module1.CDotNetInstance_GetObject(pclUn));
		Module1.CDotNetInstance_DeletingDestructor(pclUn, 1);
	}

	[Fact]
	public void StreamReadsAndSeeks()
	{
		CDotNetStream* pclStream = (CDotNetStream*)Module1.@new(sizeof(CDotNetStream));
		Module1.abg(Module1.abe(&pclStream->pgrHandle), new MemoryStream(new byte[] { 1, 2, 3, 4, 5 }));
		Module1.abr(&pclStream->clName, "flux");
		Assert.Equal("flux", Natif.Lit(Module1.aas(pclStream)));

		byte* pBuffer = stackalloc byte[8];
		uint nLus = 0;
		// Worked case: seeking -2 with origin 2 puts the 5-byte stream 2 bytes before its end, so
		// a read of up to 8 bytes gets 2 bytes, the values 4 and 5.
		Assert.Equal(1, Module1.aaz(pclStream, -2, 2));
		Assert.Equal(1, Module1.aay(pclStream, pBuffer, 8, &nLus));
		Assert.Equal(2u, nLus);
		Assert.Equal(5, pBuffer[1]);
		// aba and abb both give 5, because the read has reached the end of the 5-byte stream.
		Assert.Equal(5L, Module1.aba(pclStream));
		Assert.Equal(5L, Module1.abb(pclStream));
		Module1.abf(&pclStream->pgrHandle);
	}
}

/*
 * Gives .NET callers access to the native runtime held in Module1.gpclAccesVM. Static methods
 * start and stop it, call its static methods, and move static members or collection variables to
 * and from its stack. Each instance holds one allocated class instance. The wrappers that check a
 * result treat 0 as failure and raise the runtime's error text through xThrowVMError. The static
 * constructor creates a CModuleInit, so Module1.gInitModule runs before any member of this class
 * is first used.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using WL;

namespace WL
{
	public partial class CClasseWDL
	{
		/// <summary>
		/// Holds the value returned by CAccesVM_AlloueInstance. It stays 0 until AlloueInstance
		/// succeeds, and nGetInstance returns it unchanged.
		/// </summary>
		private int m_pClassInstance;

		/// <summary>
		/// Holds the context of the last AlloueInstance call. It is stored even when the allocation
		/// then fails.
		/// </summary>
		private int m_nContext;

		/// <summary>
		/// Set once by the static constructor; creating it is what runs Module1.gInitModule.
		/// </summary>
		private static CModuleInit gpclModuleInit;

		public CClasseWDL()
		{
			m_nContext = 0;
		}

		public static void xThrowNoMemory()
		{
			throw new OutOfMemoryException();
		}

		public unsafe static void xThrowError(sbyte* pszError)
		{
			string text = null;
			// Module1.abs turns the native text into a managed string, which becomes the message
			// of a plain Exception.
			text = Module1.abs(pszError);
			throw new Exception(text);
		}

		public unsafe static void xThrowVMError()
		{
			xThrowError(Module1.alt(Module1.gpclAccesVM));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool bInitDone()
		{
			// Reads the runtime's bInitialise field directly; any non-zero value counts as
			// initialised.
			bool result = Module1.gpclAccesVM->bInitialise != 0;
			return result;
		}

		public static void InitVM(string psVM, string psWDL, int nFlags, int nLanguage)
		{
			// No project file is passed, so this takes the nInitWDL path.
			nInitVM(psVM, psWDL, nFlags, nLanguage, null);
		}

		public static int nInitVM(string psVM, string psWDL, int nFlags, int nLanguage, string psWDP)
		{
			checked
			{
				int result;
				// Both branches end in nRunWDL, because nInitWDL forwards a null project file.
				if (psWDP != null)
				{
					result = nRunWDL(psVM, psWDL, nFlags, nLanguage, psWDP);
				}
				else
				{
					result = nInitWDL(psVM, psWDL, nFlags, nLanguage);
				}
				return result;
			}
		}

		/// <summary>
		/// Starts the runtime on the library psWDL; a relative path is taken from the
		/// application's folder. 0 on failure, with the runtime's error text.
		/// </summary>
		public static int nInitWDL(string psVM, string psWDL, int nFlags, int nLanguage)
		{
			return nRunWDL(psVM, psWDL, nFlags, nLanguage, null);
		}

		/// <summary>
		/// The same start, with the project file psWDP.
		/// </summary>
		public unsafe static int nRunWDL(string psVM, string psWDL, int nFlags, int nLanguage, string psWDP)
		{
			CTString clstrPath = default(CTString);
			// The calling assembly's Location is written into a native CTString and read back
			// before its folder is taken. The CTString is destroyed only after sDossier holds a
			// managed copy, so its text is never read after release.
			_GetAssemblyPath(Assembly.GetCallingAssembly(), &clstrPath);
			string sDossier = System.IO.Path.GetDirectoryName(Module1.abs(Module1.adw(&clstrPath)));
			Module1.CTString_Destruct(&clstrPath);
			return Module1.CAccesVM_Init(Module1.gpclAccesVM, psWDL, psWDP, sDossier);
		}

		public unsafe static void TermVM()
		{
			Module1.agw(Module1.gpclAccesVM);
		}

		public unsafe static void PrepareAppel()
		{
			Module1.ahe(Module1.gpclAccesVM);
		}

		public unsafe static void TermineAppel()
		{
			Module1.CAccesVM_TermineAppel(Module1.gpclAccesVM);
		}

		public void AlloueInstance(string psClasse)
		{
			checked
			{
				AlloueInstance(0, psClasse);
			}
		}

		/// <summary>
		/// Allocates an instance of the class in that context; both are kept.
		/// </summary>
		public unsafe void AlloueInstance(int nContext, string psClasse)
		{
			m_nContext = nContext;
			// On failure xThrowVMError raises the runtime's error text, and m_pClassInstance stays
			// 0.
			m_pClassInstance = Module1.CAccesVM_AlloueInstance(Module1.gpclAccesVM, nContext, psClasse);
			if (m_pClassInstance == 0)
			{
				xThrowVMError();
			}
		}

		public int nGetInstance()
		{
			int result = m_pClassInstance;
			return result;
		}

		public unsafe static void AppelMethodeStatique(int nContext, ulong qwIdObjet, uint dwIdCode, int nOptions)
		{
			// A 0 result means the call failed, and the runtime's error text is raised.
			if (Module1.ahj(Module1.gpclAccesVM, nContext, qwIdObjet, dwIdCode, nOptions) == 0)
			{
				xThrowVMError();
			}
		}

		/// <summary>
		/// Every overload without a context argument passes context 0.
		/// </summary>
		public static void AppelMethodeStatique(ulong qwIdObjet, uint dwIdCode, int nOptions)
		{
			checked
			{
				AppelMethodeStatique(0, qwIdObjet, dwIdCode, nOptions);
			}
		}

		public static void GetMembreStatique(string sClasse, string sMembre)
		{
			GetMembreStatique(0, sClasse, sMembre);
		}

		public static void SetMembreStatique(string sClasse, string sMembre)
		{
			SetMembreStatique(0, sClasse, sMembre);
		}

		public static void GetVariableCollection(string sClasse, string sMembre)
		{
			GetVariableCollection(0, sClasse, sMembre);
		}

		public static void SetVariableCollection(string sClasse, string sMembre)
		{
			SetVariableCollection(0, sClasse, sMembre);
		}

		/// <summary>
		/// Pushes the static member onto the runtime's stack.
		/// </summary>
		public unsafe static void GetMembreStatique(int nContext, string sClasse, string sMembre)
		{
			// The last argument, false, selects a static member. The collection variants pass true
			// to the same call.
			if (Module1.CAccesVM_GetMembre(Module1.gpclAccesVM, nContext, sClasse, sMembre, false) == 0)
			{
				xThrowVMError();
			}
		}

		/// <summary>
		/// Pops the top of the runtime's stack into the static member.
		/// </summary>
		public unsafe static void SetMembreStatique(int nContext, string sClasse, string sMembre)
		{
			if (Module1.CAccesVM_SetMembre(Module1.gpclAccesVM, nContext, sClasse, sMembre, false) == 0)
			{
				xThrowVMError();
			}
		}

		public unsafe static void GetVariableCollection(int nContext, string sClasse, string sMembre)
		{
			// This makes the same runtime call as GetMembreStatique, but with the last argument
			// true.
			if (Module1.CAccesVM_GetMembre(Module1.gpclAccesVM, nContext, sClasse, sMembre, true) == 0)
			{
				xThrowVMError();
			}
		}

		public unsafe static void SetVariableCollection(int nContext, string sClasse, string sMembre)
		{
			// This mirrors SetMembreStatique, with the last argument true.
			if (Module1.CAccesVM_SetMembre(Module1.gpclAccesVM, nContext, sClasse, sMembre, true) == 0)
			{
				xThrowVMError();
			}
		}

		private unsafe static void _GetAssemblyPath(Assembly pCallingAssembly, CTString* clstrPath)
		{
			string text = null;
			// Location is the file the assembly was loaded from, and it is empty for an assembly
			// loaded from bytes. Module1.abr copies it into the caller's CTString, which the
			// caller must destroy.
			text = pCallingAssembly.Location;
			Module1.abr(clstrPath, text);
		}

		public void __dtor()
		{
			// This keeps the collector from calling Finalize later, then calls it now through
			// reflection, since C# code cannot call Finalize directly.
			GC.SuppressFinalize(this);
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
		}

		static CClasseWDL()
		{
			gpclModuleInit = new CModuleInit();
		}
	}
}

// Stand-in for the engine's .NET manager, IDotNetManager: it gives the default assembly
// directory, the running framework's directory.
using System.Runtime.InteropServices;

internal struct IDotNetManager { }

unsafe internal partial class Module1
{
	private static CTString gclDefaultDirectory;

	public static IDotNetManager* gpiManager
	{
		get { return null; }
	}

	/// <summary>The default assembly directory.</summary>
	public static sbyte* aep(IDotNetManager* piManager)
	{
		fixed (CTString* pclDirectory = &gclDefaultDirectory)
		{
			if (adz(pclDirectory) != 0)
				abr(pclDirectory, RuntimeEnvironment.GetRuntimeDirectory());
			return adw(pclDirectory);
		}
	}
}

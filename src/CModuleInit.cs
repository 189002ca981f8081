/*
 * Constructing it runs Module1.gInitModule, and __dtor stops the later finalizer call before it
 * invokes Finalize through reflection.
 */
using System;
using System.Reflection;

internal class CModuleInit
{
	public CModuleInit()
	{
		Module1.gInitModule();
	}

	public void __dtor()
	{
		GC.SuppressFinalize(this);
		typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
	}
}

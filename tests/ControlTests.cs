/*
 * Checks the native field wrapper around a WinForms TextBox: its window handle, its reference
 * counting and the generation error dialog. Champ builds a field by hand on a zeroed heap block,
 * with the reference count at byte offset 4 and the control handle at offset 8.
 */
using System.Linq;
using System.Windows.Forms;
using WL;
using Xunit;

public unsafe class ControlTests
{
	static CChampDotNet* Champ(int nReferences)
	{
		CChampDotNet* pclChamp = (CChampDotNet*)Module1.@new(sizeof(CChampDotNet));
		*(int*)((byte*)pclChamp + 4) = nReferences;
		Module1.InitHandle((dt*)((byte*)pclChamp + 8));
		return pclChamp;
	}

	[Fact]
	public void ControlHandleIsALiveWindow()
	{
		CChampDotNet* pclChamp = Champ(1);
		HWND__* hWnd = Module1.GetControlHandle(pclChamp);
		TextBox clTextBox = Module1.GetTextBox((dt*)((byte*)pclChamp + 8));
		Assert.True(hWnd != null);
		Assert.True(clTextBox.IsHandleCreated);
		// A second call gives the same window and the same TextBox, so the handle is created only
		// once.
		Assert.True(hWnd == Module1.GetControlHandle(pclChamp));
		Assert.Same(clTextBox, Module1.GetTextBox((dt*)((byte*)pclChamp + 8)));
		Module1.FreeHandle((dt*)((byte*)pclChamp + 8));
	}

	[Fact]
	public void ReleaseFreesTheFieldAtZero()
	{
		CChampDotNet* pclChamp = Champ(2);
		Module1.ReleaseChamp((IChampDotNet*)pclChamp);
		Assert.Equal(1, *(int*)((byte*)pclChamp + 4));
		Module1.ReleaseChamp((IChampDotNet*)pclChamp);
		// The freed block is the next one of its size that the heap gives.
		Assert.True(pclChamp == Module1.@new(sizeof(CChampDotNet)));
	}

	[Fact]
	public void GenerationErrorDialogReturnsOnYes()
	{
		Timer clTimer = new Timer { Interval = 200 };
		string sTexte = null;
		// erreurGeneration blocks in a modal dialog, so this timer ticks inside its message loop,
		// records the caption and answers Yes to let the call return.
		clTimer.Tick += (sender, e) =>
		{
			foreach (Form clForm in Application.OpenForms.Cast<Form>().ToArray())
			{
				sTexte = clForm.Text;
				clForm.DialogResult = DialogResult.Yes;
			}
		};
		clTimer.Start();
		WDAPINet.erreurGeneration("Erreur de test");
		clTimer.Stop();
		Assert.Equal("Erreur de génération", sTexte);
	}
}

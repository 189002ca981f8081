/*
 * Checks that a method key keeps its whole text, and that the pointer stored at byte offset 24 of
 * the method points just past the key's opening parenthesis.
 */
using Xunit;

public unsafe class CTStringTests
{
	[Fact]
	public void MethodKeyPointsPastItsParenthesis()
	{
		CDotNetMethod* method = (CDotNetMethod*)Module1.@new(sizeof(CDotNetMethod));
		fixed (byte* key = System.Text.Encoding.ASCII.GetBytes("Add(Int32, Int32)\0"))
			Module1.CDotNetMethod_SetKey(method, (sbyte*)key);

		Assert.Equal("Add(Int32, Int32)", Module1.abs(Module1.CDotNetMethod_GetKey(method)));
		Assert.Equal("Int32, Int32)", Module1.abs((sbyte*)*(int*)((byte*)method + 24)));
	}
}

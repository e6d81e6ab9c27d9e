/*
 * Pins fixed input-to-result pairs for two static integer lookups, so any change to their mappings
 * or branches makes a test row fail.
 */
using Resources2;
using Xunit;

public class CodeLookupTests
{
	[Theory]
	[InlineData(113, -30)]
	[InlineData(123, -15)]
	[InlineData(112, -1)]
	public void SelectConstantMapsCodes(int code, int expected)
	{
		Assert.Equal(expected, ConstantSelector.SelectConstant(code));
	}

	[Theory]
	[InlineData(85, -16)]
	[InlineData(94, -1)]
	[InlineData(100, -62)]
	[InlineData(95, -1)]
	[InlineData(116, -12)]
	[InlineData(120, -11)]
	[InlineData(113, -1)]
	public void ResolveCodeTakesEachBranch(int code, int expected)
	{
		Assert.Equal(expected, HuffmanDecoder.ResolveCode(code));
	}
}

/*
 * Checks that a SegmentLabel with count 2 reports kind Array and labels beginning with its
 * operand's label.
 */
using Resources2;
using Xunit;

public class SegmentLabelTests
{
	[Fact]
	public void ArrayLabelStartsWithTheOperandLabel()
	{
		var label = new SegmentLabel(new Operand("Int32"), 2);

		Assert.Equal(OperandKind.Array, label.Kind);
		Assert.Equal(2, label.Count);
		Assert.StartsWith("Int32", label.Label);
		Assert.StartsWith("Int32", label.DetailedLabel);
	}
}

using System.Text;

namespace Resources2
{
	internal sealed class SegmentLabel : SegmentBase
	{
		private int count;

		public int Count => count;

		public override OperandKind Kind => OperandKind.Array;

		public override string Label => base.Label + BuildSuffix();

		public override string DetailedLabel => base.Label + BuildSuffix() + StringHelpers.aun("", 58816) + Constants.bai;

		public SegmentLabel(Operand operand, int count)
			: base(operand)
		{
			this.count = count;
		}

		private string BuildSuffix()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(StringHelpers.aun("", 60050));
			for (int i = 0; i < count; i++)
			{
				if (i < count - 1)
				{
					stringBuilder.Append(StringHelpers.aun("", 61429));
				}
			}
			stringBuilder.Append(StringHelpers.aun("", 62917));
			return stringBuilder.ToString();
		}
	}
}

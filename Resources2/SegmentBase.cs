/*
 * Abstract segment keeping an operand, whose label it reports unless a subclass overrides Label.
 */
namespace Resources2
{
	internal abstract class SegmentBase
	{
		private Operand operand;

		public abstract OperandKind Kind { get; }

		public virtual string Label => operand.Label;

		public abstract string DetailedLabel { get; }

		protected SegmentBase(Operand operand)
		{
			this.operand = operand;
		}
	}
}
